/*
 * The receiver on PopupBox of FishingRod's "popxxk_popup", sent on a big fish's first round: it
 * shows the popup, the child popxxk. No script of the game held this receiver (it was in the
 * engine assets), so it does the least: the popup is shown and stays until something hides it.
 */
using UnityEngine;

public class PopupBox : MonoBehaviour {

	void popxxk_popup()
	{
		transform.Find("popxxk").gameObject.SetActive(true);
	}
}
