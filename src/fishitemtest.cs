using UnityEngine;

public class fishitemtest : MonoBehaviour {
    public GameObject perfabtest;
	// Use this for initialization
	void Start () {
        GameObject gbj = Instantiate(perfabtest);
        gbj.transform.parent =  GameObject.Find("shuichi_pos").transform;

	}
	
	// Update is called once per frame
	void Update () {
	
	}

   
}
