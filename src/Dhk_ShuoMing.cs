/*
 * Closes an instructions dialog by destroying its own GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dhk_ShuoMing : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
    public void Close_Dhk_ShuoMing()
    {
        Destroy(gameObject);
    }
}
