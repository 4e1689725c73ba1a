/*
 * At start, caches the BmobPayConsole found on the scene object of that name, and registers
 * Onclick on this object's Button.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class PayButtonClick1 : MonoBehaviour {
	//购买 道具 list 1234
	public BmobPayConsole bmobpayvar;
	// Use this for initialization
	void Start () {
		bmobpayvar = GameObject.Find ("BmobPayConsole").GetComponent<BmobPayConsole> ();
		UnityEngine.UI.Button payButton = GetComponent<UnityEngine.UI.Button>();
		// GetComponent returns null when this object has no Button, and AddListener would then
		// throw.
		payButton.onClick.AddListener(Onclick);
	}
	void Onclick(){
	}
	// Update is called once per frame
	void Update () {
		
	}
}
