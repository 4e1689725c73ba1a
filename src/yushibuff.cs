/*
 * Runs a shop panel that sells baits, rods and consumable drinks for gold or diamonds, and lets
 * the player mix a custom bait from an item table parsed out of a text asset. The state of 21
 * goods lives in shopGoods structs whose Count and IsSelect values are stored in PlayerPrefs.
 * Start, each purchase and each toggle change all go through the same cycle: shopSaveAll writes
 * the structs, shopLoadAll reads them back, and shopInit redraws counts and toggle states.
 * ToggleSelect turns the UI toggles into IsSelect flags and buff values in shopbuff, while
 * subGoods spends one unit of each selected good per use. The bait mixer keeps per-category
 * counters and a summed DaoJuInfo in YuerDaoJu, which BuyYuerConfirm charges for and stores under
 * YuerDaoJu_* keys. Most UI is reached with GameObject.Find by name, so the shop canvas must be
 * active before these methods run.
 */
using UnityEngine;
using UnityEngine.UI;                          
using UnityEngine.SceneManagement;

public class yushibuff : MonoBehaviour {
	/// <summary>
	/// Becomes true only at the end of shopInit's drawing branch. While it is false, ToggleSelect
	/// returns at once, so no toggle state is read or saved before the UI has been filled from
	/// PlayerPrefs at least once. Nothing here sets it back to false.
	/// </summary>
	public bool initOver;//初始化完成，确保初始化完之前无法操作
	public bmob_con bmob_convar;
	public GameObject YuerListPrefab;//prefab
	public TextAsset DaoJuInfo;//道具信息
	/// <summary>
	/// ReadDaoJuInfo fills this table at the index given by column 25 of each text row, not by the
	/// row's ID. The add, subtract and icon handlers read it with that same index. The index must
	/// be 0 to 99 or the assignment throws. Each reload puts fresh objects in the slots, which
	/// resets their display counts.
	/// </summary>
	public DaoJuInfo[] ItemTable=new DaoJuInfo[100] ;
	public Sprite diamondIcon;
	public Sprite goldIcon;
	/// <summary>
	/// Running total of the bait being mixed. Each added ingredient's prices and weights are summed
	/// into it and subtracted again when the ingredient is removed. Start, Yuer4ButtonClick and
	/// YuerClean replace it with a new object, and shopLoadAll overwrites its weights from the
	/// YuerDaoJu_* PlayerPrefs keys.
	/// </summary>
	public DaoJuInfo YuerDaoJu;//小鱼饵道具信息
	/// <summary>
	/// shopbuff is a struct held in this field. An assignment such as shopbuff.GanBuff = ...
	/// changes this component's copy in place, and another script sees the change only by reading
	/// the field again.
	/// </summary>
	public shopBuffStruct shopbuff;//渔市使用效果
	/// <summary>
	/// Goods are numbered to match the scene objects ListToggleN, shopGoodcountTextN and
	/// ButtonListN and the PlayerPrefs keys shopGoodsN_*. As the code uses them, 1 to 3 are baits
	/// (3 is the mixed bait), 4 to 9 and 16 to 21 are rods that set GanBuff, and 10 to 15 are
	/// consumables capped at 200 on purchase.
	/// </summary>
	public shopGoods shopGoods1;
	public shopGoods shopGoods2;
	public shopGoods shopGoods3;
	public shopGoods shopGoods4;
	public shopGoods shopGoods5;
	public shopGoods shopGoods6;
	public shopGoods shopGoods7;
	public shopGoods shopGoods8;
	public shopGoods shopGoods9;
	public shopGoods shopGoods10;
	public shopGoods shopGoods11;
	public shopGoods shopGoods12;
	public shopGoods shopGoods13;
	public shopGoods shopGoods14;
	public shopGoods shopGoods15;
	public shopGoods shopGoods16;
	public shopGoods shopGoods17;
	public shopGoods shopGoods18;
	public shopGoods shopGoods19;
	public shopGoods shopGoods20;
	public shopGoods shopGoods21;
	/// <summary>
	/// Holds the gold and diamond balances and shows the message popups. Start fills it from the
	/// object named bj1, but only when the shop UI is present.
	/// </summary>
	public FishingGame blvar;
	/// <summary>
	/// BuyButtonClick sets this once the balance check passes, and buyconfirm reads it, so the
	/// confirm box buys whatever was last requested. A value of 0 makes buyconfirm show a message
	/// and return without charging.
	/// </summary>
	public int buyNum;//购买第几个
	public GameObject YuerList;
	//小鱼饵配饵计算间隔器
	public int shangpingerNum;
	/// <summary>
	/// With shangpingerNum, these count the ingredients placed in each of the four bait categories.
	/// YuerAddButtonClick caps them at 2, 3, 3 and 2, so their sum is at most 10, exactly the total
	/// BuyBoxButtonClick requires. Yuer4CloseButtonClick resets all four to 0.
	/// </summary>
	public int zhiwudanbaiNum;
	public int dongwudanbaiNum;
	public int tianjiajiNum;
	public int goldnum;
	public int diamondnum;
	
	public Text HelpcontentText;
	/// <summary>
	/// YuerDaoJu is created before anything else because shopLoadAll writes into its fields.
	/// </summary>
	void Start () {
		Debug.Log("YuerDaoJu不存在新建");
		YuerDaoJu=new DaoJuInfo();
		// GameObject.Find sees only active objects. When the yuer_jiacheng_text label is not in
		// the scene, this instance stops here: nothing is loaded, drawn or read, and blvar keeps
		// whatever the inspector assigned.
		if (GameObject.Find ("yuer_jiacheng_text")==null ) {
			Debug.Log("yuer_jiacheng_tex找不到，说明不是prefab创建的，到这就行了");
			return;
		}
		// Every later call that charges currency, shows a popup or reads a balance goes through
		// blvar, so the bj1 object must carry a FishingGame component.
		blvar=GameObject.Find("bj1").GetComponent<FishingGame>();
		// The order matters. shopLoadAll fills the structs and YuerDaoJu from PlayerPrefs, then
		// shopInit draws them and sets initOver. Only after that does ToggleSelect read the
		// toggles, which shopInit has just switched on for each selected and stocked good, and
		// save them back.
		shopLoadAll ();//开饵有问题，增加load解决，永久解决
		Debug.Log("YuerDaoJu.count"+YuerDaoJu.count);
		shopInit ();
		ToggleSelect ();
	}
	
	/// <summary>
	/// Rebuilds the IsSelect flags of all 21 goods from PlayerPrefs, where a missing key reads as
	/// 0, and derives shopbuff values from them. Each category is a chain of independent ifs, so
	/// when several flags are 1 the one tested last wins. It also writes the fixed GanBuff of every
	/// rod struct.
	/// </summary>
	public void BuffFuZhiForbl(){
		Debug.Log("进入BuffFuZhiForbl");
		shopGoods1.IsSelect =PlayerPrefs.GetInt ("shopGoods1_IsSelect");
		shopGoods2.IsSelect =PlayerPrefs.GetInt ("shopGoods2_IsSelect");
		shopGoods3.IsSelect =PlayerPrefs.GetInt ("shopGoods3_IsSelect");
		shopGoods4.IsSelect =PlayerPrefs.GetInt ("shopGoods4_IsSelect");
		shopGoods5.IsSelect =PlayerPrefs.GetInt ("shopGoods5_IsSelect");
		shopGoods6.IsSelect =PlayerPrefs.GetInt ("shopGoods6_IsSelect");
		shopGoods7.IsSelect =PlayerPrefs.GetInt ("shopGoods7_IsSelect");
		
		shopGoods8.IsSelect =PlayerPrefs.GetInt ("shopGoods8_IsSelect");
		shopGoods9.IsSelect =PlayerPrefs.GetInt ("shopGoods9_IsSelect");
		shopGoods10.IsSelect =PlayerPrefs.GetInt ("shopGoods10_IsSelect");
		shopGoods11.IsSelect =PlayerPrefs.GetInt ("shopGoods11_IsSelect");
		shopGoods12.IsSelect =PlayerPrefs.GetInt ("shopGoods12_IsSelect");
		shopGoods13.IsSelect =PlayerPrefs.GetInt ("shopGoods13_IsSelect");
		shopGoods14.IsSelect =PlayerPrefs.GetInt ("shopGoods14_IsSelect");
		
		shopGoods15.IsSelect =PlayerPrefs.GetInt ("shopGoods15_IsSelect");
		shopGoods16.IsSelect =PlayerPrefs.GetInt ("shopGoods16_IsSelect");
		shopGoods17.IsSelect =PlayerPrefs.GetInt ("shopGoods17_IsSelect");
		shopGoods18.IsSelect =PlayerPrefs.GetInt ("shopGoods18_IsSelect");
		shopGoods19.IsSelect =PlayerPrefs.GetInt ("shopGoods19_IsSelect");
		shopGoods20.IsSelect =PlayerPrefs.GetInt ("shopGoods20_IsSelect");
		shopGoods21.IsSelect =PlayerPrefs.GetInt ("shopGoods21_IsSelect");
		//yuerbuff
		if(shopGoods1.IsSelect==1){shopbuff.YuerBuff=0.0f; }
		// Tested in the order 1, 2, 3, so a flag of 1 on good 3 overrides goods 1 and 2. When no
		// bait flag is set, YuerBuff keeps its previous value.
		if(shopGoods2.IsSelect==1){ shopbuff.YuerBuff=0.01f; }
		if(shopGoods3.IsSelect==1){ shopbuff.YuerBuff=0.03f; }
		//ganbuff
		if(shopGoods4.IsSelect==1){ shopbuff.GanBuff=0.11f; }
		// Rod bonuses rise with the good number and are tested in the order 4 to 9, then 16 to 21.
		// The last selected rod in that order sets GanBuff.
		if(shopGoods5.IsSelect==1){ shopbuff.GanBuff=0.15f; }
		if(shopGoods6.IsSelect==1){ shopbuff.GanBuff=0.2f; }
		if(shopGoods7.IsSelect==1){ shopbuff.GanBuff=0.25f; }
		if(shopGoods8.IsSelect==1){ shopbuff.GanBuff=0.3f; }
		if(shopGoods9.IsSelect==1){ shopbuff.GanBuff=0.35f; }
		
		if(shopGoods16.IsSelect==1){ shopbuff.GanBuff=0.4f; }
		if(shopGoods17.IsSelect==1){ shopbuff.GanBuff=0.43f; }
		if(shopGoods18.IsSelect==1){ shopbuff.GanBuff=0.46f; }
		if(shopGoods19.IsSelect==1){ shopbuff.GanBuff=0.49f; }
		// Good 20 adds 0.03 per upgrade level held in its Count. With Count 5, GanUpBuff is 0.15
		// and GanBuff becomes 0.52 + 0.15 = 0.67.
		if(shopGoods20.IsSelect==1){ shopbuff.GanBuff=0.52f;
			shopbuff.GanUpBuff=0.03f*shopGoods20.Count;
			shopbuff.GanBuff=shopbuff.GanBuff+shopbuff.GanUpBuff;
			Debug.Log("shopGoods20.GanBuff@"+shopGoods20.GanBuff+"shopbuff.GanBuff@"+shopbuff.GanBuff);
		}
		// Good 21 adds only 0.003 per level. With Count 10, GanUpBuff is 0.03 and GanBuff becomes
		// 0.55 + 0.03 = 0.58. Because it is tested after good 20, it replaces both values when
		// both flags are 1.
		if(shopGoods21.IsSelect==1){ shopbuff.GanBuff=0.55f;
			shopbuff.GanUpBuff=0.003f*shopGoods21.Count;
			shopbuff.GanBuff+=shopbuff.GanUpBuff;
			Debug.Log("shopbuff.GanUpBuff@"+shopbuff.GanUpBuff+"shopbuff.GanBuff@"+shopbuff.GanBuff);
		}
		// These per-rod values are written on every call, selected or not. shopGoods.GanBuff is
		// neither saved nor loaded, so without this it would keep its default of 0.
		shopGoods4.GanBuff=0.11f;
		shopGoods5.GanBuff=0.15f;
		shopGoods6.GanBuff=0.2f;
		shopGoods7.GanBuff=0.25f;
		shopGoods8.GanBuff=0.3f;
		shopGoods9.GanBuff=0.35f;
		shopGoods16.GanBuff=0.4f;
		shopGoods17.GanBuff=0.43f;
		shopGoods18.GanBuff=0.46f;
		shopGoods19.GanBuff=0.49f;
		shopGoods20.GanBuff=0.52f;
		shopGoods21.GanBuff=0.55f;
		Debug.Log("shopbuff.GanUpBuff@"+shopbuff.GanUpBuff+"shopbuff.GanUpBuff"+shopbuff.GanUpBuff+shopGoods21.GanBuff);
		//coke汽水
		if(shopGoods10.IsSelect==1){ shopbuff.coke_exp=0f; }
		// In this block a drink value is set only when its flag is 1; a flag of 0 leaves the
		// previous value in place. ToggleSelect and BuffFuZhi_coke write 0 in that case instead.
		if(shopGoods11.IsSelect==1){ shopbuff.coke_gold=1.3f; }
		if(shopGoods12.IsSelect==1){ shopbuff.coke_xiyou=0.02f; }
		if(shopGoods13.IsSelect==1){ shopbuff.coke_baoji=2f; }
		if(shopGoods14.IsSelect==1){ shopbuff.coke_dayuodds=0.05f; }
		if(shopGoods15.IsSelect==1){ shopbuff.coke_lvspeed=1.2f; }
	}
	/// <summary>
	/// Reads all 21 ListToggleN toggles and copies them into the goods' IsSelect flags and the
	/// matching shopbuff flags and values. It then runs the save, load and draw cycle so the choice
	/// persists. GameObject.Find returns null for an absent or inactive toggle, and the
	/// GetComponent call after it then throws before anything is saved.
	/// </summary>
	public void ToggleSelect(){//update only once while click
		Debug.Log("进入ToggleSelect子程序");
		// Calls made before shopInit has finished are dropped. This keeps toggle states that have
		// not yet been set from the saved flags from being written back by the shopSaveAll call at
		// the end.
		if (initOver==false) {
			Debug.Log("没初始化完，拦截");
			return;					
		}
		Debug.Log("进入ToggleSelect");
		Toggle myToggle1 = GameObject.Find ("ListToggle1").GetComponent<Toggle>();
		// Each block sets the flag to 1 or 0 from isOn. For the baits, the YuerBuff assigned by
		// the last checked toggle in the order 1, 2, 3 is the one that remains.
		if (myToggle1.isOn == true) {
			shopGoods1.IsSelect =1;
			Debug.Log("1饵被选择");
			shopbuff.yuer_odds1 = true;
			shopbuff.YuerBuff=0.0f;
		} else {
			shopGoods1.IsSelect =0;
			shopbuff.yuer_odds1 = false;
		}
		Toggle myToggle2 = GameObject.Find ("ListToggle2").GetComponent<Toggle>();
		if (myToggle2.isOn == true) {
			shopGoods2.IsSelect =1;
			Debug.Log("2被选择");
			shopbuff.yuer_odds2 = true;
			shopbuff.YuerBuff=0.05f;
		} else {
			shopGoods2.IsSelect =0;
			shopbuff.yuer_odds2 = false;
		}
		Toggle myToggle3 = GameObject.Find ("ListToggle3").GetComponent<Toggle>();
		if (myToggle3.isOn == true) {
			shopGoods3.IsSelect =1;
			Debug.Log("3被选择");
			shopbuff.yuer_odds3 = true;
			shopbuff.YuerBuff=0.1f;
		} else {
			shopGoods3.IsSelect =0;
			shopbuff.yuer_odds3 = false;
		}
		// Each checked rod overwrites GanBuff, so when several rod toggles are on, the last in the
		// order 4 to 9, 16 to 21 decides. An unchecked rod only clears its own gan flag and leaves
		// GanBuff alone.
		Toggle myToggle4 = GameObject.Find ("ListToggle4").GetComponent<Toggle>();
		if (myToggle4.isOn == true) {
			shopGoods4.IsSelect =1;
			Debug.Log("4被选择");
			shopbuff.gan1 = true;
			shopbuff.GanBuff=0.11f;
		} else {
			shopGoods4.IsSelect =0;
			shopbuff.gan1 = false;
		}
		
		Toggle myToggle5 = GameObject.Find ("ListToggle5").GetComponent<Toggle>();
		if (myToggle5.isOn == true) {
			shopGoods5.IsSelect =1;
			Debug.Log("5被选择");
			shopbuff.gan2 = true;
			shopbuff.GanBuff=0.15f;
		} else {
			shopGoods5.IsSelect =0;
			shopbuff.gan2 = false;
		}
		Toggle myToggle6 = GameObject.Find ("ListToggle6").GetComponent<Toggle>();
		if (myToggle6.isOn == true) {
			shopGoods6.IsSelect =1;
			Debug.Log("6被选择");
			shopbuff.gan3 = true;
			shopbuff.GanBuff=0.2f;
		} else {
			shopGoods6.IsSelect =0;
			shopbuff.gan3 = false;
		}
		Toggle myToggle7 = GameObject.Find ("ListToggle7").GetComponent<Toggle>();
		if (myToggle7.isOn == true) {
			shopGoods7.IsSelect =1;
			Debug.Log("7被选择");
			shopbuff.gan4 = true;
			shopbuff.GanBuff=0.25f;
		} else {
			shopGoods7.IsSelect =0;
			shopbuff.gan4 = false;
		}
		Toggle myToggle8 = GameObject.Find ("ListToggle8").GetComponent<Toggle>();
		if (myToggle8.isOn == true) {
			shopGoods8.IsSelect =1;
			Debug.Log("8被选择");
			shopbuff.gan5 = true;
			shopbuff.GanBuff=0.3f;
		} else {
			shopGoods8.IsSelect =0;
			shopbuff.gan5 = false;
		}
		Toggle myToggle9 = GameObject.Find ("ListToggle9").GetComponent<Toggle>();
		if (myToggle9.isOn == true) {
			shopGoods9.IsSelect =1;
			Debug.Log("9被选择");
			shopbuff.gan6 = true;
			shopbuff.GanBuff=0.35f;
		} else {
			shopGoods9.IsSelect =0;
			shopbuff.gan6 = false;
		}
		// Rods 16 to 21 are read here, before the drinks, and set the flags gan7 to gan12.
		Toggle myToggle16 = GameObject.Find ("ListToggle16").GetComponent<Toggle>();
		if (myToggle16.isOn == true) {
			shopGoods16.IsSelect =1;
			Debug.Log("16被选择");
			shopbuff.gan7 = true;
			shopbuff.GanBuff=0.4f;
		} else {
			shopGoods16.IsSelect =0;
			shopbuff.gan7 = false;
		}
		Toggle myToggle17 = GameObject.Find ("ListToggle17").GetComponent<Toggle>();
		if (myToggle17.isOn == true) {
			shopGoods17.IsSelect =1;
			Debug.Log("17被选择");
			shopbuff.gan8 = true;
			shopbuff.GanBuff=0.43f;
		} else {
			shopGoods17.IsSelect =0;
			shopbuff.gan8 = false;
		}
		Toggle myToggle18 = GameObject.Find ("ListToggle18").GetComponent<Toggle>();
		if (myToggle18.isOn == true) {
			shopGoods18.IsSelect =1;
			Debug.Log("18被选择");
			shopbuff.gan9 = true;
			shopbuff.GanBuff=0.46f;
		} else {
			shopGoods18.IsSelect =0;
			shopbuff.gan9 = false;
		}
		Toggle myToggle19 = GameObject.Find ("ListToggle19").GetComponent<Toggle>();
		if (myToggle19.isOn == true) {
			shopGoods19.IsSelect =1;
			Debug.Log("19被选择");
			shopbuff.gan10 = true;
			shopbuff.GanBuff=0.49f;
		} else {
			shopGoods19.IsSelect =0;
			shopbuff.gan10 = false;
		}
		Toggle myToggle20 = GameObject.Find ("ListToggle20").GetComponent<Toggle>();
		if (myToggle20.isOn == true) {
			shopGoods20.IsSelect =1;
			Debug.Log("20被选择");
			shopbuff.gan11 = true;
			shopbuff.GanBuff=0.52f;
		} else {
			shopGoods20.IsSelect =0;
			shopbuff.gan11 = false;
		}
		Toggle myToggle21 = GameObject.Find ("ListToggle21").GetComponent<Toggle>();
		if (myToggle21.isOn == true) {
			shopGoods21.IsSelect =1;
			Debug.Log("21被选择");
			shopbuff.gan12 = true;
			shopbuff.GanBuff=0.55f;
		} else {
			shopGoods21.IsSelect =0;
			shopbuff.gan12 = false;
		}
		
		// None of the drink off-branches clear the coke1 to coke6 flags. Goods 11 to 15 zero their
		// own value, while good 10 only clears IsSelect and leaves coke_exp as it was.
		Toggle myToggle10 = GameObject.Find ("ListToggle10").GetComponent<Toggle>();
		if (myToggle10.isOn == true) {
			shopGoods10.IsSelect =1;
			Debug.Log("10被选择");
			shopbuff.coke1 = true;
			shopbuff.coke_exp=0f;
		} else {
			shopGoods10.IsSelect =0;
		}
		Toggle myToggle11 = GameObject.Find ("ListToggle11").GetComponent<Toggle>();
		if (myToggle11.isOn == true) {
			shopGoods11.IsSelect =1;
			Debug.Log("11被选择");
			shopbuff.coke2 = true;
			shopbuff.coke_gold=1.5f;
		} else {
			shopGoods11.IsSelect =0;
			shopbuff.coke_gold=0f;
		}
		Toggle myToggle12 = GameObject.Find ("ListToggle12").GetComponent<Toggle>();
		if (myToggle12.isOn == true) {
			shopGoods12.IsSelect =1;
			Debug.Log("12被选择");
			shopbuff.coke3 = true;
			shopbuff.coke_xiyou=0.01f;
		} else {
			shopGoods12.IsSelect =0;
			shopbuff.coke_xiyou=0f;
		}
		Toggle myToggle13 = GameObject.Find ("ListToggle13").GetComponent<Toggle>();
		if (myToggle13.isOn == true) {
			shopGoods13.IsSelect =1;
			Debug.Log("13被选择");
			shopbuff.coke4 = true;
			shopbuff.coke_baoji=2f;
		} else {
			shopGoods13.IsSelect =0;
			shopbuff.coke_baoji=0f;
		}
		Toggle myToggle14 = GameObject.Find ("ListToggle14").GetComponent<Toggle>();
		if (myToggle14.isOn == true) {
			shopGoods14.IsSelect =1;
			Debug.Log("14被选择");
			shopbuff.coke5 = true;
			shopbuff.coke_dayuodds=0.05f;
		} else {
			shopGoods14.IsSelect =0;
			shopbuff.coke_dayuodds=0f;
		}
		Toggle myToggle15 = GameObject.Find ("ListToggle15").GetComponent<Toggle>();
		if (myToggle15.isOn == true) {
			shopGoods15.IsSelect =1;
			Debug.Log("15被选择");
			shopbuff.coke6 = true;
			shopbuff.coke_lvspeed=1.2f;
		} else {
			shopGoods15.IsSelect =0;
			shopbuff.coke_lvspeed=0f;
		}
		// These three GamesManager flags come from the saved keys, which still hold the state from
		// before this call. shopLoadAll, which runs after shopSaveAll below, assigns them again
		// from the newly saved values.
		if (PlayerPrefs.GetInt ("shopGoods20_IsSelect") == 1) {
			GamesManager.Instance.isGan20=true;
		}else{
			GamesManager.Instance.isGan20=false;
		}
		if (PlayerPrefs.GetInt ("shopGoods21_IsSelect") == 1) {
			GamesManager.Instance.isGan21=true;
		}else{
			GamesManager.Instance.isGan21=false;
		}
		if (PlayerPrefs.GetInt ("shopGoods21_IsSelect") == 1 ||PlayerPrefs.GetInt ("shopGoods20_IsSelect") == 1 ) {
			GamesManager.Instance.isGan2021=true;
		}
		else
		{
			GamesManager.Instance.isGan2021=false;
		}
		// Saving, loading and drawing in this order keeps PlayerPrefs, the structs and the UI in
		// step. shopInit re-enables toggles of stocked goods, turns on those still flagged, and
		// clears IsSelect of rods with no stock.
		shopSaveAll ();
		shopLoadAll ();
		shopInit ();
	}
	/// <summary>
	/// Routes the shop's purchase messages through the FishingGame popup.
	/// </summary>
	public void open_ok_dhk_shop(string content){
		
		blvar.open_xxk_piao2(content);
	}
	
