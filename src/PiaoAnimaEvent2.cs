/*
 * Records a successful hook. An animation event calls buoyu_win_true, which sets buoyu_win, and
 * nothing here resets it.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class PiaoAnimaEvent2 : MonoBehaviour {
	//判定是否提竿成功绑定到角标yu_win
	public bool buoyu_win;
	// Use this for initialization
	void Start () {
		
	}
	void buoyu_win_true ()
	{
		buoyu_win = true;
	}
	// Update is called once per frame
	void Update () {
		
	}
}
