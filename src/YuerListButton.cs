/*
 * On click, shows the shop's bait mask panel and disables this button, then after 0.3 seconds
 * ButtonInteractableShow re-enables it and hides the mask, which blocks repeated clicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class YuerListButton : MonoBehaviour {
	public GameObject PanelYuerMask;
	public YuerListButton()
	{
	}
	void Start () {
		PanelYuerMask = GameObject.Find("Canvas_shop(Clone)").transform.Find("box_yuer/PanelYuerMask").gameObject;
	}
	void Update () {
	}

	public void OnButtonClick()
	{
		SoundManager._instance.play ("anniu");
		PanelYuerMask.SetActive(true);
		this.GetComponent<Button> ().interactable = false;
		Invoke ("ButtonInteractableShow", 0.3f);
	}

	public void ButtonInteractableShow()
	{
		this.GetComponent<Button> ().interactable = true;
		PanelYuerMask.SetActive(false);
	}
}