	/// <summary>
	/// First step of a purchase. It checks the network login through bmob_con, then checks whether
	/// the balance covers the price of good num. It then either records num in buyNum and opens the
	/// confirm box, or shows a shortage message. Nothing is charged here; buyconfirm subtracts its
	/// own copy of each amount.
	/// </summary>
	public void BuyButtonClick(int num){
		// When the login check fails, the click is ignored without any message.
		if (GameObject.Find("bmob_con").GetComponent<bmob_con>().isNetAndLoginGood()!=true) {return;}
		if (num == 1) {
			if(blvar.var_gold_int>=1800){
				buyNum = num;
				open_shopyesnodhk("基础鱼饵×20");
				
			}else{open_ok_dhk_shop("金币不足。");}
		}
		if(num==2){
			if(blvar.var_gold_int>=7200){
				buyNum=num;
				open_shopyesnodhk("中级鱼饵×20");
				
			}else{open_ok_dhk_shop("金币不足。");}
		}
		if (num == 3) {
			
		}
		// Good 4 needs no purchase: any balance passes, buyNum becomes 0, and no confirm box is
		// opened here.
		if(num==4){
			if(blvar.var_gold_int>=0){
				buyNum=0;
			}else{open_ok_dhk_shop("金币不足");}
		}
		//shop2
		if (num == 5) {
			if(blvar.var_gold_int>=7600){
				buyNum=num;
				open_shopyesnodhk("玻璃钢鱼竿×1");
				
			}else{open_ok_dhk_shop("金币不足");}
		}
		if (num == 6) {
			if(blvar.var_gold_int>=15200){
				buyNum=num;
				open_shopyesnodhk("碳素鱼竿×1");
				
			}else{open_ok_dhk_shop("金币不足");}
		}
		if (num == 7) {
			if(blvar.var_gold_int>=65500){
				buyNum=num;
				open_shopyesnodhk("高碳鱼竿×1");
				
			}else{open_ok_dhk_shop("金币不足");}
		}
		if (num == 8) {
			if(blvar.var_gold_int>=118500){
				buyNum=num;
				open_shopyesnodhk("纳米硼鱼竿×1");
				
			}else{open_ok_dhk_shop("金币不足");}
		}
		if (num == 9) {
			if(blvar.var_diamond_int>=89){
				buyNum=num;
				open_shopyesnodhk("钛金鱼竿×1");
				
			}else{open_ok_dhk_shop("钻石不足");}
		}
		if (num == 16) {
			if(blvar.var_gold_int>=387000){
				buyNum=num;
				open_shopyesnodhk("大物师×1");
				
			}else{open_ok_dhk_shop("金币不足");}
		}
		if (num == 17) {
			if(blvar.var_diamond_int>=198){
				buyNum=num;
				open_shopyesnodhk("水乡鲤×1");
				
			}else{open_ok_dhk_shop("钻石不足");}
		}
		if (num == 18) {
			if(blvar.var_gold_int>=1440000){
				buyNum=num;
				open_shopyesnodhk("伽玛鲤×1");
				
			}else{open_ok_dhk_shop("金币不足");}
		}
		if (num == 19) {
			if(blvar.var_diamond_int>=480){
				buyNum=num;
				open_shopyesnodhk("枯法师×1");
				
			}else{open_ok_dhk_shop("钻石不足");}
		}
		// Good 20 is bought once and then upgraded. At Count 0 it costs 2,715,000 gold. After that
		// each level costs 4500 times the current Count, so at Count 3 the next level costs
		// 13,500.
		if (num == 20) {
			if(shopGoods20.Count<=0){
				if(blvar.var_gold_int>=2715000){
					buyNum=num;
					open_shopyesnodhk("红虎•樱花×1");
					
				}else{open_ok_dhk_shop("金币不足");}
			}else{
				// The product is computed in double and truncated to int. buyconfirm uses the same
				// expression, so the quoted and charged amounts agree.
				if(blvar.var_gold_int>=(int)(4500 * ((double)shopGoods20.Count))){
					buyNum=num;
					open_shopyesnodhk("红虎•樱花+1   花费"+(int)(4500 * ((double)shopGoods20.Count))+"金币");
					
				}else{open_ok_dhk_shop("金币不足");}
			}
		}
		// Good 21 uses the same scheme in diamonds: 905 for the first purchase, then Count + 20
		// per level. At Count 7 the next level costs 27.
		if (num == 21) {
			if(shopGoods21.Count<=0){
				if(blvar.var_diamond_int>=905){
					buyNum=num;
					open_shopyesnodhk("纪州和竿×1");
					
				}else{open_ok_dhk_shop("钻石不足");}
			}else{
				if(blvar.var_diamond_int>=shopGoods21.Count+20){
					buyNum=num;
					open_shopyesnodhk("纪州和竿+1  花费"+(shopGoods21.Count+20).ToString()+"钻");
					
				}else{open_ok_dhk_shop("钻石不足");}
			}
		}
		// Drinks are priced per batch. The 200 stock cap is applied only later in buyconfirm, so a
		// purchase over the cap still passes this check and opens the confirm box.
		if (num == 10) {
			if(blvar.var_diamond_int>=18){
				buyNum=num;
				open_shopyesnodhk("自动钓鱼器×20");
				
			}else{open_ok_dhk_shop("钻石不足");}
		}
		if (num == 11) {
			if(blvar.var_diamond_int>=10){
				buyNum=num;
				open_shopyesnodhk("金币汽水×50");
				
			}else{open_ok_dhk_shop("钻石不足");}
		}
		if (num == 12) {
			if(blvar.var_diamond_int>=15){
				buyNum=num;
				open_shopyesnodhk("稀有度汽水×50");
				
			}else{open_ok_dhk_shop("钻石不足");}
		}
		if (num == 13) {
			if(blvar.var_diamond_int>=18){
				buyNum=num;
				open_shopyesnodhk("爆击汽水×50");
				
			}else{open_ok_dhk_shop("钻石不足");}
		}
		if (num == 14) {
			if(blvar.var_diamond_int>=9){
				buyNum=num;
				open_shopyesnodhk("大鱼汽水×50");
				
			}else{open_ok_dhk_shop("钻石不足");}
		}
		if (num == 15) {
			if(blvar.var_diamond_int>=9){
				buyNum=num;
				open_shopyesnodhk("力量汽水×50");
				
			}else{open_ok_dhk_shop("钻石不足");}
		}
		
	}
	public void NowSelect(string n){
		
	}
	
	void Update () {
	}
	/// <summary>
	/// Shows the yes/no purchase box under the shop canvas with the given title. transform.Find is
	/// used because it reaches inactive children, which GameObject.Find does not.
	/// Canvas_shop(Clone) itself must be active.
	/// </summary>
	public void open_shopyesnodhk(string content){
		GameObject shopCanvas=GameObject.Find("Canvas_shop(Clone)");
		GameObject yesNoBox=shopCanvas.transform.Find("shopyesnodhk").gameObject;
		yesNoBox.SetActive(true);
		Text goodsTitleText=yesNoBox.transform.Find("goodsTitle").GetComponent<Text>();
		goodsTitleText.text=content;
		
	}
	
