//全局按钮点击音效
using UnityEngine;
using UnityEngine.UI;

public class ButtonClickGlobal : MonoBehaviour {


	void Start () {
	
	}
	
	void Update () {
	
	}

	public void OnButtonClick()
    {
        SoundManager._instance.play("anniu");
        // Disables the button for 0.5 s after the sound, so repeated taps do nothing; Invoke finds
        // ButtonInteractableShow by name, so renaming that method breaks it.
        GetComponent<Button>().interactable = false;
        Invoke("ButtonInteractableShow", 0.5f);
    }

    void ButtonInteractableShow()
    {
        GetComponent<Button>().interactable = true;
    }
}
