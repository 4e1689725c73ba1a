/*
 * At start, finds the PlayMaker FSM on the scene object jiacheng and sends it "event".
 */
using UnityEngine;
using UnityEngine.UI;


public class NewBehaviourScript : MonoBehaviour {
    public PlayMakerFSM behavior;
    void Start()
    {
        behavior = GameObject.Find("jiacheng").GetComponent<PlayMakerFSM>();
        behavior.Fsm.Event("event");
    }

    // Update is called once per frame
    void Update () {
		
	}
}