	/// <summary>
	/// Second step of a purchase, run from the confirm box. It adds stock to the good in buyNum,
	/// subtracts the price through blvar, and checks and selects its toggle. It then reads all
	/// toggles, saves, reloads, redraws and sends the game data through bmob_con. The balance is
	/// not checked again here; BuyButtonClick's check is the one that gates the purchase.
	/// </summary>
	public void buyconfirm(){
		// buyNum is 0 only after a click on good 4, which costs nothing and is always owned.
		if (buyNum == 0) {
			open_ok_dhk_shop("无需再次购买，直接勾选使用");
			return;
		}
		//1饵
		if (buyNum==1){
			
			// Baits come in batches of 20. Setting isOn here together with IsSelect = 1 lets the
			// ToggleSelect call at the end see the good as selected.
			shopGoods1.Count=shopGoods1.Count+20;
			GameObject.Find ("ListToggle1").GetComponent<Toggle>().isOn=true;
			shopGoods1.IsSelect=1;
			blvar.subGold(1800);
			
			Debug.Log("1被确定！");
		}
		if (buyNum==2){
			shopGoods2.Count=shopGoods2.Count+20;
			shopGoods2.IsSelect=1;
			blvar.subGold(7200);
			GameObject.Find ("ListToggle2").GetComponent<Toggle>().isOn=true;
			shopGoods2.IsSelect=1;
			Debug.Log("1被确定！");
		}
		//小鱼饵3不能购买
		if (buyNum==3){
			shopGoods3.Count=shopGoods3.Count+20;
			shopGoods3.IsSelect=1;
			GameObject.Find ("ListToggle3").GetComponent<Toggle>().isOn=true;
			shopGoods3.IsSelect=1;
			Debug.Log("3被确定！");
		}
		//4饵无需购买
		if (buyNum==4){
			Debug.Log("应该到不了这里，不应该能购买到！");
			shopGoods4.Count=shopGoods4.Count+1;
			
			blvar.subDiamond(0);
			Debug.Log("应该到不了这里，不应该能购买到！出错！");
		}
		//鱼竿
		if (buyNum==5){
			shopGoods5.Count=shopGoods5.Count+1;
			blvar.subGold(7600);
			shopGoods5.IsSelect=1;
			GameObject.Find ("ListToggle5").GetComponent<Toggle>().isOn=true;
			shopGoods5.IsSelect=1;
			Debug.Log("5被确定！");
		}
		if (buyNum==6){
			shopGoods6.Count=shopGoods6.Count+1;
			blvar.subGold(15200);
			GameObject.Find ("ListToggle6").GetComponent<Toggle>().isOn=true;
			shopGoods6.IsSelect=1;
			Debug.Log("6被确定！");
		}
		if (buyNum==7){
			shopGoods7.Count=shopGoods7.Count+1;
			blvar.subGold(65500);
			GameObject.Find ("ListToggle7").GetComponent<Toggle>().isOn=true;
			shopGoods7.IsSelect=1;
			Debug.Log("7被确定！");
		}
		if (buyNum==8){
			shopGoods8.Count=shopGoods8.Count+1;
			blvar.subGold(118500);
			GameObject.Find ("ListToggle8").GetComponent<Toggle>().isOn=true;
			shopGoods8.IsSelect=1;
			Debug.Log("8被确定！");
		}
		if (buyNum==9){
			shopGoods9.Count=shopGoods9.Count+1;
			blvar.subDiamond(89);
			GameObject.Find ("ListToggle9").GetComponent<Toggle>().isOn=true;
			shopGoods9.IsSelect=1;
			Debug.Log("9被确定！");
		}
		if (buyNum==16){
			shopGoods16.Count=shopGoods16.Count+1;
			blvar.subGold(387000);
			GameObject.Find ("ListToggle16").GetComponent<Toggle>().isOn=true;
			shopGoods16.IsSelect=1;
			Debug.Log("16被确定！");
		}
		if (buyNum==17){
			shopGoods17.Count=shopGoods17.Count+1;
			blvar.subDiamond(198);
			GameObject.Find ("ListToggle17").GetComponent<Toggle>().isOn=true;
			shopGoods17.IsSelect=1;
			Debug.Log("17被确定！");
		}
		if (buyNum==18){
			shopGoods18.Count=shopGoods18.Count+1;
			blvar.subGold(1440000);
			GameObject.Find ("ListToggle18").GetComponent<Toggle>().isOn=true;
			shopGoods18.IsSelect=1;
			Debug.Log("18被确定！");
		}
		if (buyNum==19){
			shopGoods19.Count=shopGoods19.Count+1;
			blvar.subDiamond(480);
			GameObject.Find ("ListToggle19").GetComponent<Toggle>().isOn=true;
			shopGoods19.IsSelect=1;
			Debug.Log("19被确定！");
		}
		// At Count 0 the flat price is charged and Count becomes 1. After that the charge uses
		// Count before incrementing: going from level 3 to 4 costs 4500 × 3 = 13,500, matching the
		// price BuyButtonClick showed.
		if (buyNum==20){
			if(shopGoods20.Count<=0){
				shopGoods20.Count=shopGoods20.Count+1;
				blvar.subGold(2715000);
			}else{
				blvar.subGold((int)(4500*((double)shopGoods20.Count)));
				Debug.Log("(int)((double)2715000* 0.1)===@"+ 271500);
				shopGoods20.Count=shopGoods20.Count+1;
			}
			GameObject.Find ("ListToggle20").GetComponent<Toggle>().isOn=true;
			shopGoods20.IsSelect=1;
			Debug.Log("20被确定！");
		}
		// Here Count is raised first and then Count + 20 − 1 is charged, which equals the old
		// Count + 20 quoted in BuyButtonClick. Going from 7 to 8 costs 27 diamonds.
		if (buyNum==21){
			if(shopGoods21.Count<=0){
				shopGoods21.Count=shopGoods21.Count+1;
				blvar.subDiamond(905);
			}else{
				shopGoods21.Count=shopGoods21.Count+1;
				blvar.subDiamond(shopGoods21.Count+20-1);
			}
			GameObject.Find ("ListToggle21").GetComponent<Toggle>().isOn=true;
			shopGoods21.IsSelect=1;
			Debug.Log("21被确定！");
		}
		// The cap is tested before adding, so a stock of 190 is accepted and becomes 210. When the
		// cap applies, the early return also skips the charge and the save and refresh steps
		// below.
		if (buyNum==10){
			if(shopGoods10.Count>=200){
				
				blvar.open_xxk_piao2("买的够多了,上限200");
				return;
			}else{
				shopGoods10.Count=shopGoods10.Count+20;
				blvar.subDiamond(18);
				GameObject.Find ("ListToggle10").GetComponent<Toggle>().isOn=true;
				shopGoods10.IsSelect=1;
				Debug.Log("10被确定！");
			}
		}
		if (buyNum==11){
			if(shopGoods11.Count>=200){
				
				blvar.open_xxk_piao2("买的够多了,上限200");
				return;
			}else{
				shopGoods11.Count=shopGoods11.Count+50;
				blvar.subDiamond(10);
				GameObject.Find ("ListToggle11").GetComponent<Toggle>().isOn=true;
				shopGoods11.IsSelect=1;
				Debug.Log("11被确定！");
			}
		}
		if (buyNum==12){
			if(shopGoods12.Count>=200){
				
				blvar.open_xxk_piao2("买的够多了,上限200");
				return;
			}else{
				shopGoods12.Count=shopGoods12.Count+50;
				blvar.subDiamond(15);
				GameObject.Find ("ListToggle12").GetComponent<Toggle>().isOn=true;
				shopGoods12.IsSelect=1;
				Debug.Log("12被确定！");
			}
		}
		if (buyNum==13){
			if(shopGoods13.Count>=200){
				
				blvar.open_xxk_piao2("买的够多了,上限200");
				return;
			}else{
				shopGoods13.Count=shopGoods13.Count+50;
				blvar.subDiamond(8);
				GameObject.Find ("ListToggle13").GetComponent<Toggle>().isOn=true;
				shopGoods13.IsSelect=1;
				Debug.Log("13被确定！");
			}
		}
		if (buyNum==14){
			if(shopGoods14.Count>=200){
				
				blvar.open_xxk_piao2("买的够多了,上限200");
				return;
			}else{
				shopGoods14.Count=shopGoods14.Count+50;
				blvar.subDiamond(9);
				GameObject.Find ("ListToggle14").GetComponent<Toggle>().isOn=true;
				shopGoods14.IsSelect=1;
				Debug.Log("14被确定！");
			}
		}
		if (buyNum==15){
			if(shopGoods15.Count>=200){
				
				blvar.open_xxk_piao2("买的够多了,上限200");
				return;
			}else{
				shopGoods15.Count = shopGoods15.Count + 50;
				blvar.subDiamond(9);
				GameObject.Find ("ListToggle15").GetComponent<Toggle>().isOn=true;
				shopGoods15.IsSelect = 1;
				Debug.Log("15被确定！");
			}
		}
		// ToggleSelect runs first so the new isOn states become flags and buffs. The explicit save
		// and reload then store them with the new stock and balances, and bmob_con receives the
		// updated game data.
		ToggleSelect ();//触发切换
		shopSaveAll ();
		blvar.SaveAll();
		shopLoadAll ();
		shopInit ();
		blvar.RefreshData();
		// bmob_convar is fetched again here, so this call does not depend on the inspector value.
		bmob_convar=GameObject.Find("bmob_con").GetComponent<bmob_con>();
		bmob_convar.UpdateGame();
	}
	//init
	public void shopInit(){
		// Draws the shop from the shopGoods structs: stock labels, toggle interactability, hidden
		// buy buttons for owned rods, toggles switched on for selected and stocked goods, and
		// finally the rod upgrade labels through GanUpInit. None of this, including setting
		// initOver, happens unless the shop canvas is found.
		Debug.Log ("进入shopinit初始化子程！");
		// GameObject.Find returns null for objects that are absent or inactive. So this test skips
		// all drawing, and leaves initOver false, until the shop canvas exists.
		if (GameObject.Find ("yuer_jiacheng_text")!=null ) {//null的话，就是刚刚加载完，还没创建好prefab
		
			Text yunheiJCText = GameObject.Find ("yuer_jiacheng_text").GetComponent<Text> ();
			yunheiJCText.text = "（勾选后自动使用，单选）";
			Text shopGoodcountText1 = GameObject.Find ("shopGoodcountText1").GetComponent<Text> ();
			shopGoodcountText1.text = shopGoods1.Count.ToString ();
			Text shopGoodcountText2 = GameObject.Find ("shopGoodcountText2").GetComponent<Text> ();
			shopGoodcountText2.text = shopGoods2.Count.ToString ();
			Text shopGoodcountText3 = GameObject.Find ("shopGoodcountText3").GetComponent<Text> ();
			shopGoodcountText3.text = shopGoods3.Count.ToString ();
			Text shopGoodcountText10 = GameObject.Find ("shopGoodcountText10").GetComponent<Text> ();
			shopGoodcountText10.text = shopGoods10.Count.ToString ();
			// When Global.instance.IsVip5 is true, good 10 shows "free" instead of a count. Its
			// toggle's interactability is then not changed below, and its toggle is switched on
			// from the flag alone, regardless of stock.
			if (Global.instance.IsVip5) {
				shopGoodcountText10.text="free";
			}
			Text shopGoodcountText11 = GameObject.Find ("shopGoodcountText11").GetComponent<Text> ();
			shopGoodcountText11.text = shopGoods11.Count.ToString ();
			Text shopGoodcountText12 = GameObject.Find ("shopGoodcountText12").GetComponent<Text> ();
			shopGoodcountText12.text = shopGoods12.Count.ToString ();
			Text shopGoodcountText13 = GameObject.Find ("shopGoodcountText13").GetComponent<Text> ();
			shopGoodcountText13.text = shopGoods13.Count.ToString ();
			Text shopGoodcountText14 = GameObject.Find ("shopGoodcountText14").GetComponent<Text> ();
			shopGoodcountText14.text = shopGoods14.Count.ToString ();
			Text shopGoodcountText15 = GameObject.Find ("shopGoodcountText15").GetComponent<Text> ();
			shopGoodcountText15.text = shopGoods15.Count.ToString ();
			Toggle myToggle1 = GameObject.Find ("ListToggle1").GetComponent<Toggle>();
			Toggle myToggle2 = GameObject.Find ("ListToggle2").GetComponent<Toggle>();
			Toggle myToggle3 = GameObject.Find ("ListToggle3").GetComponent<Toggle>();
			Toggle myToggle4 = GameObject.Find ("ListToggle4").GetComponent<Toggle>();
			Toggle myToggle5 = GameObject.Find ("ListToggle5").GetComponent<Toggle>();
			Toggle myToggle6 = GameObject.Find ("ListToggle6").GetComponent<Toggle>();
			Toggle myToggle7 = GameObject.Find ("ListToggle7").GetComponent<Toggle>();
			Toggle myToggle8 = GameObject.Find ("ListToggle8").GetComponent<Toggle>();
			Toggle myToggle9 = GameObject.Find ("ListToggle9").GetComponent<Toggle>();
			Toggle myToggle10 = GameObject.Find ("ListToggle10").GetComponent<Toggle>();
			Toggle myToggle11 = GameObject.Find ("ListToggle11").GetComponent<Toggle>();
			Toggle myToggle12 = GameObject.Find ("ListToggle12").GetComponent<Toggle>();
			Toggle myToggle13 = GameObject.Find ("ListToggle13").GetComponent<Toggle>();
			Toggle myToggle14 = GameObject.Find ("ListToggle14").GetComponent<Toggle>();
			Toggle myToggle15 = GameObject.Find ("ListToggle15").GetComponent<Toggle>();
			Toggle myToggle16 = GameObject.Find ("ListToggle16").GetComponent<Toggle>();
			Toggle myToggle17 = GameObject.Find ("ListToggle17").GetComponent<Toggle>();
			Toggle myToggle18 = GameObject.Find ("ListToggle18").GetComponent<Toggle>();
			Toggle myToggle19 = GameObject.Find ("ListToggle19").GetComponent<Toggle>();
			Toggle myToggle20 = GameObject.Find ("ListToggle20").GetComponent<Toggle>();
			Toggle myToggle21 = GameObject.Find ("ListToggle21").GetComponent<Toggle>();
			// Good 4 is forced to a stock of 1 on every draw, so the basic rod always counts as
			// owned and its toggle is never disabled here.
			shopGoods4.Count=1;
			if (shopGoods1.Count < 1) {
				myToggle1.interactable = false;
			} else {
				myToggle1.interactable = true;
			}
			if (shopGoods2.Count < 1) {
				myToggle2.interactable = false;
			} else {
				myToggle2.interactable = true;
			}
			if (shopGoods3.Count < 1) {
				myToggle3.interactable = false;
			} else {
				myToggle3.interactable = true;
			}
			// For rods, a Count under 1 disables the toggle and clears IsSelect in memory, which
			// the next shopSaveAll stores. An owned rod's ButtonListN buy button is deactivated.
			// Since GameObject.Find skips inactive objects, the null check makes later draws skip
			// it without error.
			if (shopGoods5.Count < 1) {
				myToggle5.interactable = false;
				shopGoods5.IsSelect = 0;
			} else {
				myToggle5.interactable = true;
				if (GameObject.Find ("ButtonList5") != null) {
					GameObject.Find ("ButtonList5").SetActive(false);
				}
			}
			if (shopGoods6.Count < 1) {
				myToggle6.interactable = false;
				shopGoods6.IsSelect = 0;
			} else {
				myToggle6.interactable = true;
				if (GameObject.Find ("ButtonList6") != null) {
					GameObject.Find ("ButtonList6").SetActive(false);
				}
			}
			if (shopGoods7.Count < 1) {
				myToggle7.interactable = false;
				shopGoods7.IsSelect = 0;
			} else {
				myToggle7.interactable = true;
				if (GameObject.Find ("ButtonList7") != null) {
					GameObject.Find ("ButtonList7").SetActive(false);
				}
			}
			if (shopGoods8.Count < 1) {
				myToggle8.interactable = false;
				shopGoods8.IsSelect = 0;
			} else {
				myToggle8.interactable = true;
				if (GameObject.Find ("ButtonList8") != null) {
					GameObject.Find ("ButtonList8").SetActive(false);
				}
			}
			if (shopGoods9.Count < 1) {
				myToggle9.interactable = false;
				shopGoods9.IsSelect = 0;
			} else {
				myToggle9.interactable = true;
				if (GameObject.Find ("ButtonList9") != null) {
					GameObject.Find ("ButtonList9").SetActive(false);
				}
			}
			if (shopGoods16.Count < 1) {
				myToggle16.interactable = false;
				shopGoods16.IsSelect = 0;
			} else {
				myToggle16.interactable = true;
				if (GameObject.Find ("ButtonList16") != null) {
					GameObject.Find ("ButtonList16").SetActive(false);
				}
			}
			if (shopGoods17.Count < 1) {
				myToggle17.interactable = false;
				shopGoods17.IsSelect = 0;
			} else {
				myToggle17.interactable = true;
				if (GameObject.Find ("ButtonList17") != null) {
					GameObject.Find ("ButtonList17").SetActive(false);
				}
			}
			if (shopGoods18.Count < 1) {
				myToggle18.interactable = false;
				shopGoods18.IsSelect = 0;
			} else {
				myToggle18.interactable = true;
				if (GameObject.Find ("ButtonList18") != null) {
					GameObject.Find ("ButtonList18").SetActive(false);
				}
			}
			if (shopGoods19.Count < 1) {
				myToggle19.interactable = false;
				shopGoods19.IsSelect = 0;
			} else {
				myToggle19.interactable = true;
				if (GameObject.Find ("ButtonList19") != null) {
					GameObject.Find ("ButtonList19").SetActive(false);
				}
			}
			// Rods 20 and 21 keep their buy buttons when owned, because GanUpInit relabels them as
			// upgrade buttons.
			if (shopGoods20.Count < 1) {
				myToggle20.interactable = false;
				shopGoods20.IsSelect = 0;
			} else {
				myToggle20.interactable = true;
			}
			if (shopGoods21.Count < 1) {
				myToggle21.interactable = false;
				shopGoods21.IsSelect = 0;
			} else {
				myToggle21.interactable = true;
			}
			// Drinks and baits are enabled only with at least one unit in stock, since subGoods
			// spends one per use.
			if (!Global.instance.IsVip5) {
				if (shopGoods10.Count < 1) {
					myToggle10.interactable = false;
				} else {
					myToggle10.interactable = true;
					
				}
			}
			
			if (shopGoods11.Count < 1) {
				myToggle11.interactable = false;
			} else {
				myToggle11.interactable = true;
				
			}
			if (shopGoods12.Count < 1) {
				myToggle12.interactable = false;
			} else {
				myToggle12.interactable = true;
				
			}
			if (shopGoods13.Count < 1) {
				myToggle13.interactable = false;
			} else {
				myToggle13.interactable = true;
				
			}
			if (shopGoods14.Count < 1) {
				myToggle14.interactable = false;
			} else {
				myToggle14.interactable = true;
				
			}
			if (shopGoods15.Count < 1) {
				myToggle15.interactable = false;
			} else {
				myToggle15.interactable = true;
				
			}
			// Toggles are only switched on here, never off. A toggle that is already on stays on
			// even if its flag is now 0, and switching one on needs both the flag and stock.
			if (shopGoods1.IsSelect == 1 && shopGoods1.Count>0) {
				myToggle1.isOn = true;
				
			}
			if (shopGoods2.IsSelect == 1&&shopGoods2.Count>0) {
				myToggle2.isOn = true;
				
			}
			if (shopGoods3.IsSelect == 1&& shopGoods3.Count>0) {
				myToggle3.isOn = true;
				
			}
			if (shopGoods4.IsSelect == 1&& shopGoods4.Count>0) {
				myToggle4.isOn = true;
				
			}
			if (shopGoods5.IsSelect == 1&& shopGoods5.Count>0) {
				myToggle5.isOn = true;
				
			}
			if (shopGoods6.IsSelect ==1 && shopGoods6.Count>0) {
				myToggle6.isOn = true;
				
			}
			if (shopGoods7.IsSelect ==1 && shopGoods7.Count>0) {
				myToggle7.isOn = true;
				
			}
			if (shopGoods8.IsSelect ==1 && shopGoods8.Count>0) {
				myToggle8.isOn = true;
				
			}
			if (shopGoods9.IsSelect ==1 && shopGoods9.Count>0) {
				myToggle9.isOn = true;
				
			}
			//加载时
			if (Global.instance.IsVip5) {
				if (shopGoods10.IsSelect == 1) {
					myToggle10.isOn = true;
					
				}
			}else{
				if (shopGoods10.IsSelect == 1 && shopGoods10.Count>0) {
					myToggle10.isOn = true;
					
				}
			}
			
			if (shopGoods11.IsSelect == 1 && shopGoods11.Count>0) {
				myToggle11.isOn = true;				
			}
			if (shopGoods12.IsSelect == 1 && shopGoods12.Count>0) {
				myToggle12.isOn = true;				
			}
			if (shopGoods13.IsSelect == 1 && shopGoods13.Count>0) {
				myToggle13.isOn = true;				
			}
			if (shopGoods14.IsSelect == 1 && shopGoods14.Count>0) {
				myToggle14.isOn = true;				
			}
			if (shopGoods15.IsSelect == 1 && shopGoods15.Count>0) {
				myToggle15.isOn = true;				
			}
			if (shopGoods16.IsSelect ==1 && shopGoods16.Count>0) {
				myToggle16.isOn = true;				
			}
			if (shopGoods17.IsSelect ==1 && shopGoods17.Count>0) {
				myToggle17.isOn = true;				
			}
			if (shopGoods18.IsSelect ==1 && shopGoods18.Count>0) {
				myToggle18.isOn = true;				
			}
			if (shopGoods19.IsSelect ==1 && shopGoods19.Count>0) {
				myToggle19.isOn = true;				
			}
			if (shopGoods20.IsSelect ==1 && shopGoods20.Count>0) {
				myToggle20.isOn = true;				
			}
			if (shopGoods21.IsSelect ==1 && shopGoods21.Count>0) {
				myToggle21.isOn = true;				
			}
			// GanUpInit can return early when ButtonList20 or ButtonList21 is absent, but initOver
			// is still set afterwards.
			GanUpInit();
			initOver = true;//没有显示，仅仅是存储，主要是为了确定处理完了
		}
		
	}
	
