using UnityEngine;

public class bianshetest : MonoBehaviour {
	public GameObject player;
	public bianshetest(){
	}
	// Use this for initialization
	void Start () {
		player = GameObject.Find ("player");
		player.GetComponent<SpriteRenderer>().color=Color.white;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
