/*
 * Destroys its GameObject at Start whenever Global.instance.isTXOpen is false.
 */
using UnityEngine;

public class bird : MonoBehaviour {

	public bird(){
	}
	
	void Start () 
	{
		if(Global.instance.isTXOpen==false){
			Destroy(gameObject);
		}
			
	}

	void Update () {
	}
	
}
