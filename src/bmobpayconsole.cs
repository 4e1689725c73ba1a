/*
 * Runs in-game diamond purchases and VIP reward tiers. It picks a payment route from the PayMode
 * string. The "bmob" route opens a WeChat/Alipay choice dialog and hands the order to the Android
 * activity through U2APay. The "anysdk" route builds a product dictionary for AnySDKIAP, and the
 * result comes back through IAPExternalCall. The product fields (var_huobi_string,
 * var_money_double, var_num_int) must be filled by setvar_number_string or SelectDiamondProduct
 * before any payment call. A paid order adds diamonds and adds the price to blvar.vipAllBuyMoney;
 * the VIP claim flags live in the "vipinfo" PlayerPrefs string, which ReadVipInit parses, Vipbuy
 * grants against, and vipsave writes back.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using HutongGames.PlayMaker;
using System;
using anysdk;
using Umeng;

public class BmobPayConsole : MonoBehaviour {
	
	/// <summary>
	/// Assigned only in the "anysdk" branch of Start; payForProduct, payForProduct2 and
	/// IAPExternalCall all call through it.
	/// </summary>
	AnySDKIAP _instance;
	public PlayMakerFSM behaviorShowOkBox;
	private bool isAndroid;
	/// <summary>
	/// Running status text; PayCallback, Succeed, Fail and A2Uquery append lines to it, each with a
	/// leading newline.
	/// </summary>
	private string payInfo;
	private AndroidJavaClass BmobPayClass;
	/// <summary>
	/// Passed to the Java side by query and post-incremented there, so each query call sends a new
	/// number; initPay starts it at 100.
	/// </summary>
	private int requestCode;
	private string orderId;
	/// <summary>
	/// Read by ShowOkBox to choose between granting diamonds and showing the failure dialog; set by
	/// the success and failure callbacks.
	/// </summary>
	public bool var_Succeed_bool;
	public string var_number_string;
	public string var_huobi_string;
	/// <summary>
	/// Diamonds to grant for the current product; the price-table methods and A2Uquery set it.
	/// </summary>
	public int var_num_int;
	public double var_money_double;
	public FishingGame blvar;
	public bmob_con bmob_convar;
	public yushibuff yushibuffvar;
	private string appKey;
	private string appSecret;
	private string privateKey;
	private string oauthLoginServer;
	/// <summary>
	/// Claim flags indexed by tier number, where 1 means the reward has been taken. The seven slots
	/// match keys 0 to 6 of the "vipinfo" string.
	/// </summary>
	public int[] vip = new int[7];
	/// <summary>
	/// Start and payForProduct compare this to "bmob" and "anysdk"; any other value turns both
	/// payment routes off.
	/// </summary>
	private string PayMode = "bmob";
	
	// Use this for initialization
	void Start () {
		
		if (PayMode == "bmob") {
			
			isAndroid = false;
			isAndroid = true;
			// When the "LoginPaySwitch" preference is 1, payInfo is reset to its header line.
			if (PlayerPrefs.GetInt("LoginPaySwitch")==1) {
				
				if (!isAndroid) {
					payInfo = "不是Android平台，无法使用Android支付sdk";
					return;
				}
				
				payInfo = "支付结果显示在这里:";
			}
			
		}
		
		if (PayMode == "anysdk") {
			
			_instance = AnySDKIAP.getInstance();
			// AnySDK reports results by calling the method named here on this object, so renaming
			// IAPExternalCall would cut off every payment result.
			_instance.setListener(this, "IAPExternalCall");
			AnySDK.getInstance();
			
			#region set app key and secret
			appKey = "YOUR_ANYSDK_APP_KEY";
			appSecret = "YOUR_ANYSDK_APP_SECRET";
			privateKey = "YOUR_ANYSDK_PRIVATE_KEY";
			oauthLoginServer = "http://oauth.anysdk.com/api/OauthLoginDemo/Login.php";
			#endregion set app key and secret
		}

		// Runs whatever PayMode is, so vip[] and the VIP panel are loaded before any Vipbuy click.
		ReadVipInit ();
	}
	
	#region 支付相关
	/// <summary>
	/// On "bmob" this only opens the pay-method dialog, and the actual order starts later from
	/// pay(). On "anysdk" it builds the order and pays directly.
	/// </summary>
	public void payForProduct()
	{
		Debug.Log ("进入payForProduct");

		if (PayMode == "bmob") {
			IsBmobPay ();
			return;
		}

		if (PayMode == "anysdk") {
			// With exactly one payment plugin the order goes straight to it; with zero or several,
			// a selection panel is shown instead.
			List<String> list = AnySDKIAP.getInstance ().getPluginId ();
			Dictionary<String, String> pInfo = new Dictionary<String, String> ();
			pInfo ["Product_Id"] = "1";
			pInfo ["Product_Name"] = var_huobi_string;
			pInfo ["Product_Price"] = var_money_double.ToString ();
			pInfo ["Product_Count"] = "1";
			pInfo ["Product_Desc"] = var_huobi_string;
			pInfo ["Coin_Name"] = "钻石";
			pInfo ["Coin_Rate"] = "3";
			// Players without an objid are reported with the fixed role id "danjiuser".
			if (bmob_convar.objid != string.Empty) {
				pInfo ["Role_Id"] = bmob_convar.objid;
			} else {
				pInfo ["Role_Id"] = "danjiuser";
			}
			pInfo ["Role_Name"] = PlayerPrefs.GetString ("user_string");
			pInfo ["Role_Grade"] = blvar.var_level_num.ToString ();
			pInfo ["Role_Balance"] = blvar.var_diamond_int.ToString ();
			pInfo ["Vip_Level"] = "0";
			pInfo ["Party_Name"] = "VIP";
			pInfo ["Server_Id"] = "1";
			pInfo ["Server_Name"] = "test";
			// Packs user name, objid, level, fish count, current diamonds and product name into
			// one tagged string for the order record.
			pInfo ["EXT"] = "[V2.5][用户]" + PlayerPrefs.GetString ("user_string") + "[ID]" + bmob_convar.objid + "[等级]" + blvar.var_level_num.ToString () + "[条数]" + blvar.var_fishnum_int.ToString () + "[原钻]" + blvar.var_diamond_int.ToString () + "[商品名]" + var_huobi_string;
			if (list.Count == 1) {
				_instance.payForProduct (pInfo, list [0]);
			} else {
				blvar.open_ok_dhk ("多种支付方式");
				// GameObject.Find returns only active objects, so the inactive dialog is reached
				// through transform.Find under the active "pay_pos" object.
				GameObject paySelect = GameObject.Find ("pay_pos").transform.Find ("Canvas_pay/DhkPaySelect").gameObject;
				if (paySelect) {
					paySelect.SetActive (true);
					GameObject.Find ("TextDYJE").GetComponent<Text> ().text = "订单金额：￥" + var_money_double;
					GameObject.Find ("TextSPMC").GetComponent<Text> ().text = "商品名称：" + var_huobi_string;
				}
			}

		}

	}

	/// <summary>
	/// Same order fields as payForProduct, but the plugin id is num as a string and EXT is a fixed
	/// tag. With any plugin count other than one, nothing is sent.
	/// </summary>
	public void payForProduct2(int num)
	{
		Debug.Log ("进入payForProduct2");

		List<String> list = AnySDKIAP.getInstance ().getPluginId ();
		Dictionary<String, String> pInfo = new Dictionary<String, String> ();
		pInfo ["Product_Id"] = "1";
		pInfo ["Product_Name"] = var_huobi_string;
		pInfo ["Product_Price"] = var_money_double.ToString ();
		pInfo ["Product_Count"] = "1";
		pInfo ["Product_Desc"] = var_huobi_string;
		pInfo ["Coin_Name"] = "钻石";
		pInfo ["Coin_Rate"] = "3";
		if (bmob_convar.objid != string.Empty) {
			pInfo ["Role_Id"] = bmob_convar.objid;
		} else {
			pInfo ["Role_Id"] = "danjiuser";
		}
		pInfo ["Role_Name"] = PlayerPrefs.GetString ("user_string");
		pInfo ["Role_Grade"] = blvar.var_level_num.ToString ();
		pInfo ["Role_Balance"] = blvar.var_diamond_int.ToString ();
		pInfo ["Vip_Level"] = "0";
		pInfo ["Party_Name"] = "VIP";
		pInfo ["Server_Id"] = "1";
		pInfo ["Server_Name"] = "test";
		pInfo ["EXT"] = "V2.5";
		if (list.Count == 1) {
			_instance.payForProduct (pInfo, num.ToString());
		} 
	}
	/// <summary>
	/// Parses msg into key/value pairs and switches on the numeric "code". Code 0 is success; codes
	/// 1 to 4 show their messages; 7 and any other code are ignored.
	/// </summary>
	void IAPExternalCall(String msg)
	{
		Debug.Log ("IAPExternalCall(" + msg + ")");
		Dictionary<String, String> dict = AnySDKUtil.stringToDictionary (msg);
		int code = System.Convert.ToInt32(dict["code"]);
		String codeMsg = dict["msg"];
		switch (code) {
		case 0:
			
			Debug.Log ("IAPExternalCall(" + _instance.getOrderId (_instance.getPluginId () [0]) + ")");
			// ShowOkBox reads var_Succeed_bool, so it must be set before the call. The order below
			// also matters: diamonds are added first, then the price counts toward VIP (6.0
			// becomes 6), then ReadVipInit redraws the total.
			var_Succeed_bool=true;
			ShowOkBox ();
			blvar.vipAllBuyMoney += (int)var_money_double;
			PlayerPrefs.SetInt ("vipAllBuyMoney", blvar.vipAllBuyMoney);
			PlayerPrefs.Save ();
			ReadVipInit ();
			blvar.RefreshData ();
			bmob_convar.UpdateGame ();
			blvar.open_ok_dhk("支付成功！");
			break;
		case 1:
			blvar.open_xxk_piao2("支付失败");
			break;
		case 2:
			blvar.open_xxk_piao2("支付取消");
			break;
		case 3:
			blvar.open_xxk_piao2("支付超时");
			break;
		case 4:
			blvar.open_xxk_piao2("支付信息不完整");
			break;
		case 7:
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// Writes the plugin-count label; any count other than one shows the two-plugin text.
	/// </summary>
	private void cjtest()
	{
		List<String> list = AnySDKIAP.getInstance ().getPluginId ();
		if (list.Count == 1) {
			GameObject.Find ("Text").GetComponent<Text> ().text = "插件1个";
		} else {
			GameObject.Find ("Text").GetComponent<Text> ().text = "插件2个";
		}
	}

	/// <summary>
	/// On success with a positive var_num_int the diamonds are granted; a count of zero or less
	/// shows an error carrying the value. When not successful, the failure dialog under "PanelPay"
	/// is opened.
	/// </summary>
	void ShowOkBox()
	{
		if (var_Succeed_bool) {
			if (var_num_int > 0) {
				blvar.adddiamendPay (var_num_int);
			} else {
				blvar.open_xxk_piao2 ("ShowOkBox出错：" + var_num_int);
			}
		} else {
			GameObject go = GameObject.Find("PanelPay").transform.Find ("dhk_ok_pay").gameObject;
			go.SetActive (true);
			GameObject.Find ("OkDhkTextshop").GetComponent<Text> ().text = "支付失败,请重试";
		}
	}
	/// <summary>
	/// Stores the product id and at once refreshes the price fields and dialog text through
	/// dingdanxx.
	/// </summary>
	public void setvar_number_string(string str)
	{
		var_number_string=str;
		dingdanxx ();
	}
	/// <summary>
	/// Maps a product id to name, price and diamond count; for example "diamond3" gives 98 diamonds
	/// for 30. An unknown id leaves the previous product's values in place, and the order text is
	/// still rewritten from them.
	/// </summary>
	public void dingdanxx()
	{
		Debug.Log ("进入dingdanxx");
		if (var_number_string == "diamond1") {
			var_huobi_string="钻石×18";
			var_money_double=6;
			var_num_int=18;
		}
		if (var_number_string == "diamond2") {
			var_huobi_string="钻石×38";
			var_money_double=12;
			var_num_int=38;
		}
		if (var_number_string == "diamond3") {
			var_huobi_string="钻石×98";
			var_money_double=30;
			var_num_int=98;
		}
		if (var_number_string == "diamond4") {
			var_huobi_string="钻石×230";
			var_money_double=68;
			var_num_int=230;
		}
		if (var_number_string == "diamond5") {
			var_huobi_string="钻石×690";
			var_money_double=198;
			var_num_int=690;
		}
		if (var_number_string == "diamond6") {
			var_huobi_string="钻石×1800";
			var_money_double=500;
			var_num_int=1800;
		}


		GameObject go = GameObject.Find ("Canvas");
		// The path must exist under the active "Canvas" object; transform.Find also reaches
		// inactive children.
		Text getText=go.transform.Find("pay_pos/Canvas_pay/dhk_pay_zfborwx/dhk_pay_text").GetComponent<Text>();
		getText.text = "订单金额: ￥"+var_money_double+"    商品:  "+var_huobi_string;
	}
	/// <summary>
	/// Same price table as dingdanxx but without touching the UI. Both tables and the reverse
	/// count-to-price table in A2Uquery have to stay in step.
	/// </summary>
	public void SelectDiamondProduct()
	{
		Debug.Log ("进入buy");
		if (var_number_string == "diamond1") {
			var_huobi_string="钻石×18";
			var_money_double=6;
			var_num_int=18;
		}
		if (var_number_string == "diamond2") {
			var_huobi_string="钻石×38";
			var_money_double=12;
			var_num_int=38;
		}
		if (var_number_string == "diamond3") {
			var_huobi_string="钻石×98";
			var_money_double=30;
			var_num_int=98;
		}
		if (var_number_string == "diamond4") {
			var_huobi_string="钻石×230";
			var_money_double=68;
			var_num_int=230;
		}
		if (var_number_string == "diamond5") {
			var_huobi_string="钻石×690";
			var_money_double=198;
			var_num_int=690;
		}
		if (var_number_string == "diamond6") {
			var_huobi_string="钻石×1800";
			var_money_double=500;
			var_num_int=1800;
		}
	}
	#endregion
	
	
	
	#region 过时的支付相关
	
	
	/// <summary>
	/// Appends the callback text to payInfo and overwrites orderId, which query later sends.
	/// </summary>
	private void PayCallback(string info) {
		payInfo += "\n" + info;
		orderId = "xxxxx";
	}
	
	/// <summary>
	/// Performs the same success steps, in the same order, as code 0 in IAPExternalCall.
	/// </summary>
	private void Succeed(string info) {
		
		var_Succeed_bool=true;
		ShowOkBox ();
		payInfo += "\n支付／查询成功";
		blvar.vipAllBuyMoney += (int)var_money_double;
		PlayerPrefs.SetInt ("vipAllBuyMoney", blvar.vipAllBuyMoney);
		PlayerPrefs.Save ();
		ReadVipInit ();
		blvar.RefreshData ();
		bmob_convar.UpdateGame ();
	}
	#endregion
	
	
	
	#region VIP
	
	/// <summary>
	/// Loads vipinfo, a "key=value|key=value" string whose keys must be 0 to 6 because vip has
	/// seven slots. A missing or empty preference becomes the all-unclaimed default.
	/// </summary>
	public void ReadVipInit()
	{
		Debug.Log("进入ReadVipInit，当前vipAllBuyMoney@"+blvar.vipAllBuyMoney);
		if (PlayerPrefs.HasKey("vipinfo"))
		{
			
			blvar.vipinfo=PlayerPrefs.GetString("vipinfo");
			if (blvar.vipinfo==string.Empty)//换机情况下
			{
				blvar.vipinfo="0=0|1=0|2=0|3=0|4=0|5=0|6=0";
			}
			Debug.Log("vipinfo存在，开始读取@"+blvar.vipinfo);
			
		}else
		{
			blvar.vipinfo="0=0|1=0|2=0|3=0|4=0|5=0|6=0";
		}
		
		// "|"[0] and "="[0] take the first character, so Split gets a char separator.
		string[] vipAll=blvar.vipinfo.Split("|"[0]);	
		int num=0;
		foreach(string s in vipAll)
		{
			// num counts the entries read; for example "0=0|1=1|2=0|3=0|4=0" gives num 5.
			num++;
			string[] _Hang=s.Split("="[0]);
			vip[int.Parse(_Hang[0])]=int.Parse(_Hang[1]);
			Debug.Log(int.Parse(_Hang[0])+":"+int.Parse(_Hang[1]));
		}
		
		print(num);
		
		// A stored string with 4 or 5 entries is the older format, so slots 5 and 6 are forced to
		// 0. With 5 entries, vip[1]=1 and the rest stay 0.
		if(num>3 && num<6)//兼容，如果VIP =4 或 =5 说明为老版VIP 4=0，需要加入5和6
		{
			print("兼容，如果VIP =4 或 =5 说明为老版VIP 4=0，需要加入5和6");
			vip[5]=0;
			vip[6]=0;
		}
		
		// Only sets IsVip5 to true; nothing here sets it back to false.
		if(vip[5]==1)
		{
			Global.instance.IsVip5=true;
			print("vip5为true");
		}
		// The panel update runs only while ButtonVip1 is active. Every button is disabled first,
		// and then only unclaimed tiers are re-enabled.
		if(GameObject.Find("ButtonVip1"))
		{
			
			Text info=GameObject.Find("Textinfo").GetComponent<Text>();
			info.text="当前累积充值："+blvar.vipAllBuyMoney.ToString()+"￥";
			Button btn1=GameObject.Find("ButtonVip1").GetComponent<Button>();
			Button btn2=GameObject.Find("ButtonVip2").GetComponent<Button>();
			Button btn3=GameObject.Find("ButtonVip3").GetComponent<Button>();
			Button btn4=GameObject.Find("ButtonVip4").GetComponent<Button>();
			Button btn5=GameObject.Find("ButtonVip5").GetComponent<Button>();
			
			if(btn1){btn1.interactable=false;}
			if(btn2){btn2.interactable=false;}
			if(btn3){btn3.interactable=false;}
			if(btn4){btn4.interactable=false;}
			if(btn5){btn5.interactable=false;}
			
			if(vip[1]==1)
			{
				Text t1=GameObject.Find("TextbuyVip1").GetComponent<Text>();
				t1.text="已领取";
				btn1.interactable=false;
			}
			else
			{
				btn1.interactable=true;
			}
			if(vip[2]==1)
			{
				Text t2=GameObject.Find("TextbuyVip2").GetComponent<Text>();
				t2.text="已领取";
				btn2.interactable=false;
			}
			else
			{
				btn2.interactable=true;
			}
			if(vip[3]==1)
			{
				Text t3=GameObject.Find("TextbuyVip3").GetComponent<Text>();
				t3.text="已领取";
				btn3.interactable=false;
			}
			else
			{
				btn3.interactable=true;
			}
			if(vip[4]==1)
			{
				Text t4=GameObject.Find("TextbuyVip4").GetComponent<Text>();
				t4.text="已领取";
				btn4.interactable=false;
			}
			else
			{
				btn4.interactable=true;
			}
			if(vip[5]==1)
			{
				Text t5=GameObject.Find("TextbuyVip5").GetComponent<Text>();
				t5.text="已领取";
				btn5.interactable=false;
			}
			else
			{
				btn5.interactable=true;
			}
		}
		
	}
	
	/// <summary>
	/// Exits without a network connection. The five blocks are independent and only the one
	/// matching num can act.
	/// </summary>
	public void Vipbuy(int num)
	{
		Debug.Log("进入Vipbuy，int@"+num);
		if (!bmob_convar.isNet ()) {
			return;
		}
		
		// A tier is granted only if it is unclaimed and the lifetime total reaches its threshold:
		// 6, 29, 98, 198 or 500. For example, a total of 30 with num 2 grants 15000 gold and 120
		// stamina. An already claimed tier shows nothing but the log line.
		if(num==1&&vip[1]==0&&blvar.vipAllBuyMoney>=6)
		{
			Debug.Log("三条件符合！");
			GameObject dhkVip = GameObject.Find("PanelPay").transform.Find("dhk_vip_pay").gameObject;
			dhkVip.SetActive(true);
			// The flag is set before vipsave so the saved string records the claim, and
			// ReadVipInit runs last so the button shows as claimed.
			vip[1]=1;
			Text tt=GameObject.Find("OkTextVipTitle").GetComponent<Text>();
			Text t1=GameObject.Find("OkTextVip").GetComponent<Text>();
			tt.text="恭喜，领取成功！";
			t1.text="体力恢复+2/H    \n 体力MAX+4  \n 鱼饵+100 \n 体力+50\u0003";
			// Shop goods are loaded before adding 100 to shopGoods1 and saved afterwards, so the
			// increase is applied to current data and kept.
			yushibuffvar.shopLoadAll();
			yushibuffvar.shopGoods1.Count+=100;
			
			blvar.var_tili_int+=50;
			
			vipsave();
			yushibuffvar.shopSaveAll();
			blvar.SaveAll();
			bmob_convar.UpdateGame();
			blvar.RefreshData();
			ReadVipInit();
		}
		else
		{
			Debug.Log("1被点击 三条件不符合！");
			// Shown only for an unclaimed tier below its threshold, telling the player how much
			// more recharge is needed.
			if(num==1 && vip[1]==0 && blvar.vipAllBuyMoney<6)
			{
				GameObject dhkVip = GameObject.Find("PanelPay").transform.Find("dhk_vip_pay").gameObject;
				dhkVip.SetActive(true);
				Text t1=GameObject.Find("OkTextVip").GetComponent<Text>();
				t1.text="充值钻石满6元领取";
				Text tt=GameObject.Find("OkTextVipTitle").GetComponent<Text>();
				tt.text="金额不足！";
			}
		}
		
		if(num==2&&vip[2]==0&&blvar.vipAllBuyMoney>=29)
		{
			
			Debug.Log("2被点击 三条件符合！");
			
			GameObject dhkVip = GameObject.Find("PanelPay").transform.Find("dhk_vip_pay").gameObject;
			dhkVip.SetActive(true);
			
			Text tt=GameObject.Find("OkTextVipTitle").GetComponent<Text>();
			Text t2=GameObject.Find("OkTextVip").GetComponent<Text>();
			tt.text="恭喜，领取成功！";
			t2.text="体力恢复+6/H   \n体力最大值+24 \n水池容量+3 \n碳素竿(已转化1.5W金) \n体力+120";
			vip[2]=1;
			blvar.var_gold_int+=15000;
			blvar.var_tili_int+=120;
			vipsave();
			blvar.SaveAll();
			bmob_convar.UpdateGame();
			
			blvar.RefreshData();ReadVipInit();
		}
		else
		{
			Debug.Log("2被点击  三条件不符合！");
			if(num==2 && vip[2]==0 && blvar.vipAllBuyMoney<29)
			{
				GameObject dhkVip = GameObject.Find("PanelPay").transform.Find("dhk_vip_pay").gameObject;
				dhkVip.SetActive(true);
				Text t1=GameObject.Find("OkTextVip").GetComponent<Text>();
				t1.text="充值钻石满29元领取";
				Text tt=GameObject.Find("OkTextVipTitle").GetComponent<Text>();
				tt.text="金额不足！";
				
			}
		}
		
		if(num==3&&vip[3]==0&&blvar.vipAllBuyMoney>=98)
		{
			
			Debug.Log("3被点击 三条件符合！");
			GameObject dhkVip = GameObject.Find("PanelPay").transform.Find("dhk_vip_pay").gameObject;
			dhkVip.SetActive(true);
			Text tt=GameObject.Find("OkTextVipTitle").GetComponent<Text>();
			Text t3=GameObject.Find("OkTextVip").GetComponent<Text>();
			tt.text="恭喜，领取成功！";
			t3.text="体力恢复+11/H   \n体力最大值+60 \n水池容量+10 \n金币+19万  \n钛金竿（已转化为89钻）";
			vip[3]=1;
			blvar.var_gold_int+=190000;
			blvar.var_diamond_int+=89;
			vipsave();
			blvar.SaveAll();
			bmob_convar.UpdateGame();
			blvar.RefreshData();ReadVipInit();
			
			// Sends a bonus event to the Umeng analytics SDK; tiers 3, 4 and 5 report values 0, 1
			// and 4.
			GA.Bonus(0,GA.BonusSource.Source6);
		}
		else
		{
			Debug.Log("3被点击 三条件不符合！");
			if(num==3 && vip[3]==0 && blvar.vipAllBuyMoney<98)
			{
				GameObject dhkVip = GameObject.Find("PanelPay").transform.Find("dhk_vip_pay").gameObject;
				dhkVip.SetActive(true);
				Text t3=GameObject.Find("OkTextVip").GetComponent<Text>();
				t3.text="充值钻石满98元领取";
				Text tt=GameObject.Find("OkTextVipTitle").GetComponent<Text>();
				tt.text="金额不足！";
			}
		}
		
		if(num==4&&vip[4]==0&&blvar.vipAllBuyMoney>=198)
		{
			
			Debug.Log("4被点击 三条件符合！");
			GameObject dhkVip = GameObject.Find("PanelPay").transform.Find("dhk_vip_pay").gameObject;
			dhkVip.SetActive(true);
			
			Text tt=GameObject.Find("OkTextVipTitle").GetComponent<Text>();
			Text t4=GameObject.Find("OkTextVip").GetComponent<Text>();
			tt.text="恭喜，领取成功！";
			t4.text="体力恢复+15/H  (当前为21/H)  \n体力最大值+100 \n水池容量+18 \n金币+38万  \n水乡鲤（已转化为198钻）";
			
			vip[4]=1;
			blvar.var_gold_int+=380000;
			blvar.var_diamond_int+=198;
			vipsave();
			blvar.SaveAll();
			bmob_convar.UpdateGame();
			
			blvar.RefreshData();ReadVipInit();
			
			GA.Bonus(1,GA.BonusSource.Source6);
		}
		else
		{
			Debug.Log("4被点击 三条件不符合！"+num+vip[4]+blvar.vipAllBuyMoney);
			if(num==4 && vip[4]==0 && blvar.vipAllBuyMoney<198)
			{
				
				GameObject dhkVip = GameObject.Find("PanelPay").transform.Find("dhk_vip_pay").gameObject;
				dhkVip.SetActive(true);
				Text t4=GameObject.Find("OkTextVip").GetComponent<Text>();
				t4.text="充值钻石满198元领取";
				Text tt=GameObject.Find("OkTextVipTitle").GetComponent<Text>();
				tt.text="金额不足！";
			}
		}
		
		if (num == 5 && vip [5] == 0 && blvar.vipAllBuyMoney >= 500) {
			
			Debug.Log ("5被点击 三条件符合！");
			GameObject dhkVip = GameObject.Find("PanelPay").transform.Find ("dhk_vip_pay").gameObject;
			dhkVip.SetActive (true);
			
			Text tt = GameObject.Find ("OkTextVipTitle").GetComponent<Text> ();
			Text t5 = GameObject.Find ("OkTextVip").GetComponent<Text> ();
			tt.text = "恭喜，领取成功！";
			t5.text = "体力恢复+18/H  (当前为24/H)  \n体力最大值+120 \n水池容量+25 \n金币+600000万  \n钻石+ 400枚）";
			
			vip [5] = 1;
			blvar.var_gold_int += 600000;
			blvar.var_diamond_int += 400;
			vipsave ();
			blvar.SaveAll ();
			bmob_convar.UpdateGame ();
			
			blvar.RefreshData ();
			ReadVipInit ();
			
			GA.Bonus (4, GA.BonusSource.Source6);
		} else {
			Debug.Log ("5被点击 三条件不符合！" + num + vip [5] + blvar.vipAllBuyMoney);
			if (num == 5 && vip [5] == 0 && blvar.vipAllBuyMoney < 500) {
				GameObject dhkVip = GameObject.Find("PanelPay").transform.Find ("dhk_vip_pay").gameObject;
				dhkVip.SetActive (true);
				Text t5 = GameObject.Find ("OkTextVip").GetComponent<Text> ();
				t5.text = "充值钻石满500领取";
				Text tt = GameObject.Find ("OkTextVipTitle").GetComponent<Text> ();
				tt.text = "金额不足！";
			}
		}
		
	}
	
	/// <summary>
	/// Normalises each flag so anything other than 1 becomes 0. It then writes the same seven-entry
	/// string to blvar.vipinfo and to the "vipinfo" preference in the format ReadVipInit parses.
	/// </summary>
	public void vipsave()
	{
		
		if(vip[0]!=1)
		{
			vip[0]=0;
		}
		if(vip[1]!=1)
		{
			vip[1]=0;
		}
		if(vip[2]!=1)
		{
			vip[2]=0;
		}
		if(vip[3]!=1)
		{
			vip[3]=0;
		}
		if(vip[4]!=1)
		{
			vip[4]=0;
		}
		if(vip[5]!=1)
		{
			vip[5]=0;
		}
		if(vip[6]!=1)
		{
			vip[6]=0;
		}
		blvar.vipinfo="0="+vip[0]+"|1="+vip[1]+"|2="+vip[2]+"|3="+vip[3]+"|4="+vip[4]+"|5="+vip[5]+"|6="+vip[6];
		PlayerPrefs.SetString("vipinfo","0="+vip[0]+"|1="+vip[1]+"|2="+vip[2]+"|3="+vip[3]+"|4="+vip[4]+"|5="+vip[5]+"|6="+vip[6]);
		PlayerPrefs.Save ();
	}
	#endregion
	
	
	/// <summary>
	/// Reloads the flags and applies tier stats in ascending order, so the highest claimed tier
	/// wins. For example, with tiers 2 and 4 claimed the result is tilimaxvip 100, tiliadd 20 and
	/// pool 33. With no tier claimed, the existing blvar values are kept.
	/// </summary>
	public void VipInit()
	{
		Debug.Log ("进入vipinit");
		ReadVipInit();
		if (vip[1]==1) {
			GamesManager.Instance.isVIP=true;
			blvar.var_tilimaxvip_int=4;
			blvar.var_tiliadd_int=7;
		}
		if (vip[2]==1) {
			GamesManager.Instance.isVIP=true;
			blvar.var_tilimaxvip_int=24;
			blvar.var_tiliadd_int=11;
			blvar.var_ShuiChiMaxCount_int=18;
		}
		if (vip[3]==1) {
			GamesManager.Instance.isVIP=true;
			blvar.var_tilimaxvip_int=60;
			blvar.var_tiliadd_int=16;
			blvar.var_ShuiChiMaxCount_int=25;
		}
		if (vip[4]==1) {
			GamesManager.Instance.isVIP=true;
			blvar.var_tilimaxvip_int=100;
			blvar.var_tiliadd_int=20;
			blvar.var_ShuiChiMaxCount_int=33;
		}
		if (vip[5]==1) {
			GamesManager.Instance.isVIP=true;
			blvar.var_tilimaxvip_int=120;
			blvar.var_tiliadd_int=23;
			blvar.var_ShuiChiMaxCount_int=40;
		}
		// The maximum is 30 plus the level plus the VIP bonus; level 10 at tier 4 gives 140.
		blvar.var_tilimax_int=30+blvar.var_level_num+blvar.var_tilimaxvip_int;
		GameObject.Find ("TexttiliMAX").GetComponent<Text>().text="/"+blvar.var_tilimax_int;
		
	}
	
	/// <summary>
	/// Builds an order description and calls the Android activity's SubmitOrders_Android with seven
	/// strings. The player's objid is used as the order id, and zffs is passed as text.
	/// </summary>
	public void SubmitOrders_U3dToAndroid(int zffs)
	{
		Debug.Log(zffs+var_money_double.ToString()+var_huobi_string);
		string shopinfo = "商品" + var_huobi_string + "昵称" + PlayerPrefs.GetString("user_string") + "ID" + bmob_convar.objid
			+ "_版本" + bmob_convar.VersionLocalQD + "_等级" + blvar.var_level_num + "_条数" + blvar.var_fishnum_int + "_原钻" + blvar.var_diamond_int;
		string dingdan = bmob_convar.objid;
		Debug.Log ("shopinfo准备发送的商品信息为@" + shopinfo);
		
		Debug.Log("dingdan@"+dingdan+"var_money_double.ToString()@"+var_money_double.ToString()+"var_huobi_string@"+var_huobi_string+"zffs@"+zffs);
		
		AndroidJavaClass ajo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = ajo.GetStatic<AndroidJavaObject>("currentActivity");
		// The arguments are matched by position to the Java method, so their order and count must
		// stay as they are.
		currentActivity.Call("SubmitOrders_Android","shanghuhao",dingdan,var_money_double.ToString(),var_huobi_string,shopinfo,"url",zffs.ToString());
		
	}
	
	/// <summary>
	/// "0" shows a cancel notice and "1" shows an error dialog; any other value does nothing.
	/// </summary>
	public void Result(string a)
	{
		Debug.Log("进入Result");
		if(a =="0" )
		{
			blvar.open_xxk_piao2 ("支付取消");
		}
		if (a=="1")
		{
			blvar.open_ok_dhk ("对不起，发生错误，请联系客服");
			return;
		}
	}
	
	
	public void initPay() {
		blvar.open_xxk_piao2 ("initPay");

		if (isAndroid) {
			// Skipped entirely off Android; otherwise it starts requestCode at 100 and calls the
			// static init on the Java class.
			requestCode = 100;
			BmobPayClass = new AndroidJavaClass ("c.b.Unity");
			BmobPayClass.CallStatic ("init", "YOUR_BMOB_APP_ID");
		}
	}

	/// <summary>
	/// Hides the dialog if it is active. Because GameObject.Find cannot see the now-inactive
	/// object, the second check then reactivates it through Canvas_pay, so the dialog ends up
	/// shown.
	/// </summary>
	public void IsBmobPay()
	{
		if (GameObject.Find ("dhk_pay_zfborwx")) {
			GameObject.Find ("dhk_pay_zfborwx").SetActive (false);
		}
		
		if(!GameObject.Find("dhk_pay_zfborwx")) {
			GameObject.Find ("Canvas_pay").transform.Find ("dhk_pay_zfborwx").gameObject.SetActive (true);
		} 
	}

	/// <summary>
	/// num 1 sets the flag to true; 2 or any other value leaves it false. It records a summary in
	/// Global.instance.objectidInfo and then sends the order.
	/// </summary>
	public void pay(int num)
	{
		print("进入pay,num:"+num);
		bool WxOrZfb=false;
		if (num == 1) {
			WxOrZfb = true;
		}
		if (num == 2) {
			WxOrZfb = false;
		}
		Global.instance.objectidInfo = var_huobi_string + "," + PlayerPrefs.GetString ("user_string") + "," 
			+ bmob_convar.VersionLocalQD + "-等:" + blvar.var_level_num + "-条:" + blvar.var_fishnum_int + "-钻:" + blvar.var_diamond_int;
		U2ASendPayInfo (WxOrZfb);
	}

	private void query()
	{
		if (!isAndroid) {
			payInfo = "不是Android平台，无法使用Android支付sdk";
			return;
		}
		
		// Passes this object's name so the Java side can send its reply back to it, together with
		// a fresh request code.
		BmobPayClass.CallStatic("query",null,orderId,base.gameObject.name,requestCode++);
	}
	
	/// <summary>
	/// Pulls the error code out of the callback text by splitting on both markers at once. For
	/// example, {"code":-3,"callback":...} splits into {", -3 and the rest, so infos[1] is "-3".
	/// </summary>
	private void Fail(string info)
	{
		var_Succeed_bool = false;
		print(info);
		payInfo += "\n支付／查询失败";
		string str = info;
		string[] infos = str.Split(new string[] { "code\":", ",\"callback" }, StringSplitOptions.RemoveEmptyEntries);
		if (infos [1] == "-3") {

			// The install-plugin dialog is opened only if it is not already active, and it is
			// found through Canvas because it is inactive.
			bool isGO = GameObject.Find ("dhk_ok_installWXPlugin");
			if(!isGO) {
				GameObject go = GameObject.Find ("Canvas");
				GameObject go2 = go.transform.Find ("pay_pos/Canvas_pay/dhk_ok_installWXPlugin").gameObject;
				go2.SetActive (true);
			}
		}
	}
	



	//调用安卓方法
	public void U2ASendPayInfo(bool WxOrZfb)
	{
		// Calls the activity's U2APay with product name, price, pay-method flag, diamond count and
		// a detail string. The detail string ends with a local timestamp in yyyy-MM-dd HH-mm-ss
		// form.
		print("进入U2ASendPayInfo："+var_huobi_string+var_money_double+WxOrZfb);
		
		AndroidJavaClass ajo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = ajo.GetStatic<AndroidJavaObject>("currentActivity");
		string str2Andoird = var_huobi_string +"-名:"+ PlayerPrefs.GetString("user_string") +"-版"+ bmob_convar.VersionLocalQD + "-等" 
			+ blvar.var_level_num + "-条" + blvar.var_fishnum_int + "-体" + blvar.var_tili_int
				+ "-金" + blvar.var_gold_int + "-钻" + blvar.var_diamond_int + "-时" + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss");
		currentActivity.Call("U2APay",var_huobi_string,var_money_double,WxOrZfb,var_num_int,str2Andoird);
		
	}
	
	/// <summary>
	/// Stores the pending order as "id|0|count", where the middle field 0 means the diamonds have
	/// not been granted yet. isorderId reads this record and A2Uquery flips it to 1.
	/// </summary>
	public void A2UorderId(string orderId)
	{
		PlayerPrefs.SetString ("orderId", orderId);
		PlayerPrefs.SetInt ("orderIdDiamond",var_num_int);
		PlayerPrefs.SetString ("orderIdArr",orderId+"|"+0+"|"+var_num_int);//存储订单，0未发放，1发放
		//发放指先增加到钻石上，反馈订单状态，然后修改为已发放
		PlayerPrefs.Save ();
	}
	
	/// <summary>
	/// Does nothing off Android. It sets Global.instance.isUquery and asks the activity's
	/// OrderIsGet for the order state.
	/// </summary>
	public void query2()
	{
		print("进入二次订单查询");
		if (!isAndroid) {
			print("不为安卓，返回");
			return;
		}

		Global.instance.isUquery = true;

		AndroidJavaClass ajo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = ajo.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("OrderIsGet");
	}
	
	/// <summary>
	/// Expects "SUCCESS|count" or "&lt;status&gt;|NOTPAY". On success the diamonds are added first,
	/// then the price is looked up from the count; for example "230" gives 68. A count that is not
	/// in the table leaves the previous var_money_double.
	/// </summary>
	public void A2Uquery(string str)
	{
		string[] str2 = str.Split ("|" [0]);
		if (str2 [0] == "SUCCESS") {
			var_num_int = int.Parse(str2 [1]);
			var_Succeed_bool = true;
			payInfo += "\n支付／查询成功";
			int oldDiamond=blvar.var_diamond_int;//记录原始钻石

			//先增加
			blvar.var_diamond_int += var_num_int;
			if (str2 [1] == "18") {
				var_money_double = 6;
			}
			if (str2 [1] == "38") {
				var_money_double = 12;
			}
			if (str2 [1] == "98") {
				var_money_double = 30;
			}
			if (str2 [1] == "230") {
				var_money_double = 68;
			}
			if (str2 [1] == "690") {
				var_money_double = 198;
			}
			if (str2 [1] == "1800") {
				var_money_double = 500;
			}
			// The price is truncated to int before it is added to the lifetime total that the VIP
			// thresholds are checked against.
			blvar.vipAllBuyMoney += (int)var_money_double;
			blvar.SaveAll ();
			ReadVipInit ();
			blvar.RefreshData ();
			bmob_convar.UpdateGame ();

			blvar.open_ok_dhk ("支付成功！钻石+" + str2 [1]);
			blvar.RefreshData ();

			//存储订单状态，改为发放：1；
			PlayerPrefs.SetString ("orderIdArr", PlayerPrefs.GetString ("orderId") + "|" + 1 + "|" + PlayerPrefs.GetInt ("orderIdDiamond"));

			PlayerPrefs.DeleteKey("fishitemFZB");
			PlayerPrefs.DeleteKey ("fzb_savedatetime");
			PlayerPrefs.Save ();

			AndroidJavaClass ajo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = ajo.GetStatic<AndroidJavaObject>("currentActivity");

			// Only when the diamond total actually changed (a count above zero) are the purchase
			// reported to analytics, the order saved on the Android side and a new order id
			// created.
			if(oldDiamond!=blvar.var_diamond_int)
			{
				Umeng.GA.Pay(var_money_double,2,var_num_int);
				blvar.open_xxk_piao2 ("oldDiamond<var_diamond_int");
				//只有钻石增加，才保存订单
				currentActivity.Call ("U2AsaveorderIdinfo");

				bmob_convar.createOrderId();
			} else {
				blvar.open_xxk_piao2("没二次查询");
			}
		}
		// Checked separately from SUCCESS; any reply with "NOTPAY" as its second field shows the
		// unpaid notice.
		if(str2[1]=="NOTPAY")
		{
			blvar.open_xxk_piao2 ("订单未支付");
		}
	}
	/// <summary>
	/// Returns 2 if any of the three order keys is missing, 0 or 1 from the middle field of
	/// "orderIdArr", and 3 for any other middle value.
	/// </summary>
	public int isorderId()//0(未发放)，1(已发放)，2(无订单)
	{
		if (!PlayerPrefs.HasKey ("orderIdArr") || !PlayerPrefs.HasKey ("orderId") 
			|| !PlayerPrefs.HasKey("orderIdDiamond")) {
			return 2;
		}
		
		string[] str=PlayerPrefs.GetString ("orderIdArr").Split("|"[0]);

		if (str[1]=="0") {
			return 0;
		}
		if (str[1]=="1") {
			return 1;
		}
		
		return 3;
	}
}