	//保存：存储count,issel,goin选择了才加新bufa
	public void shopSaveAll(){
		// Writes Count, IsSelect, Money and MoneyBuyCount of all 21 goods to PlayerPrefs. Count
		// and IsSelect use keys with an underscore, Money and MoneyBuyCount keys with a dot.
		// shopLoadAll reads the same strings, so renaming a key on one side orphans the stored
		// value. PlayerPrefs.Save is not called here, so writing to disk is left to Unity or to a
		// later Save such as the one in Yuer3Save.
		Debug.Log ("进入yushibuff存储子程序:shopGoods3.Count@" + shopGoods3.Count);
		Debug.Log ("进入yushibuff存储子程序2" + shopbuff.coke_exp);
		//count IsSelect are now
		PlayerPrefs.SetInt ("shopGoods1_Count", shopGoods1.Count);
		PlayerPrefs.SetInt ("shopGoods1_IsSelect", shopGoods1.IsSelect);
		PlayerPrefs.SetInt("shopGoods1.Money",shopGoods1.Money);
		PlayerPrefs.SetInt("shopGoods1.MoneyBuyCount",shopGoods1.MoneyBuyCount);
		PlayerPrefs.SetInt ("shopGoods2_Count", shopGoods2.Count);
		PlayerPrefs.SetInt ("shopGoods2_IsSelect", shopGoods2.IsSelect);
		PlayerPrefs.SetInt("shopGoods2.Money",shopGoods2.Money);
		PlayerPrefs.SetInt("shopGoods2.MoneyBuyCount",shopGoods2.MoneyBuyCount);
		
		PlayerPrefs.SetInt ("shopGoods3_Count", shopGoods3.Count); 
		PlayerPrefs.SetInt ("shopGoods3_IsSelect", shopGoods3.IsSelect);
		PlayerPrefs.SetInt("shopGoods3.Money",shopGoods3.Money);
		PlayerPrefs.SetInt("shopGoods3.MoneyBuyCount",shopGoods3.MoneyBuyCount);
		
		PlayerPrefs.SetInt ("shopGoods4_Count", shopGoods4.Count);
		PlayerPrefs.SetInt ("shopGoods4_IsSelect", shopGoods4.IsSelect);
		PlayerPrefs.SetInt("shopGoods4.Money",shopGoods4.Money);
		PlayerPrefs.SetInt("shopGoods4.MoneyBuyCount",shopGoods4.MoneyBuyCount);
		
		PlayerPrefs.SetInt ("shopGoods5_Count", shopGoods5.Count);
		PlayerPrefs.SetInt ("shopGoods5_IsSelect", shopGoods5.IsSelect);
		PlayerPrefs.SetInt("shopGoods5.Money",shopGoods5.Money);
		PlayerPrefs.SetInt("shopGoods5.MoneyBuyCount",shopGoods5.MoneyBuyCount);
		
		PlayerPrefs.SetInt ("shopGoods6_Count", shopGoods6.Count);
		PlayerPrefs.SetInt ("shopGoods6_IsSelect", shopGoods6.IsSelect);
		PlayerPrefs.SetInt("shopGoods6.Money",shopGoods6.Money);
		PlayerPrefs.SetInt("shopGoods6.MoneyBuyCount",shopGoods6.MoneyBuyCount);
		
		PlayerPrefs.SetInt ("shopGoods7_Count", shopGoods7.Count);
		PlayerPrefs.SetInt ("shopGoods7_IsSelect", shopGoods7.IsSelect);
		PlayerPrefs.SetInt("shopGoods7.Money",shopGoods7.Money);
		PlayerPrefs.SetInt("shopGoods7.MoneyBuyCount",shopGoods7.MoneyBuyCount);
		
		PlayerPrefs.SetInt ("shopGoods8_Count", shopGoods8.Count);
		PlayerPrefs.SetInt ("shopGoods8_IsSelect", shopGoods8.IsSelect);
		PlayerPrefs.SetInt("shopGoods8.Money",shopGoods8.Money);
		PlayerPrefs.SetInt("shopGoods8.MoneyBuyCount",shopGoods8.MoneyBuyCount);
		
		PlayerPrefs.SetInt ("shopGoods9_Count", shopGoods9.Count);
		PlayerPrefs.SetInt ("shopGoods9_IsSelect", shopGoods9.IsSelect);
		PlayerPrefs.SetInt("shopGoods9.Money",shopGoods9.Money);
		PlayerPrefs.SetInt("shopGoods9.MoneyBuyCount",shopGoods9.MoneyBuyCount);
		
		PlayerPrefs.SetInt ("shopGoods10_Count", shopGoods10.Count);
		PlayerPrefs.SetInt ("shopGoods10_IsSelect", shopGoods10.IsSelect);
		PlayerPrefs.SetInt("shopGoods10.Money",shopGoods10.Money);
		PlayerPrefs.SetInt("shopGoods10.MoneyBuyCount",shopGoods10.MoneyBuyCount);
		
		PlayerPrefs.SetInt ("shopGoods11_Count", shopGoods11.Count);
		PlayerPrefs.SetInt ("shopGoods11_IsSelect", shopGoods11.IsSelect);
		PlayerPrefs.SetInt("shopGoods11.Money",shopGoods11.Money);
		PlayerPrefs.SetInt("shopGoods11.MoneyBuyCount",shopGoods11.MoneyBuyCount);
		
		PlayerPrefs.SetInt ("shopGoods12_Count", shopGoods12.Count);
		PlayerPrefs.SetInt ("shopGoods12_IsSelect", shopGoods12.IsSelect);
		PlayerPrefs.SetInt("shopGoods12.Money",shopGoods12.Money);
		PlayerPrefs.SetInt("shopGoods12.MoneyBuyCount",shopGoods12.MoneyBuyCount);
		
		PlayerPrefs.SetInt ("shopGoods13_Count", shopGoods13.Count);
		PlayerPrefs.SetInt ("shopGoods13_IsSelect", shopGoods13.IsSelect);
		PlayerPrefs.SetInt("shopGoods13.Money",shopGoods13.Money);
		PlayerPrefs.SetInt("shopGoods13.MoneyBuyCount",shopGoods13.MoneyBuyCount);
		
		PlayerPrefs.SetInt ("shopGoods14_Count", shopGoods14.Count);
		PlayerPrefs.SetInt ("shopGoods14_IsSelect", shopGoods14.IsSelect);
		PlayerPrefs.SetInt("shopGoods14.Money",shopGoods14.Money);
		PlayerPrefs.SetInt("shopGoods14.MoneyBuyCount",shopGoods14.MoneyBuyCount);
		
		PlayerPrefs.SetInt ("shopGoods15_Count", shopGoods15.Count);
		PlayerPrefs.SetInt ("shopGoods15_IsSelect", shopGoods15.IsSelect);
		PlayerPrefs.SetInt("shopGoods15.Money",shopGoods15.Money);
		PlayerPrefs.SetInt("shopGoods15.MoneyBuyCount",shopGoods15.MoneyBuyCount);
		PlayerPrefs.SetInt ("shopGoods16_Count", shopGoods16.Count);
		PlayerPrefs.SetInt ("shopGoods16_IsSelect", shopGoods16.IsSelect);
		PlayerPrefs.SetInt("shopGoods16.Money",shopGoods16.Money);
		PlayerPrefs.SetInt("shopGoods16.MoneyBuyCount",shopGoods16.MoneyBuyCount);
		
		PlayerPrefs.SetInt ("shopGoods17_Count", shopGoods17.Count);
		PlayerPrefs.SetInt ("shopGoods17_IsSelect", shopGoods17.IsSelect);
		PlayerPrefs.SetInt("shopGoods17.Money",shopGoods17.Money);
		PlayerPrefs.SetInt("shopGoods17.MoneyBuyCount",shopGoods17.MoneyBuyCount);
		
		PlayerPrefs.SetInt ("shopGoods18_Count", shopGoods18.Count);
		PlayerPrefs.SetInt ("shopGoods18_IsSelect", shopGoods18.IsSelect);
		PlayerPrefs.SetInt("shopGoods18.Money",shopGoods18.Money);
		PlayerPrefs.SetInt("shopGoods18.MoneyBuyCount",shopGoods18.MoneyBuyCount);
		
		PlayerPrefs.SetInt ("shopGoods19_Count", shopGoods19.Count);
		PlayerPrefs.SetInt ("shopGoods19_IsSelect", shopGoods19.IsSelect);
		PlayerPrefs.SetInt("shopGoods19.Money",shopGoods19.Money);
		PlayerPrefs.SetInt("shopGoods19.MoneyBuyCount",shopGoods19.MoneyBuyCount);
		
		PlayerPrefs.SetInt ("shopGoods20_Count", shopGoods20.Count);
		PlayerPrefs.SetInt ("shopGoods20_IsSelect", shopGoods20.IsSelect);
		PlayerPrefs.SetInt("shopGoods20.Money",shopGoods20.Money);
		PlayerPrefs.SetInt("shopGoods20.MoneyBuyCount",shopGoods20.MoneyBuyCount);
		
		PlayerPrefs.SetInt ("shopGoods21_Count", shopGoods21.Count);
		PlayerPrefs.SetInt ("shopGoods21_IsSelect", shopGoods21.IsSelect);
		PlayerPrefs.SetInt("shopGoods21.Money",shopGoods21.Money);
		PlayerPrefs.SetInt("shopGoods21.MoneyBuyCount",shopGoods21.MoneyBuyCount);
		
		Debug.Log("渔市存储完毕，其中shopGoods10_IsSelect@" + shopGoods10.IsSelect);
	}
	
