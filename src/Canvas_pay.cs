/*
 * Shows the gold price for buying tili: on start, if an object named Textgoldbuytili exists, its
 * Text becomes 20000 times goldBuyTiliNum from bj1's FishingGame, so a count of 3 shows 60000.
 */
using UnityEngine;
using UnityEngine.UI;

public class Canvas_pay : MonoBehaviour {
    public FishingGame blvar;
	// Use this for initialization
	void Start () {
        if (GameObject.Find("Textgoldbuytili"))
        {
            GameObject.Find("Textgoldbuytili").GetComponent<Text>().text
                = (20000 * GameObject.Find("bj1").GetComponent<FishingGame>().goldBuyTiliNum).ToString();
        }
	}
    void Textgoldbuytili()
    {
        Debug.Log(GameObject.Find("bj1").GetComponent<FishingGame>().goldBuyTiliNum);
    }
	// Update is called once per frame
	void Update () {
	
	}
}
