/*
 * A button behaviour whose Onclick handler has an empty body.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class PayButtonClick : MonoBehaviour {
    // Use this for initialization
    void Start () {

	}
	void Onclick(){
	}
	// Update is called once per frame
	void Update () {
		
	}
}