	//注意这个可能会因为渔市增加或减少了饵而因覆盖而导致数值不正确->先有说明，以后修改为加减法，目前不修改
	public void Yuer3Save(){
		// Stores the current bait mix under YuerDaoJu_* keys and writes them to disk with
		// PlayerPrefs.Save. shopLoadAll reads these back into YuerDaoJu, except count, which it
		// takes from shopGoods3.Count rather than YuerDaoJu_count.
		MonoBehaviour.print ("<color=#00FF01FF>Yuer3Save,Yuer3SaveYuer3SaveYuer3SaveYuer3Save</color>");
		Debug.Log("shopGoods3不等于0，可在覆盖存储");
		MonoBehaviour.print("存储前 YuerDaoJu_big"+PlayerPrefs.GetFloat("YuerDaoJu_big",0));
		
		PlayerPrefs.SetFloat("YuerDaoJu_count",YuerDaoJu.count);
		PlayerPrefs.SetFloat("YuerDaoJu_rare",(float)YuerDaoJu.rare);
		PlayerPrefs.SetFloat("YuerDaoJu_huge",(float)YuerDaoJu.huge);
		PlayerPrefs.SetFloat("YuerDaoJu_big",(float)YuerDaoJu.big);
		PlayerPrefs.SetFloat("YuerDaoJu_small",(float)YuerDaoJu.small);
		PlayerPrefs.SetInt("YuerDaoJu_waiting",YuerDaoJu.waiting);
		PlayerPrefs.SetFloat("YuerDaoJu_jiyu",(float)YuerDaoJu.jiyu);
		PlayerPrefs.SetFloat("YuerDaoJu_liyu",(float)YuerDaoJu.liyu);
		PlayerPrefs.SetFloat("YuerDaoJu_caoyu",(float)YuerDaoJu.caoyu);
		PlayerPrefs.SetFloat("YuerDaoJu_lianyu",(float)YuerDaoJu.lianyu);
		PlayerPrefs.SetFloat("YuerDaoJu_luoshiqing",(float)YuerDaoJu.luoshiqing);
		PlayerPrefs.SetFloat("YuerDaoJu_heiyu",(float)YuerDaoJu.heiyu);
		PlayerPrefs.SetFloat("YuerDaoJu_damahayu",(float)YuerDaoJu.damahayu);
		PlayerPrefs.SetFloat("YuerDaoJu_hualu",(float)YuerDaoJu.hualu);
		PlayerPrefs.SetFloat("YuerDaoJu_yongyu",(float)YuerDaoJu.yongyu);
		PlayerPrefs.SetFloat("YuerDaoJu_haiyu",(float)YuerDaoJu.haiyu);
		
		PlayerPrefs.Save ();
		MonoBehaviour.print("存储后"+PlayerPrefs.GetFloat("YuerDaoJu_big",0));
		
	}
	//加载：需要考虑Ui加载，此处加载，存入相应变量，方便UI加载时读取
	public void shopLoadAll(){
		// Mirror of shopSaveAll plus the bait mix. It reads every good's four values (a missing
		// key yields 0), copies good 3's stock into YuerDaoJu.count and the YuerDaoJu_* weights
		// into YuerDaoJu, and sets the GamesManager rod flags. It also clears
		// GamesManager.Instance.isFishInit and pushes the stored waiting value into blvar, so
		// calling it does more than reload this component.
		GamesManager.Instance.isFishInit = false;
		Debug.Log("进入yushibuff,load子程序：21是否选择"+PlayerPrefs.GetInt ("shopGoods21_IsSelect"));
		shopGoods1.Count = PlayerPrefs.GetInt ("shopGoods1_Count");
		shopGoods1.IsSelect = PlayerPrefs.GetInt ("shopGoods1_IsSelect");
		shopGoods1.Money = PlayerPrefs.GetInt ("shopGoods1.Money");
		shopGoods1.MoneyBuyCount = PlayerPrefs.GetInt ("shopGoods1.MoneyBuyCount");
		
		shopGoods2.Count = PlayerPrefs.GetInt ("shopGoods2_Count");
		shopGoods2.IsSelect = PlayerPrefs.GetInt ("shopGoods2_IsSelect");
		shopGoods2.Money = PlayerPrefs.GetInt ("shopGoods2.Money");
		shopGoods2.MoneyBuyCount = PlayerPrefs.GetInt ("shopGoods2.MoneyBuyCount");
		
		shopGoods3.Count = PlayerPrefs.GetInt ("shopGoods3_Count"); 
		shopGoods3.IsSelect = PlayerPrefs.GetInt ("shopGoods3_IsSelect");
		shopGoods3.Money = PlayerPrefs.GetInt ("shopGoods3.Money");
		shopGoods3.MoneyBuyCount = PlayerPrefs.GetInt ("shopGoods3.MoneyBuyCount");
		
		shopGoods4.Count = PlayerPrefs.GetInt ("shopGoods4_Count");
		shopGoods4.IsSelect = PlayerPrefs.GetInt ("shopGoods4_IsSelect");
		shopGoods4.Money = PlayerPrefs.GetInt ("shopGoods4.Money");
		shopGoods4.MoneyBuyCount = PlayerPrefs.GetInt ("shopGoods4.MoneyBuyCount");
		
		shopGoods5.Count = PlayerPrefs.GetInt ("shopGoods5_Count");
		shopGoods5.IsSelect = PlayerPrefs.GetInt ("shopGoods5_IsSelect");
		shopGoods5.Money = PlayerPrefs.GetInt ("shopGoods5.Money");
		shopGoods5.MoneyBuyCount = PlayerPrefs.GetInt ("shopGoods5.MoneyBuyCount");
		
		shopGoods6.Count = PlayerPrefs.GetInt ("shopGoods6_Count"); 
		shopGoods6.IsSelect = PlayerPrefs.GetInt ("shopGoods6_IsSelect");
		shopGoods6.Money = PlayerPrefs.GetInt ("shopGoods6.Money");
		shopGoods6.MoneyBuyCount = PlayerPrefs.GetInt ("shopGoods6.MoneyBuyCount");
		
		shopGoods7.Count = PlayerPrefs.GetInt ("shopGoods7_Count");
		shopGoods7.IsSelect = PlayerPrefs.GetInt ("shopGoods7_IsSelect");
		shopGoods7.Money = PlayerPrefs.GetInt ("shopGoods7.Money");
		shopGoods7.MoneyBuyCount = PlayerPrefs.GetInt ("shopGoods7.MoneyBuyCount"); 
		
		shopGoods8.Count = PlayerPrefs.GetInt ("shopGoods8_Count"); 
		shopGoods8.IsSelect =PlayerPrefs.GetInt ("shopGoods8_IsSelect");
		shopGoods8.Money = PlayerPrefs.GetInt ("shopGoods8.Money");
		shopGoods8.MoneyBuyCount = PlayerPrefs.GetInt ("shopGoods8.MoneyBuyCount");
		
		shopGoods9.Count = PlayerPrefs.GetInt ("shopGoods9_Count");
		shopGoods9.IsSelect = PlayerPrefs.GetInt ("shopGoods9_IsSelect");
		shopGoods9.Money = PlayerPrefs.GetInt ("shopGoods9.Money");
		shopGoods9.MoneyBuyCount = PlayerPrefs.GetInt ("shopGoods9.MoneyBuyCount"); 
		
		shopGoods10.Count = PlayerPrefs.GetInt ("shopGoods10_Count");
		shopGoods10.IsSelect =PlayerPrefs.GetInt ("shopGoods10_IsSelect");
		shopGoods10.Money = PlayerPrefs.GetInt ("shopGoods10.Money");
		shopGoods10.MoneyBuyCount = PlayerPrefs.GetInt ("shopGoods10.MoneyBuyCount"); 
		
		shopGoods11.Count = PlayerPrefs.GetInt ("shopGoods11_Count");
		shopGoods11.IsSelect = PlayerPrefs.GetInt ("shopGoods11_IsSelect");
		shopGoods11.Money = PlayerPrefs.GetInt ("shopGoods11.Money");
		shopGoods11.MoneyBuyCount = PlayerPrefs.GetInt ("shopGoods11.MoneyBuyCount"); 
		
		shopGoods12.Count = PlayerPrefs.GetInt ("shopGoods12_Count");
		shopGoods12.IsSelect = PlayerPrefs.GetInt ("shopGoods12_IsSelect");
		shopGoods12.Money = PlayerPrefs.GetInt ("shopGoods12.Money");
		shopGoods12.MoneyBuyCount = PlayerPrefs.GetInt ("shopGoods12.MoneyBuyCount");
		
		shopGoods13.Count = PlayerPrefs.GetInt ("shopGoods13_Count");
		shopGoods13.IsSelect = PlayerPrefs.GetInt ("shopGoods13_IsSelect");
		shopGoods13.Money = PlayerPrefs.GetInt ("shopGoods13.Money");
		shopGoods13.MoneyBuyCount = PlayerPrefs.GetInt ("shopGoods13.MoneyBuyCount"); 
		
		shopGoods14.Count = PlayerPrefs.GetInt ("shopGoods14_Count"); 
		shopGoods14.IsSelect = PlayerPrefs.GetInt ("shopGoods14_IsSelect");
		shopGoods14.Money = PlayerPrefs.GetInt ("shopGoods14.Money");
		shopGoods14.MoneyBuyCount = PlayerPrefs.GetInt ("shopGoods14.MoneyBuyCount"); 
		
		shopGoods15.Count = PlayerPrefs.GetInt ("shopGoods15_Count");
		shopGoods15.IsSelect = PlayerPrefs.GetInt ("shopGoods15_IsSelect");
		shopGoods15.Money = PlayerPrefs.GetInt ("shopGoods15.Money");
		shopGoods15.MoneyBuyCount = PlayerPrefs.GetInt ("shopGoods15.MoneyBuyCount"); 
		shopGoods16.Count = PlayerPrefs.GetInt ("shopGoods16_Count");
		shopGoods16.IsSelect = PlayerPrefs.GetInt ("shopGoods16_IsSelect");
		shopGoods16.Money = PlayerPrefs.GetInt ("shopGoods16.Money");
		shopGoods16.MoneyBuyCount = PlayerPrefs.GetInt ("shopGoods16.MoneyBuyCount"); 
		
		shopGoods17.Count = PlayerPrefs.GetInt ("shopGoods17_Count"); 
		shopGoods17.IsSelect = PlayerPrefs.GetInt ("shopGoods17_IsSelect");
		shopGoods17.Money = PlayerPrefs.GetInt ("shopGoods17.Money");
		shopGoods17.MoneyBuyCount = PlayerPrefs.GetInt ("shopGoods17.MoneyBuyCount"); 
		
		shopGoods18.Count = PlayerPrefs.GetInt ("shopGoods18_Count");
		shopGoods18.IsSelect = PlayerPrefs.GetInt ("shopGoods18_IsSelect");
		shopGoods18.Money = PlayerPrefs.GetInt ("shopGoods18.Money");
		shopGoods18.MoneyBuyCount = PlayerPrefs.GetInt ("shopGoods18.MoneyBuyCount"); 
		
		shopGoods19.Count = PlayerPrefs.GetInt ("shopGoods19_Count");
		shopGoods19.IsSelect = PlayerPrefs.GetInt ("shopGoods19_IsSelect");
		shopGoods19.Money = PlayerPrefs.GetInt ("shopGoods19.Money");
		shopGoods19.MoneyBuyCount = PlayerPrefs.GetInt ("shopGoods19.MoneyBuyCount"); 
		
		shopGoods20.Count = PlayerPrefs.GetInt ("shopGoods20_Count"); 
		shopGoods20.IsSelect =PlayerPrefs.GetInt ("shopGoods20_IsSelect");
		shopGoods20.Money = PlayerPrefs.GetInt ("shopGoods20.Money");
		shopGoods20.MoneyBuyCount = PlayerPrefs.GetInt ("shopGoods20.MoneyBuyCount");
		
		shopGoods21.Count = PlayerPrefs.GetInt ("shopGoods21_Count"); 
		shopGoods21.IsSelect =PlayerPrefs.GetInt ("shopGoods21_IsSelect");
		shopGoods21.Money = PlayerPrefs.GetInt ("shopGoods21.Money");
		shopGoods21.MoneyBuyCount = PlayerPrefs.GetInt ("shopGoods21.MoneyBuyCount");
		Debug.Log("渔市load前，shopGoods3.IsSelect@"+shopGoods3.IsSelect);
		Debug.Log("渔市load前， PlayerPrefs.GetInt@"+PlayerPrefs.GetInt ("shopGoods3_IsSelect"));
		Debug.Log("YuerDaoJu_big@"+PlayerPrefs.GetFloat("YuerDaoJu_big",0));
		Debug.Log("渔市load前，YuerDaoJu.big@"+YuerDaoJu.big);
		// The mix's count follows good 3's stock, not the stored YuerDaoJu_count.
		YuerDaoJu.count = shopGoods3.Count;
		YuerDaoJu.rare = PlayerPrefs.GetFloat("YuerDaoJu_rare",0);
		YuerDaoJu.huge = PlayerPrefs.GetFloat("YuerDaoJu_huge",0);
		YuerDaoJu.big = PlayerPrefs.GetFloat("YuerDaoJu_big",0);
		YuerDaoJu.small = PlayerPrefs.GetFloat("YuerDaoJu_small",0);
		// Negative weights are clamped only for small, waiting and jiyu. The recommended bait
		// stores small as −0.5, which loads back as 0.
		if(YuerDaoJu.small<0){
			YuerDaoJu.small=0;
		}
		YuerDaoJu.waiting = PlayerPrefs.GetInt("YuerDaoJu_waiting",0);
		if (YuerDaoJu.waiting < 0) {
			YuerDaoJu.waiting = 0;
		}
		// blvar must already be set; Start assigns it before its first call here.
		blvar.waiting=YuerDaoJu.waiting;
		//YuerDaoJu_jiyu
		YuerDaoJu.jiyu = PlayerPrefs.GetFloat("YuerDaoJu_jiyu",0);
		if(YuerDaoJu.jiyu<0){
			YuerDaoJu.jiyu=0;
		}
		YuerDaoJu.liyu = PlayerPrefs.GetFloat("YuerDaoJu_liyu",0);
		YuerDaoJu.caoyu = PlayerPrefs.GetFloat("YuerDaoJu_caoyu",0);
		YuerDaoJu.lianyu = PlayerPrefs.GetFloat("YuerDaoJu_lianyu",0);
		YuerDaoJu.luoshiqing = PlayerPrefs.GetFloat("YuerDaoJu_luoshiqing",0);
		YuerDaoJu.heiyu = PlayerPrefs.GetFloat("YuerDaoJu_heiyu",0);
		YuerDaoJu.damahayu = PlayerPrefs.GetFloat("YuerDaoJu_damahayu",0);
		YuerDaoJu.hualu = PlayerPrefs.GetFloat("YuerDaoJu_hualu",0);
		YuerDaoJu.yongyu = PlayerPrefs.GetFloat("YuerDaoJu_yongyu",0);
		YuerDaoJu.haiyu = PlayerPrefs.GetFloat("YuerDaoJu_haiyu",0);
		Debug.Log("渔市load后，YuerDaoJu.big@"+YuerDaoJu.big);
		//yuerbuff->只是为了显示，真正起作用的地方是bubble的init
		if(shopGoods3.IsSelect==1)
		{shopbuff.YuerBuff=0.1f;}
		if(shopGoods3.IsSelect==0)
		{shopbuff.YuerBuff=0.0f;}
		
		if(shopGoods3.IsSelect==1)
		{shopbuff.YuerBuff=0.1f;}
		if(shopGoods3.IsSelect==0)
		{shopbuff.YuerBuff=0.0f;}
		
		if(shopGoods3.IsSelect==1)
		{shopbuff.YuerBuff=0.1f;}
		if(shopGoods3.IsSelect==0)
		{shopbuff.YuerBuff=0.0f;}
		
		// The same three GamesManager flags as at the end of ToggleSelect, here taken from the
		// keys just loaded. isGan2021 is true when either rod 20 or rod 21 is flagged.
		if (PlayerPrefs.GetInt ("shopGoods20_IsSelect") == 1) {
			GamesManager.Instance.isGan20=true;
		}else{
			GamesManager.Instance.isGan20=false;
		}
		if (PlayerPrefs.GetInt ("shopGoods21_IsSelect") == 1) {
			GamesManager.Instance.isGan21=true;
		}else{
			GamesManager.Instance.isGan21=false;
		}
		if (PlayerPrefs.GetInt ("shopGoods21_IsSelect") == 1 ||PlayerPrefs.GetInt ("shopGoods20_IsSelect") == 1 ) {
			GamesManager.Instance.isGan2021=true;
		}
		else
		{
			GamesManager.Instance.isGan2021=false;
		}
		
	}
	//add BuffBags增加了渔饵，需要节约代码
	void BuffFuZhi(){
		// Applies the bait, rod and drink buffs in that order, straight from the saved IsSelect
		// keys, without touching the shopGoods structs.
		BuffFuZhi_YuerBuff();
		BuffFuZhi_GanBuff();
		BuffFuZhi_coke();
	}
	/// <summary>
	/// Unlike BuffFuZhiForbl, each match returns, so the lowest-numbered flagged bait wins. Nothing
	/// changes when no bait is flagged.
	/// </summary>
	void BuffFuZhi_YuerBuff(){
		//yuerbuff
		if(PlayerPrefs.GetInt("shopGoods1_IsSelect")==1){shopbuff.YuerBuff=0.0f; return; }
		if(PlayerPrefs.GetInt("shopGoods2_IsSelect")==1){ shopbuff.YuerBuff=0.05f; return; }
		if(PlayerPrefs.GetInt("shopGoods3_IsSelect")==1){ shopbuff.YuerBuff=1.0f; return; }
	}
	/// <summary>
	/// Same first-match rule for rods, in the order 4 to 9 then 16 to 21. The upgrade levels of
	/// goods 20 and 21 are not added here.
	/// </summary>
	void BuffFuZhi_GanBuff(){
		//ganbuff
		if(PlayerPrefs.GetInt("shopGoods4_IsSelect")==1){ shopbuff.GanBuff=0.11f; return; }
		if(PlayerPrefs.GetInt("shopGoods5_IsSelect")==1){ shopbuff.GanBuff=0.15f; return; }
		if(PlayerPrefs.GetInt("shopGoods6_IsSelect")==1){ shopbuff.GanBuff=0.2f; return; }
		if(PlayerPrefs.GetInt("shopGoods7_IsSelect")==1){ shopbuff.GanBuff=0.25f; return; }
		if(PlayerPrefs.GetInt("shopGoods8_IsSelect")==1){ shopbuff.GanBuff=0.3f; return; }
		if(PlayerPrefs.GetInt("shopGoods9_IsSelect")==1){ shopbuff.GanBuff=0.35f; return; }
		
		if(PlayerPrefs.GetInt("shopGoods16_IsSelect")==1){ shopbuff.GanBuff=0.4f; return; }
		if(PlayerPrefs.GetInt("shopGoods17_IsSelect")==1){ shopbuff.GanBuff=0.43f; return; }
		if(PlayerPrefs.GetInt("shopGoods18_IsSelect")==1){ shopbuff.GanBuff=0.46f; return; }
		if(PlayerPrefs.GetInt("shopGoods19_IsSelect")==1){ shopbuff.GanBuff=0.49f; return; }
		if(PlayerPrefs.GetInt("shopGoods20_IsSelect")==1){ shopbuff.GanBuff=0.52f; return; }
		if(PlayerPrefs.GetInt("shopGoods21_IsSelect")==1){ shopbuff.GanBuff=0.55f; return; }
	}
	/// <summary>
	/// Each drink value is written either way: the bonus when flagged and 0 otherwise. Good 10's
	/// value is 0 in both cases.
	/// </summary>
	void BuffFuZhi_coke(){
		//coke汽水
		if(PlayerPrefs.GetInt("shopGoods10_IsSelect")==1){ shopbuff.coke_exp=0f; }else{shopbuff.coke_exp=0f;}
		if(PlayerPrefs.GetInt("shopGoods11_IsSelect")==1){ shopbuff.coke_gold=1.5f; }else{shopbuff.coke_gold=0f;}
		if(PlayerPrefs.GetInt("shopGoods12_IsSelect")==1){ shopbuff.coke_xiyou=0.01f; }else{shopbuff.coke_xiyou=0f;}
		if(PlayerPrefs.GetInt("shopGoods13_IsSelect")==1){ shopbuff.coke_baoji=2f; }else{shopbuff.coke_baoji=0f;}
		if(PlayerPrefs.GetInt("shopGoods14_IsSelect")==1){ shopbuff.coke_dayuodds=0.05f; }else{shopbuff.coke_dayuodds=0f;}
		if(PlayerPrefs.GetInt("shopGoods15_IsSelect")==1){ shopbuff.coke_lvspeed=1.2f; }else{shopbuff.coke_lvspeed=0f;}
	}
	//monitor
	public bool subGoods(){
		// Spends one unit of each selected good for one use. It reloads from PlayerPrefs first, so
		// it works on stored rather than in-memory counts. An empty selected bait (goods 1 to 3)
		// shows a message, saves and redraws, and returns false. An empty auto-fisher or drink
		// only clears its selection, and the method still returns true. Every return path saves
		// the decrements made so far.
		shopLoadAll ();
		Debug.Log("进入subgoods，当前1的count为@"+shopGoods1.Count+"shopGoods1.IsSelect@"+shopGoods1.IsSelect);
		if (shopGoods1.IsSelect == 1) {
			if (shopGoods1.Count > 0) {
				shopGoods1.Count--;
			} else {
				open_ok_dhk_shop("普通鱼饵不足，请更换饵料。");
				subGoodsReturn();
				return false;
			}
		}
		if (shopGoods2.IsSelect == 1) {
			if (shopGoods2.Count > 0) {
				shopGoods2.Count--;		
			} else {
				open_ok_dhk_shop("中级鱼饵不足，请更换饵料。");
				subGoodsReturn();
				return false;
			}
		}
		if (shopGoods3.IsSelect == 1) {
			if (shopGoods3.Count > 0) {
				shopGoods3.Count--;
			} else {
				open_ok_dhk_shop("商品饵不足，请更换饵料。");
				subGoodsReturn();
				return false;
			}
		}
		// Good 10 is consumed only when Global.instance.IsVip5 is false and
		// GamesManager.Instance.NowLevel is above 2. isDengcount0 records in GamesManager whether
		// its stock has run out.
		if (shopGoods10.IsSelect == 1&&Global.instance.IsVip5!=true && GamesManager.Instance.NowLevel > 2) {
			if (shopGoods10.Count > 0) {
				shopGoods10.Count--;
				GamesManager.Instance.isDengcount0=false;
			} else {
				blvar.open_xxk_piao2("自动钓鱼器用完了");
				shopGoods10.IsSelect =0;
				PlayerPrefs.SetInt("shopGoods10_IsSelect",0);
				GamesManager.Instance.isDengcount0=true;
			}
		}
		// For drinks, an empty stock switches the effect off in both the struct and PlayerPrefs,
		// then saves and redraws. Processing still continues with the next good.
		if (shopGoods11.IsSelect == 1) {
			if (shopGoods11.Count > 0) {
				shopGoods11.Count--;
			} else {
				blvar.open_xxk_piao2("金币汽水用完啦！");
				shopGoods11.IsSelect =0;
				PlayerPrefs.SetInt("shopGoods11_IsSelect",0);
				subGoodsReturn();
			}
		}
		if (shopGoods12.IsSelect == 1) {
			if (shopGoods12.Count > 0) {
				shopGoods12.Count--;
			} else {
				blvar.open_xxk_piao2("稀有度汽水用完了！。");
				shopGoods12.IsSelect =0;
				PlayerPrefs.SetInt("shopGoods12_IsSelect",0);
				subGoodsReturn();
			}
		}
		if (shopGoods13.IsSelect == 1) {
			if (shopGoods13.Count > 0) {
				shopGoods13.Count--;
			} else {
				blvar.open_xxk_piao2("爆击汽水用完了！");
				shopGoods13.IsSelect =0;
				PlayerPrefs.SetInt("shopGoods13_IsSelect",0);
				subGoodsReturn();
			}
		}
		if (shopGoods14.IsSelect == 1) {
			if (shopGoods14.Count > 0) {
				shopGoods14.Count--;
			} else {
				blvar.open_xxk_piao2("大鱼汽水用完了！");
				shopGoods14.IsSelect =0;
				PlayerPrefs.SetInt("shopGoods14_IsSelect",0);
				subGoodsReturn();
			}
		}
		if (shopGoods15.IsSelect == 1) {
			if (shopGoods15.Count > 0) {
				shopGoods15.Count--;
			} else {
				blvar.open_xxk_piao2("力量汽水用完了！");
				shopGoods15.IsSelect =0;
				PlayerPrefs.SetInt("shopGoods15_IsSelect",0);
				subGoodsReturn();
			}
		}
		//需要save
		shopSaveAll ();
		// Reached after all goods are processed. The decremented counts are saved and read back
		// before shopInit redraws the stock labels.
		shopLoadAll ();
		shopInit ();
		return true;
	}
	/// <summary>
	/// The save, reload and redraw cycle as one call, used when subGoods leaves early.
	/// </summary>
	public void subGoodsReturn(){
		shopSaveAll ();
		shopLoadAll ();
		shopInit ();
	}
	/// <summary>
	/// Sets, rather than adds to, the stock of good 1 to 50 and good 10 to 20, then saves and
	/// redraws. Any existing stock of those two goods is replaced.
	/// </summary>
	public void onerun_addfood1(){
		shopGoods1.Count = 50;
		shopGoods10.Count = 20;
		//需要save
		shopSaveAll ();
		shopLoadAll ();
		shopInit ();
	}
	
