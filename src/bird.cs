using UnityEngine;

public class bird : MonoBehaviour {

	public bird(){
	}
	
	void Start () 
	{
		if(Global.instance.isTXOpen==false){
			Destroy(this);
		}
			
	}

	void Update () {
	}
	
}
