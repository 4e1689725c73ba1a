using UnityEngine;

public class cloud : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (Global.instance.isTXOpen == false)
        {
            Destroy(gameObject);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