	// 饵盘
	public void Yuer4ButtonClick(){
		// Opens the bait mixer, which is only used with an empty dish: when good 3 still has
		// stock, the clear-confirmation box appears instead. Otherwise the mix is reset, and both
		// panels are activated before YuerInfoBoxInit, because it finds its labels with
		// GameObject.Find. ReadDaoJuInfo then builds the ingredient lists.
		if (GameObject.Find("bmob_con").GetComponent<bmob_con>().isNetAndLoginGood()!=true) {return;}
		GameObject winObj = GameObject.Find ("shop_pos").transform.Find("Canvas_shop(Clone)").gameObject;
		GameObject YuerBoxObj=winObj.transform.Find("box_yuer").gameObject;
		GameObject YuerInfoBoxObj=winObj.transform.Find("YuerInfoBox").gameObject;
		
		//小鱼饵只有一次机会
		Debug.Log("shopGoods3.Count@"+shopGoods3.Count);
		if (shopGoods3.Count > 0) {
			GameObject.Find("Canvas_shop(Clone)").transform.Find("Yuer3ClickinfoBox").gameObject.SetActive(true);
		} else {
			//初始化赋值
			YuerDaoJu=new DaoJuInfo();
			YuerBoxObj.SetActive (true);
			YuerInfoBoxObj.SetActive(true);
			YuerInfoBoxInit();
			ReadDaoJuInfo();
		}
	}
	/// <summary>
	/// Closes the mixer. YuerInfoBoxInit runs first, while the panels are still active for its
	/// GameObject.Find lookups. Then every ingredient row is destroyed and the four category
	/// counters are reset. YuerDaoJu is left as is; the next Yuer4ButtonClick replaces it.
	/// </summary>
	public void Yuer4CloseButtonClick(){
		//清空商品列表(子节点)
		//刷新界面元素恢复原样
		YuerInfoBoxInit();
		GameObject winObj = GameObject.Find ("shop_pos").transform.Find("Canvas_shop(Clone)").gameObject;
		GameObject YuerBoxObj=winObj.transform.Find("box_yuer").gameObject;
		GameObject YuerInfoBoxObj=winObj.transform.Find("YuerInfoBox").gameObject;
		// Destroy takes effect at the end of the frame, so childCount stays the same during the
		// loop and index i reaches every child.
		for(int i=0;i<GameObject.Find("shangpinger").transform.childCount;i++){
			GameObject childobject=GameObject.Find("shangpinger").transform.GetChild(i).gameObject;
			GameObject.Destroy(childobject);//用destory会有延迟，延迟会导致childobject为空
		}
		for(int i=0;i<GameObject.Find("zhiwudanbai").transform.childCount;i++){
			GameObject childobject=GameObject.Find("zhiwudanbai").transform.GetChild(i).gameObject;
			GameObject.Destroy(childobject);//用destory会有延迟，延迟会导致childobject为空
		}
		for(int i=0;i<GameObject.Find("dongwudanbai").transform.childCount;i++){
			GameObject childobject=GameObject.Find("dongwudanbai").transform.GetChild(i).gameObject;
			GameObject.Destroy(childobject);//用destory会有延迟，延迟会导致childobject为空
		}
		for(int i=0;i<GameObject.Find("tianjiaji").transform.childCount;i++){
			GameObject childobject=GameObject.Find("tianjiaji").transform.GetChild(i).gameObject;
			GameObject.Destroy(childobject);//用destory会有延迟，延迟会导致childobject为空
		}
		
		YuerBoxObj.SetActive (false);
		YuerInfoBoxObj.SetActive(false);
		
		// These counters must be reset here; otherwise the caps in YuerAddButtonClick would keep
		// counting ingredients from the closed session.
		shangpingerNum=0;
		zhiwudanbaiNum=0;
		dongwudanbaiNum=0;
		tianjiajiNum=0;
	}
	public void YuerListInit(){
	}
	
	//读取道具信息，并创建信息 
	private void ReadDaoJuInfo(){
		// Parses the DaoJuInfo text asset into ItemTable, one item per line with fields separated
		// by '|'. It instantiates a YuerListPrefab row for each item whose ID falls in one of the
		// four ingredient ranges. Each call adds new rows, so the previous ones have to be
		// destroyed by the close handler first. It also clears GamesManager.Instance.YuerSuoDing,
		// which BuyBoxButtonClick sets.
		GamesManager.Instance.YuerSuoDing = false;
		// Every line must have at least 26 fields with numeric text wherever a value is parsed.
		// Otherwise Parse or the array index throws, and the remaining rows are not built.
		string[] iteminfo=this.DaoJuInfo.ToString().Split( '\n');//可以实现\n换行
		GameObject winObj1 = GameObject.Find ("shop_pos").transform.Find("Canvas_shop(Clone)").gameObject;
		GameObject ListObj1=winObj1.transform.Find("box_yuer/list_yuer/shangpinger").gameObject;
		GameObject ListObj2=winObj1.transform.Find("box_yuer/list_yuer/zhiwudanbai").gameObject;
		GameObject ListObj3=winObj1.transform.Find("box_yuer/list_yuer/dongwudanbai").gameObject;
		GameObject ListObj4=winObj1.transform.Find("box_yuer/list_yuer/tianjiaji").gameObject;
		
		foreach(string itemstr in iteminfo){
			string[] info2=itemstr.Split('|');
			// ID (column 0) picks the list a row goes into, while limit (column 25) is both the
			// ItemTable index and the row's name. YuerAddButtonClick and YuerSubButtonClick index
			// ItemTable directly with their argument, so they need the limit value.
			int ID=int.Parse(info2[0]);
			Debug.Log("ID"+ID);
			int limit =int.Parse( info2[25]);
			Debug.Log("limit"+limit);
			ItemTable[limit]=new DaoJuInfo();
			ItemTable[limit].name=info2[1];
			ItemTable[limit].count=int.Parse(info2[2]);
			ItemTable[limit].diamondprice=int.Parse(info2[3]);
			ItemTable[limit].icon=info2[4];
			ItemTable[limit].goldprice=int.Parse(info2[5]);
			ItemTable[limit].type=info2[6];
			ItemTable[limit].info=info2[7];
			ItemTable[limit].effect=info2[8];
			ItemTable[limit].rare=float.Parse(info2[9]);
			ItemTable[limit].huge=float.Parse(info2[10]);
			ItemTable[limit].big=float.Parse(info2[11]);
			// Column 12 is skipped, and id is not assigned here, so ItemTable[limit].id keeps its
			// default.
			ItemTable[limit].small=float.Parse(info2[13]);
			ItemTable[limit].waiting=int.Parse(info2[14]);
			ItemTable[limit].jiyu=float.Parse(info2[15]);
			ItemTable[limit].liyu=float.Parse(info2[16]);
			ItemTable[limit].caoyu=float.Parse(info2[17]);
			ItemTable[limit].lianyu=float.Parse(info2[18]);
			ItemTable[limit].luoshiqing=float.Parse(info2[19]);
			ItemTable[limit].heiyu=float.Parse(info2[20]);
			ItemTable[limit].damahayu=float.Parse(info2[21]);
			ItemTable[limit].hualu=float.Parse(info2[22]);
			ItemTable[limit].yongyu=float.Parse(info2[23]);
			ItemTable[limit].haiyu=float.Parse(info2[24]);
			ItemTable[limit].limit=int.Parse(info2[25]);
			
			Debug.Log("DaoJu[limit]上@"+ID);
			Debug.Log("DaoJu[limit].id===================@"+ItemTable[limit].id);
			// ID ranges 1001–1011, 1021–1031, 1037–1043 and 1049–1064 go to the shangpinger,
			// zhiwudanbai, dongwudanbai and tianjiaji lists. Other rows stay in ItemTable but get
			// no UI row. YuerAddButtonClick uses the index ranges 1–11, 21–31, 37–43 and 49–64, so
			// a row's limit must fall in the range of its category for that category's cap to
			// apply.
			if ((ID >= 1001) && (ID <= 1011)||(ID>=1021)&&(ID<=1031)||(ID>=1037)&&(ID<=1043)||(ID>=1049)&&(ID<=1064)) {
				this.YuerList = Instantiate(YuerListPrefab);
				if ((ID >= 1001) && (ID <= 1011)){
					this.YuerList.transform.SetParent(ListObj1.transform);
				}
				if ((ID >= 1021) && (ID <= 1031)){
					this.YuerList.transform.SetParent(ListObj2.transform);
				}
				if ((ID >= 1037) && (ID <= 1043)){
					this.YuerList.transform.SetParent(ListObj3.transform);
				}
				if ((ID >= 1049) && (ID <= 1064)){
					this.YuerList.transform.SetParent(ListObj4.transform);
				}
				// SetParent without a second argument keeps the world transform, which changes the
				// local scale under a scaled parent. localScale is therefore set after parenting.
				this.YuerList.transform.localScale=new Vector3(0.95f,0.95f,0.95f);
				this.YuerList.name = info2[25];
				Text name=this.YuerList.transform.Find("YuerListIconBG/YuerlistTextBox/name").GetComponent<Text>();
				name.text=ItemTable[limit].name;
				Text price=this.YuerList.transform.Find("YuerListIconBG/YuerlistTextBox/price").GetComponent<Text>();
				// A nonzero diamond price is shown; otherwise the gold price is shown. The same
				// test below picks the diamond or gold sprite.
				if(ItemTable[limit].diamondprice!=0){
					price.text=ItemTable[limit].diamondprice.ToString();
				}else{
					price.text=ItemTable[limit].goldprice.ToString();
				}
				Text count=this.YuerList.transform.Find("YuerListIconBG/YuerlistTextBox/count").GetComponent<Text>();
				// The count label is renamed to YuerCount plus limit so the add and subtract
				// handlers can find it by name. Its text is not set until the first click.
				count.name = "YuerCount" + ItemTable[limit].limit;
				
				Text effect=this.YuerList.transform.Find("YuerListIconBG/YuerinfoText/effect").GetComponent<Text>();
				effect.text=ItemTable[limit].effect;
				Image goldImgage=this.YuerList.transform.Find("YuerListIconBG/YuerlistTextBox/goldimage").GetComponent<Image>();
				if(ItemTable[limit].diamondprice!=0){
					goldImgage.sprite=diamondIcon;
				}else{
					goldImgage.sprite=goldIcon;
				}
			}
		}
		
		
		
	}
	//推荐售卖饵
	public void YuerTuiJian(){
		// Adds the ingredient at ItemTable index 6 once. That index is in the first category, so
		// the cap of 2 applies.
		print ("yuertuijian");
		YuerAddButtonClick (6);
	}
	
