/*
 * Runs the dialog shown when a fish escapes and the one-diamond retry it offers. Start caches the
 * FishingGame on bj1, the bmob_con, and the FSMs on gan and top_tanchu, so those objects must be
 * active when the scene starts. ShowOverMaxDhk disables the rod, fills and opens llt_max_dhk, and
 * keeps its panel unclickable for two seconds. YesButtonClick pays through SubDiamond and flags
 * the current fish for another try. OverMaxDhkPanelClick closes the dialog without that flag. Both
 * paths then send "gan popup" and call GanTrue.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

using Newtonsoft.Json;
using LitJson;




public class OverMaxDhk : MonoBehaviour {
    public FishingGame blvar;
    public bmob_con bmob_convar;
    public PiaoAnimaEvent PiaoAnimaEventvar;
   public PlayMakerFSM behavior;
	public PlayMakerFSM GamFsm;
	public PlayMakerFSM behaviortop_tanchu;

	public GameItem shopprefab;
	// Use this for initialization
	void Start () {
		blvar = GameObject.Find ("bj1").GetComponent<FishingGame> ();
		bmob_convar = GameObject.Find ("bmob_con").GetComponent<bmob_con> ();
		behavior = GameObject.Find("gan").GetComponent<PlayMakerFSM>();
		behaviortop_tanchu = GameObject.Find ("top_tanchu").GetComponent<PlayMakerFSM> ();

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void ButtonClick(){
	
	}
	/// <summary>
	/// OverMaxDhkxxk is hidden before the payment check, so it is hidden even when SubDiamond
	/// fails. The dialog closes and the fish is kept only on success.
	/// </summary>
	public void YesButtonClick(){
		
		if ( GameObject.Find ("OverMaxDhk")) {
				GameObject.Find ("OverMaxDhk").transform.Find ("OverMaxDhkxxk").gameObject.SetActive (false);
				if (SubDiamond (1) ) {
					GameObject.Find ("llt_max_dhk").SetActive (false);

					// The fish is stored together with a true flag. OverMaxDhkPanelClick clears
					// this flag on the other exit.
					GamesManager.Instance.AgainFishObj = blvar.var_NowFish_obj;
					GamesManager.Instance.AgainFishObjBool = true;

					behavior.Fsm.Event ("gan popup");
					GameObject.Find ("gan").GetComponent<FishingRod> ().GanTrue ();
				}
		}
	}


	/// <summary>
	/// For example, a balance of 3 with num 1 becomes 2, is saved and refreshed, and is sent to the
	/// server only when isNetAndLoginGood is true. A balance of 0 shows the shortage message,
	/// changes nothing and returns false. Because the test is &lt;, a balance equal to num is
	/// enough.
	/// </summary>
	public bool SubDiamond(int num){
		Debug.Log ("num" + num);
		Debug.Log (blvar.var_diamond_int);
	
		if (blvar.var_diamond_int < num) {
			blvar.open_xxk_piao2 ("钻石不足");
			return false;
		}
				blvar.var_diamond_int = blvar.var_diamond_int - num;
				blvar.SaveAll ();
				blvar.RefreshData ();
				if (bmob_convar.isNetAndLoginGood ()) {
					bmob_convar.UpdateGame ();
				}
				return true;
	}

	/// <summary>
	/// The rod is disabled first, and the FSM paths in YesButtonClick and OverMaxDhkPanelClick turn
	/// it back on.
	/// </summary>
	public void ShowOverMaxDhk(int num){
        Debug.Log("进入ShowOverMaxDhk=======================num@"+num);
        GameObject.Find ("gan").GetComponent<FishingRod> ().GanFalse ();

			transform.Find ("llt_max_dhk").gameObject.SetActive (true);
			GameObject xxk = transform.Find ("llt_max_dhk/OverMaxDhkPanel").gameObject;
			xxk.GetComponent<Button> ().interactable = false;
			behaviortop_tanchu.Fsm.Event ("topbox_popup");


			Text Text = transform.Find ("llt_max_dhk/OverMaxDhkText").GetComponent<Text> ();
			Text Text1 = transform.Find ("llt_max_dhk/OverMaxDhkText1").GetComponent<Text> ();
			Text Text2 = transform.Find ("llt_max_dhk/OverMaxDhkText2").GetComponent<Text> ();
			Text Text3 = transform.Find ("llt_max_dhk/OverMaxDhkText3").GetComponent<Text> ();
			
		// num picks the reason text. Case 1 does not set Text1, so that line keeps what
		// zt_is_zhao_true or zt_is_zhao_false in PiaoAnimaEvent last wrote. Any num other than 1–4
		// leaves all four texts as they were.
		switch (num) {
		case 1:
                Debug.Log("case 3");
                Text.text = "鱼溜走了！";
			Text2.text = blvar.var_WinFishZhao_True_string;
			Text3.text = "";
			break;
		case 2:
			Text.text = "鱼溜了";
				Text1.text = "提升技巧";
			Text2.text = blvar.var_WinFishZhao_True_string;
			Text3.text = "小提示：危险时要松手，不危险时再按下，不能一次摁到底。";
			break;
		case 3:
			Text.text = "鱼溜了";
				Text1.text = "提升鱼竿吧";
			Text2.text = blvar.var_WinFishZhao_True_string;	
			Text3.text = "";
			break;
		case 4:
			Text.text = "鱼暴走了";
                Text1.text = "发力>30次";
			Text2.text = blvar.var_WinFishZhao_True_string;
			Text3.text = "小提示：珍惜每次的发力，时间过久易跑鱼。";
			break;
		default:
			break;
		}


			// isFishInit is set true only by PiaoAnimaEvent.zt_is_zhao_true. While it is false,
			// the texts chosen above are overwritten and Button under llt_max_dhk is hidden.
			// Otherwise that button is shown.
			if( !GamesManager.Instance.isFishInit){
				Text.text = "空竿";
				Text1.text = "放弃后抛竿";
				Text2.text = "浮漂猛的下顿，或者上顶，此时应立即刺鱼！淡水鱼有数十种漂相哦。";
				Text3.text = "前2关免费使用自动钓鱼器，可以练习看漂。";
				if (GameObject.Find ("llt_max_dhk")) {
						GameObject.Find ("llt_max_dhk").
                    transform.Find("Button").gameObject.
                    SetActive(false);
					}

					} else {
					if (GameObject.Find ("llt_max_dhk")) {
						GameObject.Find ("llt_max_dhk").
						transform.Find("Button").gameObject.
                            SetActive(true);

				}
			}

			// Invoke counts seconds of scaled time. The panel button stays non-interactable until
			// OverMaxDhkPanelAddCompoent runs.
			Invoke ("OverMaxDhkPanelAddCompoent",2);

	}

	/// <summary>
	/// This closes the dialog and sets the panel back to non-interactable, ready for the next
	/// ShowOverMaxDhk.
	/// </summary>
	public void OverMaxDhkPanelClick(){
		Debug.Log ("OverMaxDhkPanelClick");
		transform.Find ("llt_max_dhk").gameObject.SetActive (false);
		GameObject xxk = transform.Find ("llt_max_dhk/OverMaxDhkPanel").gameObject;
		xxk.GetComponent<Button> ().interactable = false;
		GamesManager.Instance.AgainFishObjBool = false;
		behavior.Fsm.Event("gan popup");
        if (GameObject.Find("gan"))
        {
            GameObject.Find("gan").GetComponent<FishingRod>().GanTrue();
        }
       

	}

	public void OverMaxDhkPanelAddCompoent(){
		Debug.Log ("OverMaxDhkPanelAddCompoent");
		GameObject xxk = transform.Find ("llt_max_dhk/OverMaxDhkPanel").gameObject;
		xxk.GetComponent<Button> ().interactable = true;
	}





	//商店

	public void ShowShop(){
		Instantiate(shopprefab).transform.SetParent(GameObject.Find("shop_pos").transform, false);
	}
}
