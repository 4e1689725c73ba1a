using UnityEngine;

public class LoadLevelOnClick : MonoBehaviour
{
	public LoadLevelOnClick (){}

	// Update is called once per frame
	void Update (){
		if (Input.GetMouseButtonDown(0)) {


		}
	}
}