	//选用饵，数量加一
	public void YuerAddButtonClick(int ID){
		// Adds one unit of the ingredient at ItemTable[ID] when its category is under its cap,
		// summing both prices and all weights into YuerDaoJu. For example, two items with big 0.5
		// and 0.25 give a big weight of 0.75. A rejected add only shows a message. Either way the
		// row's count label and the info box are redrawn, so ItemTable[ID] must exist.
		Debug.Log("从yuerlist传递过来的ID,实为limit="+ID);
		Debug.Log("YuerDaoJu.info"+YuerDaoJu.info);
		if ((ID >= 1) && (ID <= 11)) {
			Debug.Log("进入ID >= 1001 && ID <= 1011");
			if (shangpingerNum < 2) {
				shangpingerNum++;
				// The item's own count only feeds the row label. The category counter is what the
				// cap and BuyBoxButtonClick check.
				ItemTable[ID].count =ItemTable[ID].count +1;
				Debug.Log("当前商品饵数量@"+shangpingerNum);
				YuerDaoJu.diamondprice+=ItemTable[ID].diamondprice;
				YuerDaoJu.goldprice+=ItemTable[ID].goldprice;
				YuerDaoJu.rare+=ItemTable[ID].rare;
				YuerDaoJu.huge+=ItemTable[ID].huge;
				YuerDaoJu.big+=ItemTable[ID].big;
				YuerDaoJu.small+=ItemTable[ID].small;
				YuerDaoJu.waiting+=ItemTable[ID].waiting;
				YuerDaoJu.jiyu+=ItemTable[ID].jiyu;
				YuerDaoJu.liyu+=ItemTable[ID].liyu;
				YuerDaoJu.caoyu+=ItemTable[ID].caoyu;
				YuerDaoJu.lianyu+=ItemTable[ID].lianyu;
				YuerDaoJu.luoshiqing+=ItemTable[ID].luoshiqing;
				YuerDaoJu.heiyu+=ItemTable[ID].heiyu;
				YuerDaoJu.damahayu+=ItemTable[ID].damahayu;
				YuerDaoJu.hualu+=ItemTable[ID].hualu;
				YuerDaoJu.yongyu+=ItemTable[ID].yongyu;
				YuerDaoJu.haiyu+=ItemTable[ID].haiyu;
			} else {
				Debug.Log("商品饵数量不对>2了" + shangpingerNum);
				blvar.open_xxk_piao2("商品饵太多了");
			}
		}
		if ((ID >= 21) && (ID <= 31)) {
			if (zhiwudanbaiNum < 3) {
				zhiwudanbaiNum++;
				ItemTable[ID].count =ItemTable[ID].count +1;//这个数量只是为了显示，没有意义		
				YuerDaoJu.diamondprice+=ItemTable[ID].diamondprice;
				YuerDaoJu.goldprice+=ItemTable[ID].goldprice;
				YuerDaoJu.rare+=ItemTable[ID].rare;
				YuerDaoJu.huge+=ItemTable[ID].huge;
				YuerDaoJu.big+=ItemTable[ID].big;
				YuerDaoJu.small+=ItemTable[ID].small;
				YuerDaoJu.waiting+=ItemTable[ID].waiting;
				YuerDaoJu.jiyu+=ItemTable[ID].jiyu;
				YuerDaoJu.liyu+=ItemTable[ID].liyu;
				YuerDaoJu.caoyu+=ItemTable[ID].caoyu;
				YuerDaoJu.lianyu+=ItemTable[ID].lianyu;
				YuerDaoJu.luoshiqing+=ItemTable[ID].luoshiqing;
				YuerDaoJu.heiyu+=ItemTable[ID].heiyu;
				YuerDaoJu.damahayu+=ItemTable[ID].damahayu;
				YuerDaoJu.hualu+=ItemTable[ID].hualu;
				YuerDaoJu.yongyu+=ItemTable[ID].yongyu;
				YuerDaoJu.haiyu+=ItemTable[ID].haiyu;
			} else {
				Debug.Log("植物蛋白数量不对>2了" + shangpingerNum);
				blvar.open_xxk_piao2("植物蛋白太多了");
			}
		}
		if ((ID >= 37) && (ID <= 43)) {
			if (dongwudanbaiNum < 3) {
				dongwudanbaiNum++;
				ItemTable[ID].count =ItemTable[ID].count +1;//这个数量只是为了显示，没有意义		
				YuerDaoJu.diamondprice+=ItemTable[ID].diamondprice;
				YuerDaoJu.goldprice+=ItemTable[ID].goldprice;
				YuerDaoJu.rare+=ItemTable[ID].rare;
				YuerDaoJu.huge+=ItemTable[ID].huge;
				YuerDaoJu.big+=ItemTable[ID].big;
				YuerDaoJu.small+=ItemTable[ID].small;
				YuerDaoJu.waiting+=ItemTable[ID].waiting;
				YuerDaoJu.jiyu+=ItemTable[ID].jiyu;
				YuerDaoJu.liyu+=ItemTable[ID].liyu;
				YuerDaoJu.caoyu+=ItemTable[ID].caoyu;
				YuerDaoJu.lianyu+=ItemTable[ID].lianyu;
				YuerDaoJu.luoshiqing+=ItemTable[ID].luoshiqing;
				YuerDaoJu.heiyu+=ItemTable[ID].heiyu;
				YuerDaoJu.damahayu+=ItemTable[ID].damahayu;
				YuerDaoJu.hualu+=ItemTable[ID].hualu;
				YuerDaoJu.yongyu+=ItemTable[ID].yongyu;
				YuerDaoJu.haiyu+=ItemTable[ID].haiyu;
			} else {
				Debug.Log("动物蛋白数量不对>3了" + shangpingerNum);
				blvar.open_xxk_piao2("动物蛋白太多了");
			}
		}
		if ((ID >= 49) && (ID <= 64)) {
			if (tianjiajiNum < 2) {
				tianjiajiNum++;
				ItemTable[ID].count =ItemTable[ID].count +1;//这个数量只是为了显示，没有意义		
				YuerDaoJu.diamondprice+=ItemTable[ID].diamondprice;
				YuerDaoJu.goldprice+=ItemTable[ID].goldprice;
				YuerDaoJu.rare+=ItemTable[ID].rare;
				YuerDaoJu.huge+=ItemTable[ID].huge;
				YuerDaoJu.big+=ItemTable[ID].big;
				YuerDaoJu.small+=ItemTable[ID].small;
				YuerDaoJu.waiting+=ItemTable[ID].waiting;
				YuerDaoJu.jiyu+=ItemTable[ID].jiyu;
				YuerDaoJu.liyu+=ItemTable[ID].liyu;
				YuerDaoJu.caoyu+=ItemTable[ID].caoyu;
				YuerDaoJu.lianyu+=ItemTable[ID].lianyu;
				YuerDaoJu.luoshiqing+=ItemTable[ID].luoshiqing;
				YuerDaoJu.heiyu+=ItemTable[ID].heiyu;
				YuerDaoJu.damahayu+=ItemTable[ID].damahayu;
				YuerDaoJu.hualu+=ItemTable[ID].hualu;
				YuerDaoJu.yongyu+=ItemTable[ID].yongyu;
				YuerDaoJu.haiyu+=ItemTable[ID].haiyu;
			} else {
				Debug.Log("添加剂数量不对>3了" + shangpingerNum);
				blvar.open_xxk_piao2("添加剂太多了");
			}
		}
		
		GameObject.Find ("YuerCount"+ItemTable[ID].limit).GetComponent<Text> ().text = ItemTable[ID].count.ToString ();
		
		YuerInfoBoxInit ();
	}
	/// <summary>
	/// Reverses one YuerAddButtonClick for ItemTable[ID]. It refuses when that item's count is 0,
	/// so neither the item nor its category counter can drop below what was added. Otherwise it
	/// subtracts the same prices and weights, and redraws the row label and the info box.
	/// </summary>
	public void YuerSubButtonClick(int ID){
		Debug.Log("从yuerlist传递过来的ID,实为limit="+ID);
		Debug.Log("YuerDaoJu.info"+YuerDaoJu.info);
		// YuerDaoJu数量可以为0了
		if ((ID >= 1) && (ID <= 11)) {
			Debug.Log("ID >= 1 && ID <= 11");
			if (ItemTable[ID].count > 0) {
				Debug.Log("当前商品饵数量@"+shangpingerNum+"此ID饵的数量为"+ItemTable[ID].count+"BIG为@"+YuerDaoJu.big);
				shangpingerNum--;
				ItemTable[ID].count =ItemTable[ID].count -1;
				YuerDaoJu.diamondprice-=ItemTable[ID].diamondprice;
				YuerDaoJu.goldprice-=ItemTable[ID].goldprice;
				YuerDaoJu.rare-=ItemTable[ID].rare;
				YuerDaoJu.huge-=ItemTable[ID].huge;
				YuerDaoJu.big-=ItemTable[ID].big;
				YuerDaoJu.small-=ItemTable[ID].small;
				YuerDaoJu.waiting-=ItemTable[ID].waiting;
				YuerDaoJu.jiyu-=ItemTable[ID].jiyu;
				YuerDaoJu.liyu-=ItemTable[ID].liyu;
				YuerDaoJu.caoyu-=ItemTable[ID].caoyu;
				YuerDaoJu.lianyu-=ItemTable[ID].lianyu;
				YuerDaoJu.luoshiqing-=ItemTable[ID].luoshiqing;
				YuerDaoJu.heiyu-=ItemTable[ID].heiyu;
				YuerDaoJu.damahayu-=ItemTable[ID].damahayu;
				YuerDaoJu.hualu-=ItemTable[ID].hualu;
				YuerDaoJu.yongyu-=ItemTable[ID].yongyu;
				YuerDaoJu.haiyu-=ItemTable[ID].haiyu;
				GameObject.Find ("YuerCount"+ItemTable[ID].limit).GetComponent<Text> ().text = ItemTable[ID].count.ToString ();
				YuerInfoBoxInit ();
				Debug.Log("减后商品饵数量@"+shangpingerNum+"此ID饵的数量为"+ItemTable[ID].count+"BIG为@"+YuerDaoJu.big);
			} else {
				Debug.Log("商品饵数量不对 shangpingerNum@" + shangpingerNum+"DaoJu[ID].count"+ItemTable[ID].count);
				blvar.open_xxk_piao2("不能再减了");
				return;
			}
		}
		if ((ID >= 21) && (ID <= 31)) {
			Debug.Log("ID >= 21 && ID <= 31");
			if (ItemTable[ID].count > 0) {
				zhiwudanbaiNum--;
				ItemTable[ID].count =ItemTable[ID].count -1;//这个数量只是为了显示，没有意义		
				YuerDaoJu.diamondprice-=ItemTable[ID].diamondprice;
				YuerDaoJu.goldprice-=ItemTable[ID].goldprice;
				YuerDaoJu.rare-=ItemTable[ID].rare;
				YuerDaoJu.huge-=ItemTable[ID].huge;
				YuerDaoJu.big-=ItemTable[ID].big;
				YuerDaoJu.small-=ItemTable[ID].small;
				YuerDaoJu.waiting-=ItemTable[ID].waiting;
				YuerDaoJu.jiyu-=ItemTable[ID].jiyu;
				YuerDaoJu.liyu-=ItemTable[ID].liyu;
				YuerDaoJu.caoyu-=ItemTable[ID].caoyu;
				YuerDaoJu.lianyu-=ItemTable[ID].lianyu;
				YuerDaoJu.luoshiqing-=ItemTable[ID].luoshiqing;
				YuerDaoJu.heiyu-=ItemTable[ID].heiyu;
				YuerDaoJu.damahayu-=ItemTable[ID].damahayu;
				YuerDaoJu.hualu-=ItemTable[ID].hualu;
				YuerDaoJu.yongyu-=ItemTable[ID].yongyu;
				YuerDaoJu.haiyu-=ItemTable[ID].haiyu;
				GameObject.Find ("YuerCount"+ItemTable[ID].limit).GetComponent<Text> ().text = ItemTable[ID].count.ToString ();
				YuerInfoBoxInit ();
				Debug.Log("当前商品饵数量@"+zhiwudanbaiNum);
			} else {
				Debug.Log("商品饵数量不对 shangpingerNum@" + shangpingerNum+"DaoJu[ID].count"+ItemTable[ID].count);
				blvar.open_xxk_piao2("不能再减了");
				return;
			}
		}
		if ((ID >= 37) && (ID <= 43)) {
			Debug.Log("ID >= 37 && ID <= 43");
			if (ItemTable[ID].count > 0) {
				Debug.Log("当前动物蛋白数量@"+dongwudanbaiNum+"此ID饵的数量为"+ItemTable[ID].count+"haiyu为@"+YuerDaoJu.haiyu);
				dongwudanbaiNum--;
				ItemTable[ID].count =ItemTable[ID].count -1;//这个数量只是为了显示，没有意义		
				YuerDaoJu.diamondprice-=ItemTable[ID].diamondprice;
				YuerDaoJu.goldprice-=ItemTable[ID].goldprice;
				YuerDaoJu.rare-=ItemTable[ID].rare;
				YuerDaoJu.huge-=ItemTable[ID].huge;
				YuerDaoJu.big-=ItemTable[ID].big;
				YuerDaoJu.small-=ItemTable[ID].small;
				YuerDaoJu.waiting-=ItemTable[ID].waiting;
				YuerDaoJu.jiyu-=ItemTable[ID].jiyu;
				YuerDaoJu.liyu-=ItemTable[ID].liyu;
				YuerDaoJu.caoyu-=ItemTable[ID].caoyu;
				YuerDaoJu.lianyu-=ItemTable[ID].lianyu;
				YuerDaoJu.luoshiqing-=ItemTable[ID].luoshiqing;
				YuerDaoJu.heiyu-=ItemTable[ID].heiyu;
				YuerDaoJu.damahayu-=ItemTable[ID].damahayu;
				YuerDaoJu.hualu-=ItemTable[ID].hualu;
				YuerDaoJu.yongyu-=ItemTable[ID].yongyu;
				Debug.Log("YuerDaoJu.haiyu@"+YuerDaoJu.haiyu+"DaoJu[ID].haiyu@"+ItemTable[ID].haiyu);
				if(YuerDaoJu.haiyu==0.1&&ItemTable[ID].yongyu==0.1){
					Debug.Log("进入YuerDaoJu.haiyu == 0.1 && DaoJu[ID].yongyu==0.1");
					YuerDaoJu.haiyu =0;
				}else{
					YuerDaoJu.haiyu-=ItemTable[ID].haiyu;
				}
				
				GameObject.Find ("YuerCount"+ItemTable[ID].limit).GetComponent<Text> ().text = ItemTable[ID].count.ToString ();
				YuerInfoBoxInit ();
				Debug.Log("当前动物蛋白数量@"+dongwudanbaiNum+"此ID饵的数量为"+ItemTable[ID].count+"haiyu为@"+YuerDaoJu.haiyu);
			} else {
				Debug.Log("商品饵数量不对 shangpingerNum@" + shangpingerNum+"DaoJu[ID].count"+ItemTable[ID].count);
				blvar.open_xxk_piao2("不能再减了");
				return;
			}
		}
		if ((ID >= 49) && (ID <= 64)) {
			Debug.Log("ID >= 49 && ID <= 64");
			if (ItemTable[ID].count > 0) {
				Debug.Log("当前添加剂数量@"+shangpingerNum+"此ID饵的数量为"+ItemTable[ID].count+"haiyu为@"+YuerDaoJu.haiyu);
				tianjiajiNum--;
				ItemTable[ID].count =ItemTable[ID].count -1;//这个数量只是为了显示，没有意义		
				YuerDaoJu.diamondprice-=ItemTable[ID].diamondprice;
				YuerDaoJu.goldprice-=ItemTable[ID].goldprice;
				YuerDaoJu.rare-=ItemTable[ID].rare;
				YuerDaoJu.huge-=ItemTable[ID].huge;
				YuerDaoJu.big-=ItemTable[ID].big;
				YuerDaoJu.small-=ItemTable[ID].small;
				YuerDaoJu.waiting-=ItemTable[ID].waiting;
				YuerDaoJu.jiyu-=ItemTable[ID].jiyu;
				YuerDaoJu.liyu-=ItemTable[ID].liyu;
				YuerDaoJu.caoyu-=ItemTable[ID].caoyu;
				YuerDaoJu.lianyu-=ItemTable[ID].lianyu;
				YuerDaoJu.luoshiqing-=ItemTable[ID].luoshiqing;
				YuerDaoJu.heiyu-=ItemTable[ID].heiyu;
				YuerDaoJu.damahayu-=ItemTable[ID].damahayu;
				YuerDaoJu.hualu-=ItemTable[ID].hualu;
				YuerDaoJu.yongyu-=ItemTable[ID].yongyu;
				YuerDaoJu.haiyu-=ItemTable[ID].haiyu;
				
				GameObject.Find ("YuerCount"+ItemTable[ID].limit).GetComponent<Text> ().text = ItemTable[ID].count.ToString ();
				YuerInfoBoxInit ();
				Debug.Log("减后添加剂数量@"+shangpingerNum+"此ID饵的数量为"+ItemTable[ID].count+"haiyu为@"+YuerDaoJu.haiyu);
			} else {
				Debug.Log("商品饵数量不对 shangpingerNum@" + shangpingerNum+"DaoJu[ID].count"+ItemTable[ID].count);
				blvar.open_xxk_piao2("不能再减了");
				return;
			}
		}
	}
	/// <summary>
	/// Redraws the mixer's info panel from YuerDaoJu and the four counters. Every label is found by
	/// name, so the panel must be active. Weights use the "F" format, which prints the current
	/// culture's default number of decimals, two in most cultures: 0.75 shows as 0.75 and 1 as
	/// 1.00.
	/// </summary>
	public void YuerInfoBoxInit(){//扣钻石的时候会导致UI更新
		
		MonoBehaviour.print("YuerInfoBoxInit() YuerDaoJu.big："+YuerDaoJu.big);
		GameObject YuerTextBox=GameObject.Find("YuerTextBox");
		Text rareYuerText=YuerTextBox.transform.Find("rareYuerText").GetComponent<Text>();
		rareYuerText.text="稀有："+string.Format("{0:F}",YuerDaoJu.rare);
		Text hugeYuerText=YuerTextBox.transform.Find("hugeYuerText").GetComponent<Text>();
		hugeYuerText.text="巨大："+string.Format("{0:F}",YuerDaoJu.huge);
		Text bigYuerText=YuerTextBox.transform.Find("bigYuerText").GetComponent<Text>();
		bigYuerText.text="大鱼："+string.Format("{0:F}",YuerDaoJu.big);
		Text smallYuerText=YuerTextBox.transform.Find("smallYuerText").GetComponent<Text>();
		smallYuerText.text="杂鱼："+string.Format("{0:F}",YuerDaoJu.small);
		// The small-fish weight turns red when it is above 0.3.
		if(YuerDaoJu.small>0.3f){smallYuerText.color=Color.red;}else{smallYuerText.color=Color.white;};
		Text waitingYuerText=YuerTextBox.transform.Find("waitingYuerText").GetComponent<Text>();
		waitingYuerText.text="等候："+string.Format("{0:F}",YuerDaoJu.waiting);
		Text jiyuYuerText=YuerTextBox.transform.Find("jiyuYuerText").GetComponent<Text>();
		jiyuYuerText.text="鲫鱼："+string.Format("{0:F}",YuerDaoJu.jiyu);
		Text liyuYuerText=YuerTextBox.transform.Find("liyuYuerText").GetComponent<Text>();
		liyuYuerText.text="鲤鱼："+string.Format("{0:F}",YuerDaoJu.liyu);
		Text caoyuYuerText=YuerTextBox.transform.Find("caoyuYuerText").GetComponent<Text>();
		caoyuYuerText.text="草鱼："+string.Format("{0:F}",YuerDaoJu.caoyu);
		Text lianyuYuerText=YuerTextBox.transform.Find("lianyuYuerText").GetComponent<Text>();
		lianyuYuerText.text="鲢鱼："+string.Format("{0:F}",YuerDaoJu.lianyu);
		Text luoshiqingYuerText=YuerTextBox.transform.Find("luoshiqingYuerText").GetComponent<Text>();
		luoshiqingYuerText.text="螺丝青："+string.Format("{0:F}",YuerDaoJu.luoshiqing);
		Text heiyuYuerText=YuerTextBox.transform.Find("heiyuYuerText").GetComponent<Text>();
		heiyuYuerText.text="黑鱼："+string.Format("{0:F}",YuerDaoJu.heiyu);
		Text damahayuYuerText=YuerTextBox.transform.Find("damahayuYuerText").GetComponent<Text>();
		damahayuYuerText.text="大马哈："+string.Format("{0:F}",YuerDaoJu.damahayu);
		Text hualuYuerText=YuerTextBox.transform.Find("hualuYuerText").GetComponent<Text>();
		hualuYuerText.text="花鲈："+string.Format("{0:F}",YuerDaoJu.hualu);
		Text yongyuYuerText=YuerTextBox.transform.Find("yongyuYuerText").GetComponent<Text>();
		yongyuYuerText.text="鳙鱼："+string.Format("{0:F}",YuerDaoJu.yongyu);
		Text haiyuYuerText=YuerTextBox.transform.Find("haiyuYuerText").GetComponent<Text>();
		haiyuYuerText.text="海鱼："+string.Format("{0:F}",YuerDaoJu.haiyu);
		Text YuerNowCount=GameObject.Find("YuerNowCounText").GetComponent<Text>();
		// Shown as used slots against the caps 2, 3, 3 and 2, so a full dish reads 10.
		YuerNowCount.text= (shangpingerNum + zhiwudanbaiNum + dongwudanbaiNum + tianjiajiNum).ToString() ;
		
		Text shangpingernum1=GameObject.Find("shangpingernum1").GetComponent<Text>();
		shangpingernum1.text= shangpingerNum.ToString()+"/2" ;
		Text shangpingernum2=GameObject.Find("shangpingernum2").GetComponent<Text>();
		shangpingernum2.text= zhiwudanbaiNum.ToString()+"/3" ;
		Text shangpingernum3=GameObject.Find("shangpingernum3").GetComponent<Text>();
		shangpingernum3.text= dongwudanbaiNum.ToString()+"/3" ;
		Text shangpingernum4=GameObject.Find("shangpingernum4").GetComponent<Text>();
		shangpingernum4.text= tianjiajiNum.ToString()+"/2" ;
		Text DiamondCounText=GameObject.Find("DiamondCounText").GetComponent<Text>();
		// The prices are running sums from YuerDaoJu and can fall back to 0 as ingredients are
		// removed.
		DiamondCounText.text=(YuerDaoJu.diamondprice).ToString();
		Text GoldCounText=GameObject.Find("GoldCounText").GetComponent<Text>();
		GoldCounText.text=(YuerDaoJu.goldprice).ToString();
	}
	/// <summary>
	/// Shows the info and effect text of ItemTable[ID] in the dhk_shopIconInfo box. The box is
	/// found through Canvas with transform.Find, so it can start inactive.
	/// </summary>
	public void YuerIconButtonClick(int ID){
		Debug.Log("从yuerlist传递过来的ID,实为limit="+ID);
		DaoJuInfo item=ItemTable[ID];
		Debug.Log("YuerDaoJu.info"+item.info);
		GameObject Canvas = GameObject.Find("Canvas");
		Canvas.transform.Find("dhk_shopIconInfo").gameObject.SetActive(true);
		Canvas.transform.Find("dhk_shopIconInfo/dhk_shopIconInfoText").GetComponent<Text>().text=item.info+item.effect;
	}
	/// <summary>
	/// Zeroes the mix sums and redraws. The four category counters and per-item counts are left
	/// unchanged, so the slot display and the caps still reflect earlier additions.
	/// </summary>
	public void YuerClean(){
		YuerDaoJu=new DaoJuInfo();
		YuerInfoBoxInit();
		Debug.Log("YuerDaoJu@"+YuerDaoJu.big);
	}
	//确认饵信息，开始购买
	public void BuyBoxButtonClick(){
		//判定是否饵饵反水
		if (((shangpingerNum + zhiwudanbaiNum + dongwudanbaiNum + tianjiajiNum))<10) {
			// The caps add up to 10, so this test passes only when every category is full.
			blvar.open_xxk_piao2("份数不满10");
			return;
		}
		Debug.Log("开饵被点击，当前YuerDaoJu.diamondprice@"+YuerDaoJu.diamondprice);
		// A mix must cost something. With both prices at or below 0, the dish is closed and the
		// counters are reset.
		if (YuerDaoJu.diamondprice <= 0 && YuerDaoJu.goldprice <= 0) {
			blvar.open_xxk_piao2("饵料已反水，请重新配饵！");
			Yuer4CloseButtonClick();
			return;
		}
		GameObject.Find("Canvas_shop(Clone)").transform.Find("YuerInfoBox/BuyBox").gameObject.SetActive(true);
		Text DiamondCounText1 =GameObject.Find("DiamondCounText1").GetComponent<Text>();
		DiamondCounText1.text=(YuerDaoJu.diamondprice).ToString();
		Text GoldCounText1 = GameObject.Find("GoldCounText1").GetComponent<Text>();
		GoldCounText1.text = (YuerDaoJu.goldprice).ToString();
		// YuerSuoDing stays true until ReadDaoJuInfo clears it the next time the mixer opens.
		GamesManager.Instance.YuerSuoDing=true;
	}
	//确认购买，清空list
	public void BuyYuerConfirm(){
		//判断钻石或金币是否有效
		if (blvar.var_diamond_int < YuerDaoJu.diamondprice||blvar.var_gold_int < YuerDaoJu.goldprice) {
			// Both balances are checked together, so the mix is refused if either currency falls
			// short.
			blvar.open_xxk_piao2("金额不足");
			return;
		}
		

		
		// A mix costing fewer than 4 diamonds, including any gold-only mix, is refused here: after
		// the balance check but before any charge.
		if (YuerDaoJu.diamondprice<4) {
			blvar.open_ok_dhk("饵料打湿了，请关闭饵盘，重新配饵");
			return;
		}
		
		// The balances on blvar are reduced directly rather than through subGold or subDiamond.
		// blvar.SaveAll and RefreshData below store and display them.
		if (YuerDaoJu.diamondprice != 0) {
			blvar.var_diamond_int-=YuerDaoJu.diamondprice;
		}
		if (YuerDaoJu.goldprice != 0) {
			blvar.var_gold_int-=YuerDaoJu.goldprice;
		}
		
		// A mixed batch adds 20 uses of good 3 to any existing stock and becomes the selected bait
		// at once.
		shopGoods3.Count=shopGoods3.Count+20;
		YuerDaoJu.count = YuerDaoJu.count+20;
		// TuiJianEr set to 0 marks the stock as player-mixed bait. OnTuiJianButtonClick checks
		// this before adding recommended bait.
		PlayerPrefs.SetInt("TuiJianEr",0);
		shopGoods3.IsSelect=1;//配饵完成就
		//买完之后就立即自动生效
		MonoBehaviour.print("BuyYuerConfirm:"+YuerDaoJu.big);
		// Yuer3Save must come before shopLoadAll, which replaces YuerDaoJu's weights with the
		// stored ones. Loading first would discard the new mix.
		Yuer3Save();
		MonoBehaviour.print("BuyYuerConfirm:"+YuerDaoJu.big);
		shopSaveAll();
		MonoBehaviour.print("BuyYuerConfirm:"+YuerDaoJu.big);
		blvar.SaveAll();
		MonoBehaviour.print("BuyYuerConfirm:"+YuerDaoJu.big);
		shopLoadAll ();
		MonoBehaviour.print("BuyYuerConfirm:"+YuerDaoJu.big);
		shopInit ();
		blvar.RefreshData();
		bmob_convar=GameObject.Find("bmob_con").GetComponent<bmob_con>();
		bmob_convar.UpdateGame();
		MonoBehaviour.print("BuyYuerConfirm:"+YuerDaoJu.big);
		GameObject.Find("Canvas_shop(Clone)").transform.Find("YuerInfoBox/BuyBox").gameObject.SetActive(false);
		// ToggleSelect runs last, after the BuyBox is hidden. It turns the checked toggle 3 into
		// the flag and buff values and saves them once more.
		ToggleSelect ();
		blvar.open_xxk_piao2("开饵成功，库存" + shopGoods3.Count + "份");
		MonoBehaviour.print("BuyYuerConfirm:"+YuerDaoJu.big);
	}
	//二次确认饵盘清零
	public void Yuer3ClickinfoBoxYes(){
		// Empties the mixed-bait stock and zeroes every stored mix weight, then runs the full
		// save, reload and sync sequence. Good 3's IsSelect is not changed here. With Count 0,
		// shopInit disables its toggle, and subGoods returns false while it stays selected.
		Debug.Log("进入Yuer3ClickinfoBoxYes,清空鱼饵");
		shopGoods3.Count = 0;
		//购买时才生成文件，每次更新时候，同时更新饵盘的信息
		PlayerPrefs.SetFloat("YuerDaoJu_count",0);
		PlayerPrefs.SetFloat("YuerDaoJu_rare",0);
		PlayerPrefs.SetFloat("YuerDaoJu_huge",0);
		PlayerPrefs.SetFloat("YuerDaoJu_big",0);
		PlayerPrefs.SetFloat("YuerDaoJu_small",0);
		PlayerPrefs.SetInt("YuerDaoJu_waiting",0);
		PlayerPrefs.SetFloat("YuerDaoJu_jiyu",0f);
		PlayerPrefs.SetFloat("YuerDaoJu_liyu",0);
		PlayerPrefs.SetFloat("YuerDaoJu_caoyu",0);
		PlayerPrefs.SetFloat("YuerDaoJu_lianyu",0);
		PlayerPrefs.SetFloat("YuerDaoJu_luoshiqing",0);
		PlayerPrefs.SetFloat("YuerDaoJu_heiyu",0);
		PlayerPrefs.SetFloat("YuerDaoJu_damahayu",0);
		PlayerPrefs.SetFloat("YuerDaoJu_hualu",0);
		PlayerPrefs.SetFloat("YuerDaoJu_yongyu",0);
		PlayerPrefs.SetFloat("YuerDaoJu_haiyu",0);
		// The cleared Count is saved here. The balances are unchanged, but blvar.SaveAll and
		// bmob_con's UpdateGame still run, as after a purchase.
		shopSaveAll ();
		blvar.SaveAll();
		shopLoadAll ();
		shopInit ();
		blvar.RefreshData();
		bmob_convar=GameObject.Find("bmob_con").GetComponent<bmob_con>();
		bmob_convar.UpdateGame();
		blvar.open_xxk_piao2("饵盘已清空！");
		if(GameObject.Find("Yuer3ClickinfoBox")){
			GameObject.Find("Yuer3ClickinfoBox").SetActive(false); 
		}		
	}
	/// <summary>
	/// Once rods 20 and 21 are owned, relabels their buy buttons as upgrade buttons. Each shows the
	/// next-level price, the current level and a description with the strength percentage, and the
	/// button is tinted green. If ButtonList20 is not found, the method returns before rod 21 is
	/// handled.
	/// </summary>
	public void GanUpInit(){
		Debug.Log("进入GanUpInit()");
		print(shopGoods20.Count);
		if (shopGoods20.Count >= 1) {
			print(shopGoods20.Count);
			if(GameObject.Find("ButtonList20")==null){
				print("错误，请重新进入鱼市");
				return;
			}
			GameObject ButtonList20 = GameObject.Find ("ButtonList20");
			Text Text1 = ButtonList20.transform.Find ("Text").GetComponent<Text> ();
			// Same price as in BuyButtonClick: 4500 × Count gold, e.g. 13500 at Count 3. A double
			// with a whole value prints without decimals.
			Text1.text = (4500 * ((double)shopGoods20.Count)).ToString ();
			Text Text2 = ButtonList20.transform.Find ("Text (1)").GetComponent<Text> ();
			Text2.text = "升级";
			Text TextUp = ButtonList20.transform.Find ("TextUp").GetComponent<Text> ();
			TextUp.text = "+" + shopGoods20.Count;
			Text Textcon20 = GameObject.Find("Textcon20").GetComponent<Text> ();
			// The percentage is (0.03 × Count + 5.2) × 100, computed in float, so Count 2 gives
			// about 526. The printed text may carry float rounding digits.
			Textcon20.text = "名贵桐木为材，优美细腻，尽显自然脉动(鲀杀,力量×"+(0.03f * shopGoods20.Count+5.2f)*100+"%)";
			// Color channels are floats from 0 to 1, hence 150/255 and 60/255.
			GameObject.Find("ButtonList20").GetComponent<Image>().color=new Color(0f,150f/255,60f/255);
			
		} 
		if (shopGoods21.Count >= 1) {
			print(shopGoods21.Count);
			if(GameObject.Find("ButtonList21")==null){
				print("错误，请重新进入鱼市");
				return;
			}
			GameObject ButtonList21 = GameObject.Find ("ButtonList21");
			Text Text1 = ButtonList21.transform.Find ("Text").GetComponent<Text> ();
			// The next level costs Count + 20 diamonds, the same figure BuyButtonClick quotes.
			Text1.text = (shopGoods21.Count + 20).ToString ();
			Text Text2 = ButtonList21.transform.Find ("Text (1)").GetComponent<Text> ();
			Text2.text = "升级";
			Text TextUp = ButtonList21.transform.Find ("TextUp").GetComponent<Text> ();
			TextUp.text = "+" + shopGoods21.Count;
			Text Textcon21 = GameObject.Find("Textcon21").GetComponent<Text> ();
			// Same form as rod 20 with a base of 5.5: Count 3 gives (0.09 + 5.5) × 100, about 559.
			Textcon21.text = "万里挑一原竹，数年工艺，一竿入魂。(秒杀VL5,力量×"+(0.03f * shopGoods21.Count+5.5f)*100+"%)";
			GameObject.Find("ButtonList21").GetComponent<Image>().color=new Color(0f,150f/255,60f/255);
			Debug.Log("shopGoods21.GanBuff@"+shopGoods21.GanBuff);

		} 
	}
	//说明
	public void HelpButtonClick(){
		// Shows HelpcontentText's text in the FishingGame explanation dialog.
		blvar.open_Dhk_ShuoMing ("说明",HelpcontentText.text);
	}
	/// <summary>
	/// In the scene at build index 1, hides shopbutton when this component is enabled, provided
	/// top_tanchu is found.
	/// </summary>
	void OnEnable(){
		print("OnEnable");
		if(GameObject.Find("top_tanchu")){
			if (SceneManager.GetActiveScene().buildIndex == 1) {
				GameObject.Find ("shopbutton").gameObject.SetActive (false);
			}
		}
	}
	void OnDisable(){
		// GameObject.Find cannot see the inactive button, so a null result (false under Unity's
		// object-to-bool conversion) means it is hidden. It is then reached through its parent
		// with transform.Find, which does find inactive children.
		if (GameObject.Find("shopbutton") ==false) {
			if (SceneManager.GetActiveScene().buildIndex == 1) {
				GameObject.Find ("top_tanchu").transform.Find("shopbutton").gameObject.SetActive (true);
			}
		}
		print("OnDisable");
	}
	/// <summary>
	/// Plays the "anniu" sound and destroys the shop canvas if found. Destroy takes effect at the
	/// end of the frame.
	/// </summary>
	public void CloseCanvas_shop(){
		SoundManager._instance.play("anniu");
		if(GameObject.Find("Canvas_shop(Clone)")){
			Destroy(GameObject.Find("Canvas_shop(Clone)"));
		}
	}
	//新增每日推荐
	public void OnTuiJianButtonClick(){
		//先扣钱
		if (GameObject.Find("bmob_con").GetComponent<bmob_con>().isNetAndLoginGood()!=true) {return;}
		// The recommended bait costs 10 diamonds and 35000 gold, and both balances must cover it
		// before anything else is checked.
		if(blvar.var_diamond_int<10||blvar.var_gold_int<35000){
			blvar.open_xxk_piao2("金额不足");
			return;
		}
		// A player-mixed stock (TuiJianEr 0) must first be cleared through the confirmation box. A
		// stock that is already recommended bait (TuiJianEr 1) is topped up instead: 20, then 40,
		// and so on.
		if (shopGoods3.Count > 0&& PlayerPrefs.GetInt("TuiJianEr")==0) {
			GameObject.Find("Canvas_shop(Clone)").transform.Find("Yuer3ClickinfoBox").gameObject.SetActive(true);
			return;//如果连这个都通不过直接就拦截了
		}
		// Charged directly on blvar, as in BuyYuerConfirm, and stored by blvar.SaveAll below.
		blvar.var_diamond_int-=10;
		blvar.var_gold_int -=35000;
		PlayerPrefs.SetInt("TuiJianEr",1);
		shopGoods3.Count=shopGoods3.Count+20;
		YuerDaoJu.count = YuerDaoJu.count+20;
		//toggle自动设置
		shopGoods3.IsSelect = 1;
		GameObject.Find ("ListToggle3").GetComponent<Toggle>().isOn=true;
		shopGoods3.IsSelect=1;
		//修改评价
		YuerDaoJu.rare = 0;
		YuerDaoJu.huge = 0;
		YuerDaoJu.big = 1.75f;
		// The fixed recommended mix replaces whatever weights were in memory. Yuer3Save stores
		// small as −0.5, but shopLoadAll clamps it to 0 when reading it back.
		YuerDaoJu.small = -0.5f;
		YuerDaoJu.waiting = 2;
		YuerDaoJu.jiyu=0;
		YuerDaoJu.liyu = 0.25f ;
		YuerDaoJu.caoyu = 0.25f ;
		YuerDaoJu.lianyu = 0.25f ;
		YuerDaoJu.luoshiqing = 0.25f ;
		YuerDaoJu.heiyu = 0;
		YuerDaoJu.damahayu = 0;
		YuerDaoJu.hualu = 0.5f ;
		YuerDaoJu.yongyu = 0 ;
		YuerDaoJu.haiyu = 0;
		//买完之后就立即自动生效
		Yuer3Save();
		//重写存储/加载
		shopSaveAll ();
		blvar.SaveAll();
		// shopLoadAll runs after Yuer3Save, so YuerDaoJu is reloaded from the values just written,
		// with the clamping already applied.
		shopLoadAll ();
		shopInit ();
		blvar.RefreshData();
		bmob_convar=GameObject.Find("bmob_con").GetComponent<bmob_con>();
		bmob_convar.UpdateGame();
		// ToggleSelect at the end saves the checked toggle 3 as the selected bait, together with
		// the other toggle states.
		ToggleSelect ();
		blvar.open_xxk_piao2("购买成功！库存" + shopGoods3.Count + "份");
	}
	
