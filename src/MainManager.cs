/*
 * Picks a background for the current level when the scene starts. Start calls bgswitch once.
 * bgswitch first destroys every child of the scene object named bg_pos. It then instantiates at
 * most one background prefab, chosen by GamesManager.Instance.NowLevel, and parents it under
 * bg_pos. Last, it removes the objects named cloud and bird when Global.instance.isTXOpen is
 * false. Nothing else here calls bgswitch, so the background is set once per scene load.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class MainManager : MonoBehaviour {


	public GameObject bgprefab1;
	public GameObject bgprefab2;
	public GameObject bgprefab3;
	public GameObject bgprefab4;
	public GameObject bgprefab5;
	public GameObject bgprefab6;
	public GameObject bgprefab7;
	public GameObject bgprefab8;
	public GameObject bgprefab9;
	public GameObject bgprefab10;
	public GameObject bgprefab11;
	public GameObject bgprefab12;
	public GameObject bgprefab13;
	public GameObject bgprefab14;
	public GameObject bgprefab15;
	public GameObject bgprefab16;
	public GameObject bgprefabDTX;
	public GameObject sceceloading;
	// Use this for initialization
	void Start () {
	

		bgswitch();

	}
	
	// Update is called once per frame
	void Update () {

	}

	void bgswitch(){

		// The level is read once, and every range below is inclusive at both ends.
		int nowLevel= GamesManager.Instance.NowLevel;
		// Destroy only removes objects at the end of the frame, so childCount does not shrink
		// during the loop and index a still reaches every old child. The new background is added
		// after the loop, so the loop never destroys it.
		for (int a= 0;a< GameObject.Find("bg_pos").transform.childCount ;a++){
			//遍历 选中物体中的所有子物体 ，逐个销毁

			Object.Destroy(GameObject.Find("bg_pos").transform.GetChild(a).gameObject);
		}

		// The ranges do not overlap, so at most one branch fires. For example, level 18 falls in
		// 16–25 and gets bgprefab4. Levels of 0 or below, 101–119 and above 124 match no branch
		// and leave bg_pos empty.
		if(nowLevel>=1 && nowLevel<=5){
			GameObject bg_pos= GameObject.Find("bg_pos");

			var instanceIcon = Instantiate(bgprefab1);
			// With worldPositionStays false, the prefab keeps its own local position, rotation and
			// scale relative to bg_pos and does not keep its world placement.
			instanceIcon.transform.SetParent(bg_pos.transform,false);


		}
		if(nowLevel>=6 && nowLevel<=10){
			GameObject bg_pos= GameObject.Find("bg_pos");

			var instanceIcon = Instantiate(bgprefab2);
			instanceIcon.transform.SetParent(bg_pos.transform,false);
		}
		if(nowLevel>=11 && nowLevel<=15){
			GameObject bg_pos= GameObject.Find("bg_pos");


			var instanceIcon = Instantiate(bgprefab3);
			instanceIcon.transform.SetParent(bg_pos.transform,false);
		}
		if(nowLevel>=16 && nowLevel<=25){
			GameObject bg_pos= GameObject.Find("bg_pos");


			var instanceIcon = Instantiate(bgprefab4);
			instanceIcon.transform.SetParent(bg_pos.transform,false);
		}
		if(nowLevel>=26 && nowLevel<=30){
			GameObject bg_pos= GameObject.Find("bg_pos");


			var instanceIcon = Instantiate(bgprefab5);
			instanceIcon.transform.SetParent(bg_pos.transform,false);
		}
		// Levels 31–35 use bgprefab5, the same background as levels 26–30.
		if(nowLevel>=31 && nowLevel<=35){
			GameObject bg_pos= GameObject.Find("bg_pos");


			var instanceIcon = Instantiate(bgprefab5);
			instanceIcon.transform.SetParent(bg_pos.transform,false);
		}
		if(nowLevel>=36 && nowLevel<=100){
			GameObject bg_pos= GameObject.Find("bg_pos");


			var instanceIcon = Instantiate(bgprefab6);
			instanceIcon.transform.SetParent(bg_pos.transform,false);
		}
		// Levels 120 to 124 each map to a single prefab, bgprefab7 through bgprefab11 in order.
		if(nowLevel==120){
			GameObject bg_pos= GameObject.Find("bg_pos");


			var instanceIcon = Instantiate(bgprefab7);
			instanceIcon.transform.SetParent(bg_pos.transform,false);
		}
		if(nowLevel==121){
			GameObject bg_pos= GameObject.Find("bg_pos");


			var instanceIcon = Instantiate(bgprefab8);
			instanceIcon.transform.SetParent(bg_pos.transform,false);
		}
		if(nowLevel==122){
			GameObject bg_pos= GameObject.Find("bg_pos");


			var instanceIcon = Instantiate(bgprefab9);
			instanceIcon.transform.SetParent(bg_pos.transform,false);
		}
		if(nowLevel==123){
			GameObject bg_pos= GameObject.Find("bg_pos");


			var instanceIcon = Instantiate(bgprefab10);
			instanceIcon.transform.SetParent(bg_pos.transform,false);
		}
		if(nowLevel==124){
			GameObject bg_pos= GameObject.Find("bg_pos");


			var instanceIcon = Instantiate(bgprefab11);
			instanceIcon.transform.SetParent(bg_pos.transform,false);
		}


		// GameObject.Find returns only the first active match, so each call removes at most one
		// cloud and one bird.
		if(!Global.instance.isTXOpen){//下线情况
			if (GameObject.Find("cloud")) {
				print ("下面删除");
				Destroy (GameObject.Find ("cloud").gameObject);
			}
			if (GameObject.Find ("bird")) {
				print ("下面删除bird");
				Destroy (GameObject.Find ("bird").gameObject);
			}

		}
	}
}