	/// <summary>
	/// Flags and numeric bonuses set by the toggle and load methods. It is a value type, so it is
	/// changed in place through the shopbuff field, and copying it elsewhere gives a snapshot.
	/// </summary>
	public struct shopBuffStruct
	{
		public bool gan1;
		public bool gan2;
		public bool gan3;
		public bool gan4;
		public bool gan5;
		public bool gan6;
		public bool gan7;
		public bool gan8;
		public bool gan9; 
		public bool gan10;
		public bool gan11;
		public bool gan12;
		public bool yuer_odds1;
		public bool yuer_odds2;
		public bool yuer_odds3;
		public bool yuer_odds4;
		public bool coke1;
		public bool coke2;
		public bool coke3;
		public bool coke4;
		public bool coke5;
		public bool coke6;
		public float YuerBuff;
		public float GanUpBuff;
		public float GanBuff;
		public float coke_exp;
		public float coke_gold;
		public float coke_lvspeed;
		public float coke_baoji;
		public float coke_xiyou;
		public float coke_dayuodds;
	}
	/// <summary>
	/// State of one shop good, as a value type, so each shopGoodsN field holds its own copy.
	/// IsSelect is an int, 1 for selected and 0 otherwise, so it round-trips through
	/// PlayerPrefs.SetInt.
	/// </summary>
	public struct shopGoods
	{
		public int Count;			// 饵剩余数量
		public int Money;			//历史上该物品一共买了多少/如果是钻石/务必乘10，避免转换为金币的误差
		public int MoneyBuyCount;	//历史上购买该物品多少次
		public int IsSelect;		// 该物品开关
		/// <summary>
		/// Not among the save or load keys; only BuffFuZhiForbl writes it.
		/// </summary>
		public float GanBuff;      //所有物品都有的--单独设计为结构体
	}
}
