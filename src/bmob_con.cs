/*
 * Connects the game to the Bmob cloud backend. It signs users up and logs them in, pulls the
 * player's save row from the GameScore table into the FishingGame and yushibuff components, pushes
 * local progress back, and builds the leaderboard and HeiKengTable ranking panels. Start runs
 * NetTest, which calls AutoLogin when there is no SDK session. A successful login saves the
 * credentials to PlayerPrefs and starts LoadAllNet, which finds the row by playerName and hands
 * off to GetGame1; GetGame1 then runs either create() or GetGame, and GetGame ends in RefreshData.
 * Most steps are chained through asynchronous callbacks and Invoke delays, and they share state
 * through PlayerPrefs keys such as user_string, GCObjectNet and objid.
 */
using Umeng;//UMENG SDK 引用
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using cn.bmob.io;
using cn.bmob.tools;
using cn.bmob.api;
using cn.bmob.exception;
using cn.bmob.response;
using cn.bmob.http;
using LitJson;
/// <summary>
/// Expects a BmobUnity component on the same GameObject. The blvar, yushibuffvar, BmobPayConsolevar
/// and FishItemvar references are assigned in the inspector, and the methods below use them
/// directly.
/// </summary>
public class bmob_con : MonoBehaviour
{//功能类，判断的登陆、注册等功能

	/// <summary>
	/// Row slots written by top_4, which fills indices 1 to 49 twice: first for the weight panel,
	/// then for the count panel, overwriting the same slots.
	/// </summary>
	public GameObject[] WeightTopData = new GameObject[52];//排名的TEXT_ID
	public GameObject[] topbuttonArray = new GameObject[55];

	/// <summary>
	/// Fish count and total weight as last read from the server in GetGame. UpdateGame and
	/// UpdateScore refuse to upload when either local value is below these, so a local state
	/// smaller than the server's is never pushed over it.
	/// </summary>
	public int var_fishnum_int_net;
	public int var_fishweight_int_net;
	/// <summary>
	/// Assigned in Start from this GameObject. Every network call in the class goes through it, so
	/// none of the request methods work before Start has run.
	/// </summary>
	static BmobUnity Bmob;
	/// <summary>
	/// GameScore holds one save row per player and is updated in place; GameLog gets a new row on
	/// every UpdateGame, which gives one history entry per upload.
	/// </summary>
	private static String TABLENAMEGameScore = "GameScore";//排行数据库
	private static String TABLENAMEGameLog = "GameLog";//排行数据库
	private static String TABSCORELIST = "ScoreList";//排行数据库

	/// <summary>
	/// Holds the live gold, stamina, diamond, fish and VIP values. GetGame overwrites them with
	/// server data, and UpdateGame and create read them for upload.
	/// </summary>
	public FishingGame blvar;//将bl_data作为变量引入
	public yushibuff yushibuffvar;
	public BmobPayConsole BmobPayConsolevar;
	public FishItem FishItemvar;
	/// <summary>
	/// Mirrored into Global.instance.isLogin wherever it is set. isNetAndLoginGood and logingood
	/// read the global copy, not this field.
	/// </summary>
	public bool isLogin;//是否已经登陆
	public string LogUpdateString_local;
	/// <summary>
	/// Set from the server's LogUpdateNum in GetGame and raised by one on each UpdateGame. GetGame1
	/// treats an empty objid together with a value below 1 as a brand-new account.
	/// </summary>
	public int LogUpdateNum_local;

	/// <summary>
	/// Filled after signup or login and written by SaveAll. Whether the user_string key exists in
	/// PlayerPrefs is what the rest of the class uses to tell an account player from an offline
	/// one.
	/// </summary>
	private string user_string;//与game文件中的定义需相同，否则存储会出现问题的
	private string password_string;
	private string email_string;
	private string objectid_local;
	/// <summary>
	/// Set to true once GetGame has read the row successfully. Elsewhere it is only written into
	/// log text.
	/// </summary>
	public bool IsUpdate;//数据是否为空

	//时间对象
	public DateTime ServerLoginTime;//服务器登陆时间
	/// <summary>
	/// ServerLoginTime takes the user record's updatedAt on each login; LocalUpdateTime is stamped
	/// with the device clock on each UpdateGame.
	/// </summary>
	public DateTime LocalUpdateTime;//上次上传时间

	//版本查询
	public float VersionLocal;
	/// <summary>
	/// Copied from GamesManager in Start; Version1 compares VersionLocal with the server's version
	/// string.
	/// </summary>
	public float VersionLocalQD;
	/// <summary>
	/// NetNewVersion and UpdateUrl are parsed out of respstring by Version1; VersionDown opens
	/// UpdateUrl.
	/// </summary>
	public string NetNewVersion;
	public string UpdateUrl;
	/// <summary>
	/// Only changes which failure message UpdateGame and UpdateScore show.
	/// </summary>
	public bool UpdateModel;
	/// <summary>
	/// Set by Version1. The lasting switch is the PlayerPrefs key of the same name, which topf5
	/// checks before opening the leaderboard.
	/// </summary>
	public bool LoginPaySwitch;

	/// <summary>
	/// objectId of the player's GameScore row, found by LoadAllNet. If it is empty, GetGame1
	/// creates a row; otherwise the value is copied to the GCObjectNet key, which the uploads
	/// target, and SaveAll stores it under the objid key that topf5 reads.
	/// </summary>
	public string objid;
	public GameObject ButtonTopPperfab;//top按钮预设
	public GameObject HeiKengTopButtonPerfab;//top按钮预设
	public GameObject Panel_topPerfab;//排行榜预设
	public GameObject Panel_top;//排行榜ID

	/// <summary>
	/// Reloaded from PlayerPrefs at the start of each upload, so the stored key, not this field, is
	/// the source of truth.
	/// </summary>
	public string GCObjectNet;
	/// <summary>
	/// Set to true after a successful signup.
	/// </summary>
	private bool isNewregister;
	/// <summary>
	/// Retry counter for getHeiKengArray. It is reset to 0 when the method gives up.
	/// </summary>
	public int RetryCount;
	public GameObject piao_box_fab;
	/// <summary>
	/// Raw text of the Version endpoint response. It is cached under the PlayerPrefs key respstring
	/// so that later Version calls in the same session can parse it without a request.
	/// </summary>
	public string respstring;
	/// <summary>
	/// myfishweight, mytopcount and myfishcount are filled by topf5 and topf5_2 for the "my rank"
	/// line.
	/// </summary>
	public BmobInt myfishweight;
	public int mytopcount;
	public BmobInt myfishcount;
	/// <summary>
	/// Flat string arrays read by top_4, four entries per leaderboard row.
	/// </summary>
	public string[] WeightTopDatasArray1;
	public string[] WeightTopDatasArray2;
	public string[] WeightTopDatasArray3;

	/// <summary>
	/// Order matters here. The version values must be copied before NetTest, because AutoLogin can
	/// reach Version1, which compares VersionLocal. Bmob must be found before NetTest, because
	/// AutoLogin sends requests through it.
	/// </summary>
	void Start()
	{
		VersionLocal = GamesManager.Instance.VersionLocal;
		VersionLocalQD = GamesManager.Instance.VersionLocalQD;
		BmobDebug.Register(print);//调试输出，将console里面的内容反馈出来
		BmobDebug.level = cn.bmob.tools.BmobDebug.Level.TRACE;

		Bmob = this.gameObject.GetComponent<BmobUnity>();

		NetTest();
	}


	/// <summary>
	/// Toggles the RedPion marker under the index panel's user button. It is shown when no account
	/// is logged in and hidden after a login. Each branch first checks a guard object by name, so
	/// nothing happens if that object is not active in the scene.
	/// </summary>
	void ShowRadPion(bool bo)
	{
		Debug.Log("进入ShowRadPion@" + bo);
		if (bo == true)
		{
			if (GameObject.Find("index"))
			{
				GameObject indexPanel = GameObject.Find("index");
				GameObject RedPion = indexPanel.transform.Find("user button/RedPion").gameObject;
				RedPion.SetActive(true);
			}
		}
		else
		{
			if (GameObject.Find("user button"))
			{
				GameObject indexPanel = GameObject.Find("index");
				GameObject RedPion = indexPanel.transform.Find("user button/RedPion").gameObject;
				RedPion.SetActive(false);

			}
		}
	}

	//判断当前场景与登陆状态，未登陆则自动登陆
	public void NetTest()
	{
		// Build index 1 is skipped entirely, so entering that scene never starts a login. In other
		// scenes the SDK's CurrentUser session decides whether AutoLogin runs.
		print("进入NetTest");
		if (SceneManager.GetActiveScene().buildIndex == 1)
		{
			print("位于钓鱼场景，不在判断");
			return;
		}

		if (BmobUser.CurrentUser != null)
		{
			print("网络正常，且用户已登陆");
		}
		else
		{
			print("用户未登陆，下面自动登陆");
			AutoLogin();
		}
	}


	//判读是联网了吗
	public bool isNet()
	{
		// Only reads Unity's reachability flag, which tells whether a network route exists, not
		// whether the Bmob server answers.
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			Debug.Log("网络有问题");
			return false;
		}
		else
		{
			Debug.Log("网络正常");
			return true;
		}
	}

	//判读是联网了吗，下载登陆了
	public bool isNetAndLoginGood()
	{
		//判断是否有保存之前登陆过至本地的信息
		print("进入isNetAndLoginGood");
		// Players without a saved account get true at once, so callers go ahead with no network
		// test. For saved accounts it requires Global.instance.isLogin plus reachability, and on
		// success it shows the Canvas loadingmask and leaves it visible.
		if (!PlayerPrefs.HasKey("user_string"))
		{
			return true;
		}
		//如果有，且登陆了
		if (PlayerPrefs.HasKey("user_string") && Global.instance.isLogin)
		{
			Debug.Log("用户登陆了,且，用户有存档,CurrentUser=" + BmobUser.CurrentUser);
			//下面开始判断是不是网络的问题
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				Debug.Log("网络有问题");
				blvar.open_xxk_piao2("请检测网络,再重试");
				return false;
			}
			else
			{
				Debug.Log("网络正常，显示MASK，返回真");
				GameObject loadingmask = GameObject.Find("Canvas").transform.Find("loadingmask").gameObject;
				loadingmask.SetActive(true);
				return true;
			}
		}
		else
		{
			blvar.open_xxk_piao2("需要登陆");
			print("登陆，BmobUser.CurrentUser：isLogin:" + isLogin + "Global.instance.isLogin:" + Global.instance.isLogin);

			return false;
		}
	}

	/// <summary>
	/// Reads the three signup Text fields and rejects a username equal to the password before any
	/// request, then registers asynchronously. On success the credentials are stored, and AutoLogin
	/// logs in again with them from PlayerPrefs.
	/// </summary>
	public void Signup()
	{
		print("Signup()");
		Text Text_signup_user = GameObject.Find("Text_signup_user").GetComponent<Text>();
		Text Text_signup_password = GameObject.Find("Text_signup_password").GetComponent<Text>();
		Text Text_signup_email = GameObject.Find("Text_signup_email").GetComponent<Text>();

		//第一种方式 , 自定义类
		MyBmobUser user = new MyBmobUser();
		user.username = Text_signup_user.text;
		user.password = Text_signup_password.text;
		user.email = Text_signup_email.text;
		// The custom MyBmobUser columns start at zero so that the new user record carries them.
		user.life = 0;
		user.attack = 0;

		// Only the identical username and password case is checked locally; every other rule is
		// left to the server, whose error message is shown.
		if (user.username == user.password)
		{
			blvar.open_ok_dhk("昵称密码不能相同，请重试");
			return;
		}


		Bmob.Signup<MyBmobUser>(user, (resp, exception) =>
		{
			if (exception != null)
			{
				print("注册失败, 失败原因为： " + exception.Message);
				blvar.open_ok_dhk("注册失败，可以尝试更换邮箱，帐号密码不能相同，且不小于6位，请重试！" + exception.Message);
			}
			else
			{
				print("注册成功");
				user_string = user.username;
				password_string = user.password;
				email_string = user.email;

				// SaveAll must run before AutoLogin, because AutoLogin reads user_string and
				// password_string from PlayerPrefs rather than from these fields.
				isNewregister = true;//标记为新用户
				SaveAll();
				AutoLogin();
				blvar.open_ok_dhk("恭喜！注册成功，已成功登陆！");
				// Umeng analytics event for the registration, tagged with the local VersionLocalQD
				// value.
				GA.Event("register", GamesManager.Instance.VersionLocalQD.ToString()); //事件对象设定 ，应用安装事件触发
				logingood();
				CloseAllLoginBox();
			}
		});
	}

	//服务器里面排行记录
	public void UpDateHeiKengTable(int levelNum)
	{
		// Creates one HeiKengTable row per call from PlayerPrefs keys prefixed with HeiKengTables
		// and the level number; level 3, for example, reads HeiKengTables3_fishNum and
		// HeiKengTables3_timeSpend. It needs a live BmobUser.CurrentUser. The row starts with
		// IsGetBonus 0 and carries GCObject, the player's GameScore row id.
		BmobGameObject game = new BmobGameObject();

		game.playerName = BmobUser.CurrentUser.username;
		game.fishnum_HK = PlayerPrefs.GetInt("HeiKengTables" + levelNum + "_fishNum");
		game.level_HK = levelNum;
		// Convert.ToInt32 rounds the stored float seconds to the nearest whole number, with halves
		// going to even: 125.5 becomes 126 and 124.5 becomes 124.
		game.timeSpend_HK = Convert.ToInt32(PlayerPrefs.GetFloat("HeiKengTables" + levelNum + "_timeSpend"));
		game.GCObject = PlayerPrefs.GetString("GCObjectNet");
		game.IsGetBonus = 0;
		print("GCObjectNet" + game.GCObject);

		game.weight_HK = PlayerPrefs.GetInt("HeiKengTables" + levelNum + "_fish50Weight");
		// The start-date key must hold a parseable date string; a missing key reads as an empty
		// string, and Convert.ToDateTime throws on it before the request is sent.
		game.fishNum50StartDate = Convert.ToDateTime(PlayerPrefs.GetString("HeiKengTables" + levelNum + "_fishNum50StartDate"));
		Bmob.Create("HeiKengTable", game, (resp, exception) =>
				{
					if (exception != null)
					{
						print("保存失败, 失败原因为： " + exception.Message);
					}
					else
					{
						print("黑坑数据上传成功：" + resp.ToString());
					}
				});
		// The Create callback runs later, so reaching this line does not mean the upload finished.
		print("程序返回BOOL程序返回");

	}

	//读取服务器里面排行记录
	public void getHeiKengArray()
	{
		// Calls the HeiKengTop cloud function and renders up to five rows for each of levels 1 to
		// 5 into the parents HeiKengTopprent1 to HeiKengTopprent5. A response that looks empty is
		// retried by calling this method again. Once the counter passes 3, it shows a message,
		// resets the counter and destroys the HeiKengTop panel.
		if (isNetAndLoginGood() != true)
		{
			return;
		}
		// The endpoint answer arrives as a Hashtable whose "results" entry holds the list as JSON
		// text.
		Bmob.Endpoint<System.Collections.Hashtable>("HeiKengTop", (resp, exception) =>
		{
			if (exception != null)
			{
				print("查询失败, 失败原因为： " + exception.Message);

			}
			else
			{
				print("云端返回对象为resp.data： " + resp.data);
				print("云端返回对象为resp.data： " + resp);
				System.Collections.Hashtable data = resp.data;

				print("resp.key" + data["results"]);
				print("test.Keys.Count:" + data.Keys.Count);

				// Checked before the retry branches. Trace: the first bad answer raises the
				// counter to 1 and retries, and so on up to 4; the next answer then hits this
				// check. At most five requests are made per call.
				if (RetryCount > 3)
				{
					blvar.open_ok_dhk("无法拉取排行，请24点后再来查看");
					RetryCount = 0;
					if (GameObject.Find("HeiKengTop"))
					{
						GameObject heiKengTop = GameObject.Find("HeiKengTop");
						Destroy(heiKengTop);
					}
					return;
				}

				// An answer with exactly two keys is treated as carrying no usable result list and
				// is retried.
				if (data.Keys.Count == 2)
				{
					print("已重新拉取已重新拉取已重新拉取已重新拉取已重新拉取已重新拉取已重新拉取已重新拉取已重新拉取已重新拉取已重新拉取已重新拉取");
					RetryCount++;
					getHeiKengArray();
					return;
				}
				string jsonString = data["results"].ToString();

				var jd = JsonMapper.ToObject(jsonString);
				print("jd" + jd.Count);

				if (RetryCount > 3)
				{
					blvar.open_ok_dhk("无法拉取排行，数据在0点之后刷新");
					RetryCount = 0;
					if (GameObject.Find("HeiKengTop"))
					{
						GameObject heiKengTop = GameObject.Find("HeiKengTop");
						Destroy(heiKengTop);
					}
					return;
				}

				// A parsed list of zero or one entries also counts as a failed pull, so a ranking
				// with a single row is never drawn.
				if (jd.Count == 0 || jd.Count == 1)
				{
					print("102,数据拉取失败，jd.Count == 0");
					RetryCount++;
					getHeiKengArray();
					return;
				}



				// Rows are used in the order the server returns them; the rank numbers come only
				// from that order.
				List<BmobGameObject> GameResutlt = JsonMapper.ToObject<List<BmobGameObject>>(jsonString);

				// One counter per level. The "<= 4" tests let a counter rise from 0 to 5, so each
				// level panel gets at most five rows; extra rows for that level are ignored.
				int top1Num = 0;
				int top2Num = 0;
				int top3Num = 0;
				int top4Num = 0;
				int top5Num = 0;

				foreach (BmobGameObject i in GameResutlt)
				{
					print(i.level_HK);

					// Each of the five level blocks repeats this layout, and only the parent
					// object and the reward amounts differ. Rows 1 to 5 get 50/40/30/20/10 on
					// level 1, 75/50/40/30/20 on level 2, 100/70/60/50/40 on level 3,
					// 125/90/80/70/60 on level 4, and 150/110/100/90/80 on level 5.
					if (i.level_HK.Get() == 1 && top1Num <= 4)
					{
						top1Num++;
						GameObject gameDes = Instantiate(HeiKengTopButtonPerfab);
						gameDes.transform.SetParent(GameObject.Find("HeiKengTopprent1").transform, false);
						Text TextTopData1 = gameDes.transform.Find("TextTopData1").GetComponent<Text>();
						Text TextTopData2 = gameDes.transform.Find("TextTopData2").GetComponent<Text>();
						Text TextTopData3 = gameDes.transform.Find("TextTopData3").GetComponent<Text>();
						Text TextTopData4 = gameDes.transform.Find("TextTopData4").GetComponent<Text>();

						TextTopData2.text = i.playerName;
						TextTopData3.text = i.weight_HK.ToString();
						// Splits the stored seconds into parts. For 3725: hour = 1, minute = (3725
						// - 3600) / 60 = 2, second = 3725 - 3600 - 120 = 5, shown as 1时2分5秒. Under
						// an hour the hour part is left out, e.g. 125 gives 2分5秒.
						int hour = i.timeSpend_HK.Get() / 3600;
						int minute = (i.timeSpend_HK.Get() - hour * 3600) / 60;
						int second = i.timeSpend_HK.Get() - hour * 3600 - minute * 60;
						TextTopData4.text = minute + "分" + second + "秒";
						if (hour >= 1)
						{
							TextTopData4.text = hour + "时" + minute + "分" + second + "秒";
						}

						//每个字符在KEY下面的结构
						if (top1Num == 1)
						{
							TextTopData1.text = "1";
							gameDes.transform.Find("TextTopData1/ImageHuangGuan").gameObject.SetActive(true);
							gameDes.transform.Find("TextTopData5").GetComponent<Text>().text = "50钻";
							// The button name packs objectId, GCObject, IsGetBonus and the row's
							// reward amount, joined by underscores, so a click handler can recover
							// them by splitting the name.
							gameDes.name = i.objectId + "_" + i.GCObject + "_" + i.IsGetBonus + "_" + 50;
						}
						if (top1Num == 2)
						{
							TextTopData1.text = "2";
							gameDes.transform.Find("TextTopData1/ImageHuangGuan").gameObject.SetActive(false);
							gameDes.transform.Find("TextTopData5").GetComponent<Text>().text = "40钻";
							gameDes.name = i.objectId + "_" + i.GCObject + "_" + i.IsGetBonus + "_" + 40;
						}
						if (top1Num == 3)
						{
							TextTopData1.text = "3";
							gameDes.transform.Find("TextTopData1/ImageHuangGuan").gameObject.SetActive(false);
							gameDes.transform.Find("TextTopData5").GetComponent<Text>().text = "30钻";
							gameDes.name = i.objectId + "_" + i.GCObject + "_" + i.IsGetBonus + "_" + 30;
						}
						if (top1Num == 4)
						{
							TextTopData1.text = "4";
							gameDes.transform.Find("TextTopData1/ImageHuangGuan").gameObject.SetActive(false);
							gameDes.transform.Find("TextTopData5").GetComponent<Text>().text = "20钻";
							gameDes.name = i.objectId + "_" + i.GCObject + "_" + i.IsGetBonus + "_" + 20;
						}
						if (top1Num == 5)
						{
							TextTopData1.text = "5";
							gameDes.transform.Find("TextTopData1/ImageHuangGuan").gameObject.SetActive(false);
							gameDes.transform.Find("TextTopData5").GetComponent<Text>().text = "10钻";
							gameDes.name = i.objectId + "_" + i.GCObject + "_" + i.IsGetBonus + "_" + 10;
						}
					}

					// Same as the level 1 block, parented under HeiKengTopprent2 with the level 2
					// amounts.
					if (i.level_HK.Get() == 2 && top2Num <= 4)
					{
						top2Num++;
						GameObject gameDes = Instantiate(HeiKengTopButtonPerfab);
						gameDes.transform.SetParent(GameObject.Find("HeiKengTopprent2").transform, false);
						Text TextTopData1 = gameDes.transform.Find("TextTopData1").GetComponent<Text>();
						Text TextTopData2 = gameDes.transform.Find("TextTopData2").GetComponent<Text>();
						Text TextTopData3 = gameDes.transform.Find("TextTopData3").GetComponent<Text>();
						Text TextTopData4 = gameDes.transform.Find("TextTopData4").GetComponent<Text>();

						TextTopData2.text = i.playerName;
						TextTopData3.text = i.weight_HK.ToString();
						int hour = i.timeSpend_HK.Get() / 3600;
						int minute = (i.timeSpend_HK.Get() - hour * 3600) / 60;
						int second = i.timeSpend_HK.Get() - hour * 3600 - minute * 60;
						TextTopData4.text = minute + "分" + second + "秒";
						if (hour >= 1)
						{
							TextTopData4.text = hour + "时" + minute + "分" + second + "秒";
						}
						//每个字符在KEY下面的结构

						if (top2Num == 1)
						{
							gameDes.transform.Find("TextTopData1/ImageHuangGuan").gameObject.SetActive(true);
							gameDes.transform.Find("TextTopData5").GetComponent<Text>().text = "75钻";
							gameDes.name = i.objectId + "_" + i.GCObject + "_" + i.IsGetBonus + "_" + 75;
						}
						if (top2Num == 2)
						{
							TextTopData1.text = "2";
							gameDes.transform.Find("TextTopData1/ImageHuangGuan").gameObject.SetActive(false);
							gameDes.transform.Find("TextTopData5").GetComponent<Text>().text = "50钻";
							gameDes.name = i.objectId + "_" + i.GCObject + "_" + i.IsGetBonus + "_" + 50;
						}
						if (top2Num == 3)
						{
							TextTopData1.text = "3";
							gameDes.transform.Find("TextTopData1/ImageHuangGuan").gameObject.SetActive(false);
							gameDes.transform.Find("TextTopData5").GetComponent<Text>().text = "40钻";
							gameDes.name = i.objectId + "_" + i.GCObject + "_" + i.IsGetBonus + "_" + 40;
						}
						if (top2Num == 4)
						{
							TextTopData1.text = "4";
							gameDes.transform.Find("TextTopData1/ImageHuangGuan").gameObject.SetActive(false);
							gameDes.transform.Find("TextTopData5").GetComponent<Text>().text = "30钻";
							gameDes.name = i.objectId + "_" + i.GCObject + "_" + i.IsGetBonus + "_" + 30;
						}
						if (top2Num == 5)
						{
							TextTopData1.text = "5";
							gameDes.transform.Find("TextTopData1/ImageHuangGuan").gameObject.SetActive(false);
							gameDes.transform.Find("TextTopData5").GetComponent<Text>().text = "20钻";
							gameDes.name = i.objectId + "_" + i.GCObject + "_" + i.IsGetBonus + "_" + 20;
						}
					}

					if (i.level_HK.Get() == 3 && top3Num <= 4)
					{
						top3Num++;
						GameObject gameDes = Instantiate(HeiKengTopButtonPerfab);
						gameDes.transform.SetParent(GameObject.Find("HeiKengTopprent3").transform, false);
						Text TextTopData1 = gameDes.transform.Find("TextTopData1").GetComponent<Text>();
						Text TextTopData2 = gameDes.transform.Find("TextTopData2").GetComponent<Text>();
						Text TextTopData3 = gameDes.transform.Find("TextTopData3").GetComponent<Text>();
						Text TextTopData4 = gameDes.transform.Find("TextTopData4").GetComponent<Text>();
						TextTopData2.text = i.playerName;
						TextTopData3.text = i.weight_HK.ToString();
						int hour = i.timeSpend_HK.Get() / 3600;
						int minute = (i.timeSpend_HK.Get() - hour * 3600) / 60;
						int second = i.timeSpend_HK.Get() - hour * 3600 - minute * 60;
						TextTopData4.text = minute + "分" + second + "秒";
						if (hour >= 1)
						{
							TextTopData4.text = hour + "时" + minute + "分" + second + "秒";
						}



						//每个字符在KEY下面的结构

						if (top3Num == 1)
						{
							gameDes.transform.Find("TextTopData1/ImageHuangGuan").gameObject.SetActive(true);
							gameDes.transform.Find("TextTopData5").GetComponent<Text>().text = "100钻";
							gameDes.name = i.objectId + "_" + i.GCObject + "_" + i.IsGetBonus + "_" + 100;
						}
						if (top3Num == 2)
						{
							TextTopData1.text = "2";
							gameDes.transform.Find("TextTopData1/ImageHuangGuan").gameObject.SetActive(false);
							gameDes.transform.Find("TextTopData5").GetComponent<Text>().text = "70钻";
							gameDes.name = i.objectId + "_" + i.GCObject + "_" + i.IsGetBonus + "_" + 70;
						}
						if (top3Num == 3)
						{
							TextTopData1.text = "3";
							gameDes.transform.Find("TextTopData1/ImageHuangGuan").gameObject.SetActive(false);
							gameDes.transform.Find("TextTopData5").GetComponent<Text>().text = "60钻";
							gameDes.name = i.objectId + "_" + i.GCObject + "_" + i.IsGetBonus + "_" + 60;
						}
						if (top3Num == 4)
						{
							TextTopData1.text = "4";
							gameDes.transform.Find("TextTopData1/ImageHuangGuan").gameObject.SetActive(false);
							gameDes.transform.Find("TextTopData5").GetComponent<Text>().text = "50钻";
							gameDes.name = i.objectId + "_" + i.GCObject + "_" + i.IsGetBonus + "_" + 50;
						}
						if (top3Num == 5)
						{
							TextTopData1.text = "5";
							gameDes.transform.Find("TextTopData1/ImageHuangGuan").gameObject.SetActive(false);
							gameDes.transform.Find("TextTopData5").GetComponent<Text>().text = "40钻";
							gameDes.name = i.objectId + "_" + i.GCObject + "_" + i.IsGetBonus + "_" + 40;
						}
					}


					if (i.level_HK.Get() == 4 && top4Num <= 4)
					{
						top4Num++;
						GameObject gameDes = Instantiate(HeiKengTopButtonPerfab);
						gameDes.transform.SetParent(GameObject.Find("HeiKengTopprent4").transform, false);
						Text TextTopData1 = gameDes.transform.Find("TextTopData1").GetComponent<Text>();
						Text TextTopData2 = gameDes.transform.Find("TextTopData2").GetComponent<Text>();
						Text TextTopData3 = gameDes.transform.Find("TextTopData3").GetComponent<Text>();
						Text TextTopData4 = gameDes.transform.Find("TextTopData4").GetComponent<Text>();
						TextTopData2.text = i.playerName;
						TextTopData3.text = i.weight_HK.ToString();
						int hour = i.timeSpend_HK.Get() / 3600;
						print("hour" + hour);
						int minute = (i.timeSpend_HK.Get() - hour * 3600) / 60;
						print("minute" + minute);
						int second = i.timeSpend_HK.Get() - hour * 3600 - minute * 60;
						print("second" + second);
						TextTopData4.text = minute + "分" + second + "秒";
						if (hour >= 1)
						{
							TextTopData4.text = hour + "时" + minute + "分" + second + "秒";
						}



						//每个字符在KEY下面的结构

						if (top4Num == 1)
						{
							gameDes.transform.Find("TextTopData1/ImageHuangGuan").gameObject.SetActive(true);
							gameDes.transform.Find("TextTopData5").GetComponent<Text>().text = "125钻";
							gameDes.name = i.objectId + "_" + i.GCObject + "_" + i.IsGetBonus + "_" + 125;
						}
						if (top4Num == 2)
						{
							TextTopData1.text = "2";
							gameDes.transform.Find("TextTopData1/ImageHuangGuan").gameObject.SetActive(false);
							gameDes.transform.Find("TextTopData5").GetComponent<Text>().text = "90钻";
							gameDes.name = i.objectId + "_" + i.GCObject + "_" + i.IsGetBonus + "_" + 90;
						}
						if (top4Num == 3)
						{
							TextTopData1.text = "3";
							gameDes.transform.Find("TextTopData1/ImageHuangGuan").gameObject.SetActive(false);
							gameDes.transform.Find("TextTopData5").GetComponent<Text>().text = "80钻";
							gameDes.name = i.objectId + "_" + i.GCObject + "_" + i.IsGetBonus + "_" + 80;
						}
						if (top4Num == 4)
						{
							TextTopData1.text = "4";
							gameDes.transform.Find("TextTopData1/ImageHuangGuan").gameObject.SetActive(false);
							gameDes.transform.Find("TextTopData5").GetComponent<Text>().text = "70钻";
							gameDes.name = i.objectId + "_" + i.GCObject + "_" + i.IsGetBonus + "_" + 70;
						}
						if (top4Num == 5)
						{
							TextTopData1.text = "5";
							gameDes.transform.Find("TextTopData1/ImageHuangGuan").gameObject.SetActive(false);
							gameDes.transform.Find("TextTopData5").GetComponent<Text>().text = "60钻";
							gameDes.name = i.objectId + "_" + i.GCObject + "_" + i.IsGetBonus + "_" + 60;
						}
					}

					if (i.level_HK.Get() == 5 && top5Num <= 4)
					{
						top5Num++;
						GameObject gameDes = Instantiate(HeiKengTopButtonPerfab);
						gameDes.transform.SetParent(GameObject.Find("HeiKengTopprent5").transform, false);
						Text TextTopData1 = gameDes.transform.Find("TextTopData1").GetComponent<Text>();
						Text TextTopData2 = gameDes.transform.Find("TextTopData2").GetComponent<Text>();
						Text TextTopData3 = gameDes.transform.Find("TextTopData3").GetComponent<Text>();
						Text TextTopData4 = gameDes.transform.Find("TextTopData4").GetComponent<Text>();
						TextTopData2.text = i.playerName;
						TextTopData3.text = i.weight_HK.ToString();
						int hour = i.timeSpend_HK.Get() / 3600;
						print("hour" + hour);
						int minute = (i.timeSpend_HK.Get() - hour * 3600) / 60;
						print("minute" + minute);
						int second = i.timeSpend_HK.Get() - hour * 3600 - minute * 60;
						print("second" + second);

						TextTopData4.text = minute + "分" + second + "秒";
						if (hour >= 1)
						{
							TextTopData4.text = hour + "时" + minute + "分" + second + "秒";
						}

						//每个字符在KEY下面的结构

						if (top5Num == 1)
						{
							gameDes.transform.Find("TextTopData1/ImageHuangGuan").gameObject.SetActive(true);
							gameDes.transform.Find("TextTopData5").GetComponent<Text>().text = "150钻";
							gameDes.name = i.objectId + "_" + i.GCObject + "_" + i.IsGetBonus + "_" + 150;
						}
						if (top5Num == 2)
						{
							TextTopData1.text = "2";
							gameDes.transform.Find("TextTopData1/ImageHuangGuan").gameObject.SetActive(false);
							gameDes.transform.Find("TextTopData5").GetComponent<Text>().text = "110钻";
							gameDes.name = i.objectId + "_" + i.GCObject + "_" + i.IsGetBonus + "_" + 110;
						}
						if (top5Num == 3)
						{
							TextTopData1.text = "3";
							gameDes.transform.Find("TextTopData1/ImageHuangGuan").gameObject.SetActive(false);
							gameDes.transform.Find("TextTopData5").GetComponent<Text>().text = "100钻";
							gameDes.name = i.objectId + "_" + i.GCObject + "_" + i.IsGetBonus + "_" + 100;
						}
						if (top5Num == 4)
						{
							TextTopData1.text = "4";
							gameDes.transform.Find("TextTopData1/ImageHuangGuan").gameObject.SetActive(false);
							gameDes.transform.Find("TextTopData5").GetComponent<Text>().text = "90钻";
							gameDes.name = i.objectId + "_" + i.GCObject + "_" + i.IsGetBonus + "_" + 90;
						}
						if (top5Num == 5)
						{
							TextTopData1.text = "5";
							gameDes.transform.Find("TextTopData1/ImageHuangGuan").gameObject.SetActive(false);
							gameDes.transform.Find("TextTopData5").GetComponent<Text>().text = "80钻";
							gameDes.name = i.objectId + "_" + i.GCObject + "_" + i.IsGetBonus + "_" + 80;
						}
					}


				}
			}

		});
	}

	/// <summary>
	/// Sends an update that sets only IsGetBonus to 1 on the HeiKengTable row with the given
	/// objectId. done runs only on success, so a failed request skips the caller's follow-up step.
	/// </summary>
	public void UpdateHeiKengTAbleIsGetBonus(string GCObjid, System.Action done)
	{
		BmobGameObject game = new BmobGameObject();
		game.IsGetBonus = 1;
		Bmob.Update("HeiKengTable", GCObjid, game, (resp, exception) =>
		{
			if (exception != null)
			{
				print("UpdateHeiKengTAbleIsGetBonus失败, 失败原因为： " + exception.Message);
			}
			else
			{
				done();
			}
		});
	}

	/// <summary>
	/// Writes blvar.fzbLog to the player's GameScore row, which is named by the GCObjectNet
	/// PlayerPrefs key.
	/// </summary>
	public bool UpdateFZBLog()
	{
		bool isupdate = true;
		BmobGameObject game = new BmobGameObject();
		game.fzbLog = blvar.fzbLog;
		print("UpdateFZBLog:" + blvar.fzbLog);
		GCObjectNet = PlayerPrefs.GetString("GCObjectNet");
		Bmob.Update(TABLENAMEGameScore, GCObjectNet, game, (resp, exception) =>
		{
			if (exception != null)
			{
				print("UpdateHeiKengTAbleIsGetBonus失败, 失败原因为： " + exception.Message);
				isupdate = false;
			}
			else
			{
				isupdate = true;

			}
		});
		if (isupdate == true)
		{
			return true;
		}
		else
		{
			return false;
		}

	}


	//测试数组字段的上传
	public void arraytest()
	{
		// Creates a row in the "top" table with a ten-element int array in which index 1 holds 2,
		// index 3 holds 3 and every other entry is 0.
		BmobGameObject game = new BmobGameObject();
		game.arraytest = new int[10];
		game.arraytest[1] = 2;
		game.arraytest[3] = 3;
		game.playerName = "testname";
		Bmob.Create("top", game, (resp, exception) =>
				{
					if (exception != null)
					{
						print("保存失败, 失败原因为： " + exception.Message);
					}
					else
					{
						print("成功保存@" + resp);
					}
				});

	}
	//使用帐号密码登陆
	public void Login()
	{
		// Logs in with the text of the two login fields. On success it sets both login flags,
		// keeps the server's updatedAt as ServerLoginTime, starts LoadAllNet and stores the
		// credentials. On failure it clears both flags.
		print("进入login");
		Text Text_login_user = GameObject.Find("Text_login_user").GetComponent<Text>();
		Text Text_login_password = GameObject.Find("Text_login_password").GetComponent<Text>();
		Bmob.Login<MyBmobUser>(Text_login_user.text, Text_login_password.text, (resp, exception) =>
			{


				if (exception != null)
				{
					print("登录失败, 失败原因为： " + exception.Message);
					// When username and password are equal, two dialogs open one after the other;
					// the second carries the server's error text.
					if (Text_login_user.text == Text_login_password.text)
					{
						blvar.open_ok_dhk("帐号密码不能相同");
					}
					blvar.open_ok_dhk("登录失败!请重试。"+ exception.Message);
					isLogin = false;
					Global.instance.isLogin = false;
					print("isLogin这里设为false");
				}
				else
				{
					isLogin = true;
					Global.instance.isLogin = true;
	
					ServerLoginTime = Convert.ToDateTime(resp.updatedAt);
					print("登录成功, @" + resp.username + "(" + resp.life + ")");
					//使用自定义类接收返回的结果
					print("登录成功, 当前用户对象Session已建立");
					blvar.open_ok_dhk("登录成功!");
					ShowRadPion(false);
					// LoadAllNet only starts an asynchronous query, so the credential fields below
					// are set before its callback reaches GetGame, whose own SaveAll writes the
					// same values again.
					LoadAllNet();
					CloseAllLoginBox();
		
					user_string = BmobUser.CurrentUser.username;
					password_string = Text_login_password.text;
					email_string = BmobUser.CurrentUser.email;
					SaveAll();
					gotCurrentUser();
				}
			});

	}
	//自动登陆
	public void AutoLogin()
	{
		// Requires a Canvas object with a loadingmask child in the active scene. The mask is shown
		// first and is hidden again only on the successful login path.
		GameObject loadingmask = GameObject.Find("Canvas").transform.Find("loadingmask").gameObject;
		loadingmask.SetActive(true);

		
		Debug.Log("进入子程AutoLogin");
		// With no saved account, the game runs offline: local data is loaded, blvar's tilihuifuNet
		// runs, the red marker is shown and the version check still happens.
		if (!PlayerPrefs.HasKey("user_string"))
		{
			Debug.Log("本地没有存储，停止自动登陆，下行返补体力，并返回");
			blvar.LoadAll();
			blvar.tilihuifuNet();
			ShowRadPion(true);
			Version();//从bmob对象表读取版本号
			return;
		}
		if (PlayerPrefs.HasKey("user_string"))
		{
			string user = PlayerPrefs.GetString("user_string");
			string password = PlayerPrefs.GetString("password_string");
			// Logs in with the credentials SaveAll stored earlier. Success repeats the work of
			// Login: the flags, ServerLoginTime, SaveAll, LoadAllNet and gotCurrentUser, then
			// Version.
			Bmob.Login<MyBmobUser>(user, password, (resp, exception) =>
				{

					if (exception != null)
					{
						print("登录失败, 失败原因为： " + exception.Message);
						blvar.open_ok_dhk("登录失败,请输出正确的帐号与密码，保持网络畅通，也可通过邮箱找回密码： \n" + exception.Message);
						ShowRadPion(true);
						isLogin = false;
						Global.instance.isLogin = false;
						print("isLogin这里设为false");

					}
					else
					{
						isLogin = true;
						Global.instance.isLogin = true;
						ShowRadPion(false);

						ServerLoginTime = Convert.ToDateTime(resp.updatedAt);

						print("自动登录成功, @" + resp.username + "(" + resp.life + ")" + "服务器时间为" + ServerLoginTime);

						user_string = user;
						// Registers the account name with Umeng analytics as the signed-in
						// profile.
						Umeng.GA.ProfileSignIn(user_string); //调用账号接口
						password_string = password;
						email_string = resp.email;
						Debug.Log("AutoLogin下再次保存帐！已保存当前的user_string@" + user_string);
						SaveAll();
						LoadAllNet();
						gotCurrentUser();
						loadingmask.SetActive(false);
						Version();//从bmob对象表读取版本号
					}

				});

		}



	}

	//等查询当前帐户是否有登陆成功
	public void gotCurrentUser()
	{
		// Syncs both login flags with the SDK session. A null session starts AutoLogin again;
		// AutoLogin's success path calls this method too.
		if (BmobUser.CurrentUser == null)
		{
			isLogin = false;
			Global.instance.isLogin = false;
			print("isLogin这里设为false");
			Debug.Log("已经登出为null,当前状态为退出 ");
			AutoLogin();
		}
		else
		{
			isLogin = true;
			Global.instance.isLogin = true;
			Debug.Log("当前状态为登陆中，用户为：" + BmobUser.CurrentUser.username.ToString());//登录成功后，当前对象BmobUser.CurrentUser的用户名
		}
	}

	//退出登陆，清除本地存档后关闭游戏
	public void logOut()
	{
		// Ends the SDK session, wipes all PlayerPrefs, restores LoginPaySwitch to 1 and quits half
		// a second later. Players with fzb_savedatetime present and fishitemFZB equal to "true"
		// keep those two keys, with the save time reset to a fixed starting timestamp.
		Debug.Log("进入logOut()");
		BmobUser.LogOut();//退出登录
		bool isFZB = false;
		if (PlayerPrefs.HasKey("fzb_savedatetime") && PlayerPrefs.GetString("fishitemFZB") == "true")//判断是否为内测用户
		{
			isFZB = true;
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetInt("LoginPaySwitch", 1);
			if (isFZB)
			{
				//初始一个时间
				DateTime ymd = Convert.ToDateTime("2020-01-01 00:00:00");
				PlayerPrefs.SetString("fzb_savedatetime", ymd.ToString("yyyy-MM-dd HH:mm:ss"));
				PlayerPrefs.SetString("fishitemFZB", "true");
				PlayerPrefs.Save();
			}
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetInt("LoginPaySwitch", 1);
		}

		// Invoke finds the method by its name string, so renaming quit would silently stop the app
		// from closing.
		Invoke("quit", 0.5f);
	}
	private void quit()
	{
		Application.Quit();
	}


	//第一次注册时，新建一个ObjectID，因为本机属性已经继承
	public void create()
	{
		// Builds the first GameScore row for a new account from the current local values plus
		// starting bonuses of 2000 gold, 50 stamina and 6 diamonds; 100 local gold, for example,
		// uploads as 2100. On success it stores the new objectId under objectid_local, resets
		// local values with DateDelete and runs AutoLogin, whose LoadAllNet now finds the row.
		Debug.Log("进入create子程序");
		BmobGameObject game = new BmobGameObject();


		// Only logs: a previously stored objectid_local does not stop a new row from being
		// created.
		if (PlayerPrefs.HasKey("objectid_local"))
		{
			Debug.Log("objectid_local不为空，说明本地数据已经上传过，用过了！@" + objectid_local);
		}

		game.playerName = BmobUser.CurrentUser.username;
		game.var_gold_int = blvar.var_gold_int + 2000;
		game.var_tili_int = blvar.var_tili_int + 50;

		game.var_diamond_int = blvar.var_diamond_int + 6;

		game.var_fishnum_int = blvar.var_fishnum_int;

		game.var_fishweight_int = blvar.var_fishweight_int;

		// Shop counts and selection flags are read from PlayerPrefs; keys that were never saved
		// read as 0.
		game.shopGoods1_Count = PlayerPrefs.GetInt("shopGoods1_Count");


		game.shopGoods2_Count = PlayerPrefs.GetInt("shopGoods2_Count");
		game.shopGoods3_Count = PlayerPrefs.GetInt("shopGoods3_Count");
		game.shopGoods4_Count = PlayerPrefs.GetInt("shopGoods4_Count");
		game.shopGoods5_Count = PlayerPrefs.GetInt("shopGoods5_Count");
		game.shopGoods6_Count = PlayerPrefs.GetInt("shopGoods6_Count");
		game.shopGoods7_Count = PlayerPrefs.GetInt("shopGoods7_Count");
		game.shopGoods8_Count = PlayerPrefs.GetInt("shopGoods8_Count");
		game.shopGoods9_Count = PlayerPrefs.GetInt("shopGoods9_Count");
		game.shopGoods10_Count = PlayerPrefs.GetInt("shopGoods10_Count");
		game.shopGoods11_Count = PlayerPrefs.GetInt("shopGoods11_Count");
		game.shopGoods12_Count = PlayerPrefs.GetInt("shopGoods12_Count");
		game.shopGoods13_Count = PlayerPrefs.GetInt("shopGoods13_Count");
		game.shopGoods14_Count = PlayerPrefs.GetInt("shopGoods14_Count");
		game.shopGoods15_Count = PlayerPrefs.GetInt("shopGoods15_Count");
		game.shopGoods16_Count = PlayerPrefs.GetInt("shopGoods16_Count");
		game.shopGoods17_Count = PlayerPrefs.GetInt("shopGoods17_Count");
		game.shopGoods18_Count = PlayerPrefs.GetInt("shopGoods18_Count");
		game.shopGoods19_Count = PlayerPrefs.GetInt("shopGoods19_Count");
		game.shopGoods20_Count = PlayerPrefs.GetInt("shopGoods20_Count");
		game.shopGoods21_Count = PlayerPrefs.GetInt("shopGoods21_Count");


		game.shopGoods1_IsSelect = PlayerPrefs.GetInt("shopGoods1_IsSelect");
		game.shopGoods2_IsSelect = PlayerPrefs.GetInt("shopGoods2_IsSelect");
		game.shopGoods3_IsSelect = PlayerPrefs.GetInt("shopGoods3_IsSelect");
		game.shopGoods4_IsSelect = PlayerPrefs.GetInt("shopGoods4_IsSelect");
		game.shopGoods5_IsSelect = PlayerPrefs.GetInt("shopGoods5_IsSelect");
		game.shopGoods6_IsSelect = PlayerPrefs.GetInt("shopGoods6_IsSelect");
		game.shopGoods7_IsSelect = PlayerPrefs.GetInt("shopGoods7_IsSelect");
		game.shopGoods8_IsSelect = PlayerPrefs.GetInt("shopGoods8_IsSelect");
		game.shopGoods9_IsSelect = PlayerPrefs.GetInt("shopGoods9_IsSelect");
		game.shopGoods10_IsSelect = PlayerPrefs.GetInt("shopGoods10_IsSelect");
		game.shopGoods11_IsSelect = PlayerPrefs.GetInt("shopGoods11_IsSelect");
		game.shopGoods12_IsSelect = PlayerPrefs.GetInt("shopGoods12_IsSelect");
		game.shopGoods13_IsSelect = PlayerPrefs.GetInt("shopGoods13_IsSelect");
		game.shopGoods14_IsSelect = PlayerPrefs.GetInt("shopGoods14_IsSelect");
		game.shopGoods15_IsSelect = PlayerPrefs.GetInt("shopGoods15_IsSelect");
		game.shopGoods16_IsSelect = PlayerPrefs.GetInt("shopGoods16_IsSelect");
		game.shopGoods17_IsSelect = PlayerPrefs.GetInt("shopGoods17_IsSelect");
		game.shopGoods18_IsSelect = PlayerPrefs.GetInt("shopGoods18_IsSelect");
		game.shopGoods19_IsSelect = PlayerPrefs.GetInt("shopGoods19_IsSelect");
		game.shopGoods20_IsSelect = PlayerPrefs.GetInt("shopGoods20_IsSelect");
		game.shopGoods21_IsSelect = PlayerPrefs.GetInt("shopGoods21_IsSelect");

		// A new row starts with no pending score and a zero upload counter, which GetGame1 later
		// reads back as LogUpdateNum.
		game.score = 0;


		game.vipAllBuyMoney = blvar.vipAllBuyMoney;
		game.vipinfo = blvar.vipinfo;
		game.LogUpdateNum = 0;
		game.shuiChiData = PlayerPrefs.GetString("shuiChiData");
		Debug.Log("shuiChiData上传前前@" + PlayerPrefs.GetString("shuiChiData"));
		print("饵1数量;" + yushibuffvar.shopGoods1.Count);
		print("good10数量;" + yushibuffvar.shopGoods10.Count);
		print("钻石数量;" + blvar.var_gold_int);
		print("good10数量存档;" + PlayerPrefs.GetInt("shopGoods10_Count"));
		game.fzbLog = blvar.fzbLog;

		Bmob.Create(TABLENAMEGameScore, game, (resp, exception) =>
				{
					if (exception != null)
					{
						print("保存失败, 失败原因为： " + exception.Message);
					}
					else
					{
						print("创建成功保存成功, 时间@" + resp.createdAt + "objectId@" + resp.objectId);
						objectid_local = resp.objectId;
						PlayerPrefs.SetString("objectid_local", objectid_local);
						PlayerPrefs.Save();
						// DateDelete resets the in-memory values before AutoLogin; the login's
						// GetGame then overwrites them with the row just created.
						DateDelete();

						AutoLogin();
					}
				});


	}


	//将本地游戏数据上传
	//判断要同时满足登陆成功,objid正确或isupdata正确
	public void UpdateGame()
	{
		//单机版（本地无帐号）不上传
		if (!PlayerPrefs.HasKey("user_string"))
		{
			// Offline players have nothing on the server to update.
			print("单机版直接返回");
			return;
		}
		// The remaining guards run in order. A state where gold, fish count and weight are all
		// zero is refused as a sign that the server pull never happened. A missing GCObjectNet or
		// a failed isNetAndLoginGood starts AutoLogin. Local fish count or weight below the last
		// server values is refused.
		if (blvar.var_gold_int == 0 && blvar.var_fishnum_int == 0 && blvar.var_fishweight_int == 0)
		{
			blvar.open_ok_dhk("错误006：服务器信息拉取失败，请重启游戏，如果问题还在，请联系管理员QQ10000000");
			return;
		}
		//正常记录游戏鱼获
		print(isNetAndLoginGood() + "objid:" + PlayerPrefs.GetString("GCObjectNet"));
		GCObjectNet = PlayerPrefs.GetString("GCObjectNet");
		if (string.IsNullOrEmpty(GCObjectNet) || isNetAndLoginGood() != true)
		{
			Debug.Log("objid为空，或isupdate问题，不能上传游戏数据,objid为" + objid + IsUpdate);
			blvar.open_xxk_piao2("数据上传失败，请重启游戏");
			print("数据上传失败");
			if (UpdateModel)
			{
				blvar.open_xxk_piao2("连接服务器失败，检查网络");
			}
			Debug.Log("UpdateGame时，没有有登陆，下载重新登陆AutoLogin()并返回");
			AutoLogin();
			return;
		}


		// For example, with 120 fish on the server and 119 locally, the upload is refused; equal
		// or larger local values pass.
		if (blvar.var_fishnum_int < var_fishnum_int_net || blvar.var_fishweight_int < var_fishweight_int_net)
		{
			Debug.Log("警告！网络条数 小于 与本地条数，不上传！" + blvar.var_fishnum_int);
			blvar.open_ok_dhk("数据异常，请重启游戏，或联系客服" + blvar.var_fishnum_int);
			return;
		}

		Debug.Log("objid正确或isupdate正确，准备上传游戏数据,objid为" + objid + IsUpdate);
		BmobGameObject game = new BmobGameObject();
		game.playerName = BmobUser.CurrentUser.username;

		game.var_gold_int = blvar.var_gold_int;
		game.var_tili_int = blvar.var_tili_int;
		game.var_fishnum_int = blvar.var_fishnum_int;
		game.var_diamond_int = blvar.var_diamond_int;
		game.var_fishweight_int = blvar.var_fishweight_int;

		game.vipAllBuyMoney = blvar.vipAllBuyMoney;
		game.vipinfo = blvar.vipinfo;

		game.shuiChiData = PlayerPrefs.GetString("shuiChiData");

		game.shopGoods1_Count = PlayerPrefs.GetInt("shopGoods1_Count");


		game.shopGoods2_Count = PlayerPrefs.GetInt("shopGoods2_Count");
		game.shopGoods3_Count = PlayerPrefs.GetInt("shopGoods3_Count");
		game.shopGoods4_Count = PlayerPrefs.GetInt("shopGoods4_Count");
		game.shopGoods5_Count = PlayerPrefs.GetInt("shopGoods5_Count");
		game.shopGoods6_Count = PlayerPrefs.GetInt("shopGoods6_Count");
		game.shopGoods7_Count = PlayerPrefs.GetInt("shopGoods7_Count");
		game.shopGoods8_Count = PlayerPrefs.GetInt("shopGoods8_Count");
		game.shopGoods9_Count = PlayerPrefs.GetInt("shopGoods9_Count");
		game.shopGoods10_Count = PlayerPrefs.GetInt("shopGoods10_Count");
		game.shopGoods11_Count = PlayerPrefs.GetInt("shopGoods11_Count");
		game.shopGoods12_Count = PlayerPrefs.GetInt("shopGoods12_Count");
		game.shopGoods13_Count = PlayerPrefs.GetInt("shopGoods13_Count");
		game.shopGoods14_Count = PlayerPrefs.GetInt("shopGoods14_Count");
		game.shopGoods15_Count = PlayerPrefs.GetInt("shopGoods15_Count");
		game.shopGoods16_Count = PlayerPrefs.GetInt("shopGoods16_Count");
		game.shopGoods17_Count = PlayerPrefs.GetInt("shopGoods17_Count");
		game.shopGoods18_Count = PlayerPrefs.GetInt("shopGoods18_Count");
		game.shopGoods19_Count = PlayerPrefs.GetInt("shopGoods19_Count");
		game.shopGoods20_Count = PlayerPrefs.GetInt("shopGoods20_Count");
		game.shopGoods21_Count = PlayerPrefs.GetInt("shopGoods21_Count");


		game.shopGoods1_IsSelect = PlayerPrefs.GetInt("shopGoods1_IsSelect");
		game.shopGoods2_IsSelect = PlayerPrefs.GetInt("shopGoods2_IsSelect");
		game.shopGoods3_IsSelect = PlayerPrefs.GetInt("shopGoods3_IsSelect");
		game.shopGoods4_IsSelect = PlayerPrefs.GetInt("shopGoods4_IsSelect");
		game.shopGoods5_IsSelect = PlayerPrefs.GetInt("shopGoods5_IsSelect");
		game.shopGoods6_IsSelect = PlayerPrefs.GetInt("shopGoods6_IsSelect");
		game.shopGoods7_IsSelect = PlayerPrefs.GetInt("shopGoods7_IsSelect");
		game.shopGoods8_IsSelect = PlayerPrefs.GetInt("shopGoods8_IsSelect");
		game.shopGoods9_IsSelect = PlayerPrefs.GetInt("shopGoods9_IsSelect");
		game.shopGoods10_IsSelect = PlayerPrefs.GetInt("shopGoods10_IsSelect");
		game.shopGoods11_IsSelect = PlayerPrefs.GetInt("shopGoods11_IsSelect");
		game.shopGoods12_IsSelect = PlayerPrefs.GetInt("shopGoods12_IsSelect");
		game.shopGoods13_IsSelect = PlayerPrefs.GetInt("shopGoods13_IsSelect");
		game.shopGoods14_IsSelect = PlayerPrefs.GetInt("shopGoods14_IsSelect");
		game.shopGoods15_IsSelect = PlayerPrefs.GetInt("shopGoods15_IsSelect");
		game.shopGoods16_IsSelect = PlayerPrefs.GetInt("shopGoods16_IsSelect");
		game.shopGoods17_IsSelect = PlayerPrefs.GetInt("shopGoods17_IsSelect");
		game.shopGoods18_IsSelect = PlayerPrefs.GetInt("shopGoods18_IsSelect");
		game.shopGoods19_IsSelect = PlayerPrefs.GetInt("shopGoods19_IsSelect");
		game.shopGoods20_IsSelect = PlayerPrefs.GetInt("shopGoods20_IsSelect");
		game.shopGoods21_IsSelect = PlayerPrefs.GetInt("shopGoods21_IsSelect");

		// The increment is applied by the server to its stored value, while LogUpdateNum_local
		// keeps the same count on this device.
		game.Increment("LogUpdateNum", 1);//每一次上次更新递增1，能否反应服务器的数据完整性
		LogUpdateNum_local++;
		LocalUpdateTime = DateTime.Now;

		// The Update and the Create below are both sent without waiting on each other, so either
		// can fail alone; the Update failure is the only one the player sees.
		Bmob.Update(TABLENAMEGameScore, GCObjectNet, game, (resp, exception) =>
							{
								if (exception != null)
								{
									print("保存失败, 失败原因为： " + exception.Message);
									blvar.open_xxk_piao2("检测网络");
								}
								else
								{
									print("Update保存成功, @" + resp.updatedAt);
								}
							});


		// The same game object is also sent as a new GameLog row, so each upload leaves a history
		// entry.
		Bmob.Create(TABLENAMEGameLog, game, (resp, exception) =>
				{
					if (exception != null)
					{
						print("保存失败, 失败原因为： " + exception.Message);
						Debug.Log("上传用户LOG失败");
					}
					else
					{
						print("保存成功, @" + resp.objectId);
						Debug.Log("上传用户LOG成功");
					}	
				});


	}

	//按playerName查询objectid，并保存到变量objid
	public void FindQueryWithCount()
	{
		// Counts and lists GameScore rows whose playerName is "demo_player". If several rows
		// match, objid ends up as the objectId of the last one in the results.
		BmobQuery query = new BmobQuery().WhereEqualTo("playerName", "demo_player");

		query.Count();
		//注意：如果我们想返回查询到的记录数，而不是记录，可以使用Count方法，这时只有resp.count是有效值，resp.results是无效值。

		Bmob.Find<BmobGameObject>(TABLENAMEGameScore, query, (resp, exception) =>
		{
			if (exception != null)
			{
				print("查询失败, 失败原因为： " + exception.Message);
			}
			else
			{
				List<BmobGameObject> obj = resp.results;
				print("满足条件的对象个数为： " + resp.count.Get());
				foreach (BmobGameObject i in obj)
				{
					print("获取的对象为： " + i);

					objid = i.objectId;
					Debug.Log("objid为：" + objid);
				}
			}

		});
	}



	//重置密码功能方法
	public void ResetPassword()
	{
		// Sends a password-reset request for the address typed into the reset field; the login
		// panels close only on success.
		Text Text_ResetPassword_email = GameObject.Find("Text_ResetPassword_email").GetComponent<Text>();

		Bmob.Reset(Text_ResetPassword_email.text, (resp, exception) =>
					{
						if (exception != null)
						{
							print("重置密码请求失败, 失败原因为： " + exception.Message);
							blvar.open_ok_dhk("重置密码请求失败，请输入正确邮箱！" + exception.Message);
						}
						else
						{
							print("重置密码请求发送成功！");
							blvar.open_ok_dhk("重置密码邮件已发送，请进入邮箱收取，并重新登陆。");
							CloseAllLoginBox();
						}
					});


	}

	//弹出提示框
	public void open_xxk_piao(string str)
	{
		// Depends on scene objects named gold_pos and "Text_piao_box 1". The text object is found
		// in the scene by name, moved into the new box, and given the message.
		GameObject piaobox = Instantiate(piao_box_fab, new Vector3(0, 0, 0), transform.rotation) as GameObject;
		piaobox.transform.parent = GameObject.Find("gold_pos").transform;

		Text Text_piao_box1 = GameObject.Find("Text_piao_box 1").GetComponent<Text>();
		Text_piao_box1.transform.parent = piaobox.transform;
		Text_piao_box1.text = str;
	}

	//下行保存
	private void SaveAll()
	{
		// Writes the four cached fields to PlayerPrefs and flushes them to disk. It stores
		// whatever the fields hold at that moment, so the callers set them right before calling
		// it.
		PlayerPrefs.SetString("user_string", user_string);
		PlayerPrefs.SetString("password_string", password_string);
		PlayerPrefs.SetString("email_string", email_string);
		// topf5 later reads this key to fetch the player's own row.
		PlayerPrefs.SetString("objid", objid);

		PlayerPrefs.Save();
	}
	//关闭登陆界面相关预设，登陆成功后调用
	public void CloseAllLoginBox()
	{
		// Each panel is hidden only if it is found. GameObject.Find skips inactive objects, so
		// panels that are already hidden are ignored.
		if (GameObject.Find("logingood") != null)
		{
			GameObject.Find("logingood").SetActive(false);
		}

		if (GameObject.Find("ResetPassword") != null)
		{
			GameObject.Find("ResetPassword").SetActive(false);
		}

		if (GameObject.Find("login") != null)
		{
			GameObject.Find("login").SetActive(false);
		}

		if (GameObject.Find("Signup") != null)
		{
			GameObject.Find("Signup").SetActive(false);
		}

		if (GameObject.Find("bmob_login") != null)
		{
			GameObject.Find("bmob_login").SetActive(false);
		}

	}


	public void SaveAllNet()
	{
	}

	//从网络加载所有数据
	public void LoadAllNet()
	{
		// Queries GameScore for rows whose playerName equals the session username; this needs a
		// live BmobUser.CurrentUser. The last matching row's objectId becomes objid, and GetGame1
		// then chooses between creating a row and loading it. A query error only shows a message
		// and stops the chain.
		Debug.Log("进入LoadAllNet");
		BmobQuery query = new BmobQuery().WhereEqualTo("playerName", BmobUser.CurrentUser.username);
		query.Count();
		Debug.Log("BmobUser.CurrentUser.ToString()========" + BmobUser.CurrentUser.username);
		Bmob.Find<BmobGameObject>(TABLENAMEGameScore, query, (resp, exception) =>
		{
			if (exception != null)
			{
				print("查询失败, 失败原因为： " + exception.Message);
				Debug.Log("exception!=NULL，应该是新帐号,准备将本地内容上传create() 。");
				blvar.open_ok_dhk("拉取服务器信息失败，请重启游戏！");
			}
			else
			{
				Debug.Log("exception=NULL，没有返回错误，应该是成功了,exception+resp为" + exception + resp);
				List<BmobGameObject> objs = resp.results;
				// With no matching rows the loop body never runs and objid keeps its previous
				// value.
				foreach (BmobGameObject i in objs)
				{
					print("满足条件的对象个数为： " + resp.count.Get());
					print("获取的对象为： " + i.ToString());

					objid = i.objectId;
					Debug.Log("playerName为objid@" + objid);
				}


				GetGame1();


			}
			});
		return;
	}

	//GetGame1()主要是为预防，并未上传创建，查询为EXCEPTION=NULL的情况
	private void GetGame1()
	{
		// A new account is recognised by an empty objid together with LogUpdateNum_local below 1;
		// on a fresh install LogUpdateNum_local is 0, so create runs. Otherwise objid is stored as
		// GCObjectNet, the target of later uploads, and GetGame runs after half a second.
		Debug.Log("进入GetGame1子程序");
		Debug.Log("下载程序,直接写在这了！objid+LogUpdateNum_local =" + objid + LogUpdateNum_local);
		if (objid == string.Empty && LogUpdateNum_local <1)
		{
			Debug.Log("objid返回为空,LogUpdateNum_local也小于1，准备create啦！objectid_local:" + PlayerPrefs.HasKey("objectid_local") + " LogUpdateNum_local" + LogUpdateNum_local);
			create();
			return;
		}

		Debug.Log("老用户，数据存在！接着走，读取");
		PlayerPrefs.SetString("GCObjectNet", objid);
		PlayerPrefs.Save();

		// Invoke resolves GetGame by its name string.
		Invoke("GetGame", 0.5f);
	}

	/// <summary>
	/// Loads the GameScore row for objid and copies it into blvar and yushibuffvar, keeping fish
	/// count and weight as the baseline for the upload guards. Fields that older rows may lack are
	/// detected by searching the row's ToString text for their names: score, shopGoods16 and
	/// fzbLog. It then saves and reloads the shop and game state, stores the credentials, and runs
	/// RefreshData half a second later.
	/// </summary>
	public void GetGame()
	{
		Debug.Log("进入GetGame子程序,准备拉取资料");
		Bmob.Get<BmobGameObject>(TABLENAMEGameScore, objid, (resp, exception) => {
			if (exception != null)
			{
				print("查询失败, 失败原因为： " + exception.Message);

			}
			else
			{
				BmobGameObject game = resp;

				print("获取的对象金币为： " + game.var_gold_int);

				// These two values become the floor that UpdateGame and UpdateScore compare local
				// progress against.
				var_fishnum_int_net = game.var_fishnum_int.Get();
				var_fishweight_int_net = game.var_fishweight_int.Get();

				IsUpdate = true;//如果成功，表明objectid不为空，那么可以将数据上传这个目标id，数据成功！

				blvar.var_gold_int = game.var_gold_int.Get();
				blvar.var_tili_int = game.var_tili_int.Get();
				blvar.var_fishnum_int = game.var_fishnum_int.Get();
				blvar.var_diamond_int = game.var_diamond_int.Get();
				blvar.var_fishweight_int = game.var_fishweight_int.Get();

				blvar.vipinfo = game.vipinfo;
				// Counts for goods 1 to 15 are always applied; goods 16 to 21 are applied only
				// when the row has those columns.
				yushibuffvar.shopGoods1.Count = game.shopGoods1_Count.Get();		
				yushibuffvar.shopGoods2.Count = game.shopGoods2_Count.Get();
				yushibuffvar.shopGoods3.Count = game.shopGoods3_Count.Get();
				yushibuffvar.shopGoods4.Count = game.shopGoods4_Count.Get();
				yushibuffvar.shopGoods5.Count = game.shopGoods5_Count.Get();
				yushibuffvar.shopGoods6.Count = game.shopGoods6_Count.Get();
				yushibuffvar.shopGoods7.Count = game.shopGoods7_Count.Get();		
				yushibuffvar.shopGoods8.Count = game.shopGoods8_Count.Get();
				yushibuffvar.shopGoods9.Count = game.shopGoods9_Count.Get();
				yushibuffvar.shopGoods10.Count = game.shopGoods10_Count.Get();
				yushibuffvar.shopGoods11.Count = game.shopGoods11_Count.Get();
				yushibuffvar.shopGoods12.Count = game.shopGoods12_Count.Get();
				yushibuffvar.shopGoods13.Count = game.shopGoods13_Count.Get();
				yushibuffvar.shopGoods14.Count = game.shopGoods14_Count.Get();
				yushibuffvar.shopGoods15.Count = game.shopGoods15_Count.Get();

				Debug.Log("shopGoods16.Count@" + yushibuffvar.shopGoods16.Count);

				//先判断网络数据是否有该字段，有则覆盖，没有还是用原有的
				Debug.Log("game@" + game);
				string gamestring = game.ToString();
				// IndexOf returns -1 when the name does not appear anywhere in the row's text.
				int isshopGoods16_count = gamestring.IndexOf("shopGoods16");
				Debug.Log("是否存在@" + isshopGoods16_count);
				// The pending score is copied to PlayerPrefs, or 0 if the column is missing, and
				// scoreTest later grants it.
				if (gamestring.IndexOf("score") == -1)
				{
					print("score空");
					PlayerPrefs.SetInt("score", 0);
				}
				else
				{
					PlayerPrefs.SetInt("score", game.score.Get());
				}

				// The else block also holds vipAllBuyMoney and the selection flags for goods 1 to
				// 15, so a row without shopGoods16 keeps all of those local values, not just goods
				// 16 to 21.
				if (isshopGoods16_count == -1)
				{
					Debug.Log("网络不存在跳过这几项网络不存在跳过这几项");
				}
				else
				{

				
				Debug.Log("网上有新字段，不包含，即创建 debug");
				yushibuffvar.shopGoods16.Count = game.shopGoods16_Count.Get();
				yushibuffvar.shopGoods17.Count = game.shopGoods17_Count.Get();
				yushibuffvar.shopGoods18.Count = game.shopGoods18_Count.Get();
				yushibuffvar.shopGoods19.Count = game.shopGoods19_Count.Get();
				yushibuffvar.shopGoods20.Count = game.shopGoods20_Count.Get();
				yushibuffvar.shopGoods21.Count = game.shopGoods21_Count.Get();

				yushibuffvar.shopGoods16.IsSelect = game.shopGoods16_IsSelect.Get();
				yushibuffvar.shopGoods17.IsSelect = game.shopGoods17_IsSelect.Get();
				yushibuffvar.shopGoods18.IsSelect = game.shopGoods18_IsSelect.Get();
				yushibuffvar.shopGoods19.IsSelect = game.shopGoods19_IsSelect.Get();
				yushibuffvar.shopGoods20.IsSelect = game.shopGoods20_IsSelect.Get();
				yushibuffvar.shopGoods21.IsSelect = game.shopGoods21_IsSelect.Get();


				blvar.vipAllBuyMoney = game.vipAllBuyMoney.Get();
				blvar.vipinfo = game.vipinfo;

				yushibuffvar.shopGoods1.IsSelect = game.shopGoods1_IsSelect.Get();
				yushibuffvar.shopGoods2.IsSelect = game.shopGoods2_IsSelect.Get();
				yushibuffvar.shopGoods3.IsSelect = game.shopGoods3_IsSelect.Get();
				yushibuffvar.shopGoods4.IsSelect = game.shopGoods4_IsSelect.Get();
				yushibuffvar.shopGoods5.IsSelect = game.shopGoods5_IsSelect.Get();
				yushibuffvar.shopGoods6.IsSelect = game.shopGoods6_IsSelect.Get();
				yushibuffvar.shopGoods7.IsSelect = game.shopGoods7_IsSelect.Get();
				yushibuffvar.shopGoods8.IsSelect = game.shopGoods8_IsSelect.Get();
				yushibuffvar.shopGoods9.IsSelect = game.shopGoods9_IsSelect.Get();
				yushibuffvar.shopGoods10.IsSelect = game.shopGoods10_IsSelect.Get();
				yushibuffvar.shopGoods11.IsSelect = game.shopGoods11_IsSelect.Get();
				yushibuffvar.shopGoods12.IsSelect = game.shopGoods12_IsSelect.Get();
				yushibuffvar.shopGoods13.IsSelect = game.shopGoods13_IsSelect.Get();
				yushibuffvar.shopGoods14.IsSelect = game.shopGoods14_IsSelect.Get();
				yushibuffvar.shopGoods15.IsSelect = game.shopGoods15_IsSelect.Get();

					}
				LogUpdateString_local = game.LogUpdateString;
				Debug.Log("blvar.fzbLog@" +blvar.fzbLog);
				Debug.Log(" FishItemvar.shuiChiData@" + FishItemvar.shuiChiData);
				// Rows without an fzbLog column reset the local value to 0.
				if (gamestring.IndexOf("fzbLog") == -1)
				{
					blvar.fzbLog = 0;
					
				}
				else
				{
					blvar.fzbLog =game.fzbLog.Get();
				}


				Debug.Log("拉取下来的shuiChiData@" + game.shuiChiData);

				// Keeps the server's upload counter so that GetGame1 sees a value of 1 or more for
				// accounts that have uploaded before.
				LogUpdateNum_local = game.LogUpdateNum.Get();
				Debug.Log("BUG修复，game.LogUpdateNum.Get()!=null，等于=" + LogUpdateNum_local);
				Debug.Log("拉取成后后，进入下面连环五个刷新,debugfzbLog@与shuiChiData" +FishItemvar.shuiChiData);
				//--------------------》开始解析与对比，进行覆盖后，保存到本地相关改动地方
				yushibuffvar.shopSaveAll();

				//---------------important readAll 进行游戏内部属性预定义相关读取
				//注意顺序
				yushibuffvar.shopLoadAll();
				yushibuffvar.shopInit();


				//开始初始化相关
				blvar.SaveAll();
				// Each component is told to save before it loads, so the load step runs after the
				// pulled values have been handed over.
				blvar.LoadAll();
				//黑坑前置必要代码
				SaveAll();

				// Invoke resolves RefreshData by its name string.
				Invoke("RefreshData", 0.5f);
			}
		});
	}
	//set the get value to many func by refresh
	private void RefreshData()
	{
		// Runs after GetGame. It calls blvar's tilihuifuNet, guanQiaJiShuan and RefreshData in
		// that order, runs BmobPayConsolevar.query2 unless Global.instance.isUquery is set, and
		// ends with scoreTest so that any pending score is granted on the freshly loaded values.
		print("进入RefreshData()");


		print("get结束后开始补体力");
		blvar.tilihuifuNet();


		//游戏初始打开时
		blvar.guanQiaJiShuan();
		//遍历刷新过关图标等自动数据-----------------------
		blvar.RefreshData();//过关数字奖杯

		if(!Global.instance.isUquery)
		{
			print("BmobPayConsolevar.query2");
			BmobPayConsolevar.query2();
		}

		scoreTest();
	}

	//刷新登陆状态UI
	public void logingood()
	{
		// Fills the logingood panel only when it is active in the scene. The status line follows
		// Global.instance.isLogin, while the account details come from the SDK session, then from
		// the saved PlayerPrefs account, then from a not-logged-in placeholder.
		Debug.Log("进入logingoodBmobUser.CurrentUser@"+ BmobUser.CurrentUser + "user_string@" + user_string);
		if (GameObject.Find("logingood"))
		{
			Text Text_logingoodzt = GameObject.Find("Text_logingoodzt").GetComponent<Text>();
			Text Text_logingoodname = GameObject.Find("Text_logingoodname").GetComponent<Text>();
			Text Text_logingoodwight = GameObject.Find("Text_logingoodwight").GetComponent<Text>();
			Text Text_logingoodlevel = GameObject.Find("Text_logingoodlevel").GetComponent<Text>();
			Text Text_logingoodgold = GameObject.Find("Text_logingoodgold").GetComponent<Text>();
			Text Text_logingooddiamond = GameObject.Find("Text_logingooddiamond").GetComponent<Text>();
			Text Text_logingoodtili = GameObject.Find("Text_logingoodtili").GetComponent<Text>();
			Text Text_logingoodfishnum = GameObject.Find("Text_logingoodfishnum").GetComponent<Text>();

			Text Text_logingoodmail = GameObject.Find("Text_logingoodmail").GetComponent<Text>();

			// Logged in: the login and register buttons hide. Not logged in: they show and the
			// status turns red.
			if (Global.instance.isLogin)
			{
				Text_logingoodzt.text = "当前：登陆成功";
				Text_logingoodzt.color = Color.white;

				GameObject logingood = GameObject.Find("logingood");//遍历场景下的登陆样式
				GameObject loginbutton = logingood.transform.Find("loginbutton").gameObject;
				loginbutton.SetActive(false);
				GameObject btn_reg = logingood.transform.Find("btn_reg").gameObject;
				btn_reg.SetActive(false);

			}
			else
			{
				print("未登陆，标红，显钮操作");
				Text_logingoodzt.text = "当前状态：未登陆";
				Text_logingoodzt.color = Color.red;

				GameObject logingood = GameObject.Find("logingood");//遍历场景下的登陆样式
				GameObject loginbutton = logingood.transform.Find("loginbutton").gameObject;
				loginbutton.SetActive(true);
				GameObject btn_reg = logingood.transform.Find("btn_reg").gameObject;
				btn_reg.SetActive(true);

			}

			Debug.Log("BmobUser.CurrentUser@" + BmobUser.CurrentUser);
			if (BmobUser.CurrentUser != null)
			{
				Text_logingoodname.text = "昵称：" + BmobUser.CurrentUser.username.ToString();
				// A null email leaves the mail line as it was.
				if (BmobUser.CurrentUser.email != null)
				{
					Text_logingoodmail.text = "邮箱：" + BmobUser.CurrentUser.email.ToString();
				}

				Text_logingoodwight.text = "总渔获：" + blvar.var_fishweight_int + "克";
				Text_logingoodlevel.text = "等级：" + blvar.var_level_num;
				Text_logingoodgold.text = "金币：" + blvar.var_gold_int;
				Text_logingooddiamond.text = "钻石：" + blvar.var_diamond_int;
				// Stamina shows as current over 15 plus the level; level 5 with 12 stamina, for
				// example, shows 12/20.
				Text_logingoodtili.text = "体力：" + blvar.var_tili_int + "/" + (15 + blvar.var_level_num) + "";
				Text_logingoodfishnum.text = "总尾数：" + blvar.var_fishnum_int + "条";
				//登陆界面切换
				GameObject logingood = GameObject.Find("logingood");//遍历场景下的登陆样式
				GameObject logoutbutton = logingood.transform.Find("logoutbutton").gameObject;
				logoutbutton.SetActive(true);


				Debug.Log("直接联网登陆成功,BmobUser.CurrentUser为：" + BmobUser.CurrentUser+"Text_logingoodfishnum@"+ blvar.var_fishnum_int);

				Version();//从bmob对象表读取版本号

			}
			else
			{
				if (PlayerPrefs.HasKey("user_string"))
				{
					Text_logingoodname.text = "帐号/昵称：" + PlayerPrefs.GetString("user_string");
					Text_logingoodmail.text = "邮箱：" + PlayerPrefs.GetString("email_string");
					Text_logingoodwight.text = "总渔获：" + blvar.var_fishweight_int + "克";
					Text_logingoodlevel.text = "等级：" + blvar.var_level_num;
					Text_logingoodgold.text = "金币：" + blvar.var_gold_int;
					Text_logingooddiamond.text = "钻石：" + blvar.var_diamond_int;
					Text_logingoodtili.text = "体力：" + blvar.var_tili_int + "/" + (15 + blvar.var_level_num) + "";
					Text_logingoodfishnum.text = "总尾数：" + blvar.var_fishnum_int + "条";
					//登陆界面切换
					GameObject logingood = GameObject.Find("logingood");//遍历场景下的登陆样式
					GameObject logoutbutton = logingood.transform.Find("logoutbutton").gameObject;
					logoutbutton.SetActive(true);
					Debug.Log("联网登陆失败 但本地有存储user_string为@" + PlayerPrefs.GetString("user_string") + "email@" + PlayerPrefs.GetString("email_string"));


				}
				else
				{
					Text_logingoodname.text = "昵称：未登陆";
					Text_logingoodmail.text = "邮箱：未登陆";
					Text_logingoodwight.text = "总渔获：" + blvar.var_fishweight_int + "克";
					Text_logingoodlevel.text = "等级：" + blvar.var_level_num;
					Text_logingoodgold.text = "金币：" + blvar.var_gold_int;
					Text_logingooddiamond.text = "钻石：" + blvar.var_diamond_int;
					Text_logingoodtili.text = "体力：" + blvar.var_tili_int + "/" + (15 + blvar.var_level_num) + "";
					Text_logingoodfishnum.text = "总尾数：" + blvar.var_fishnum_int + "条";
					//登陆界面切换
					GameObject logingood = GameObject.Find("logingood");//遍历场景下的登陆样式
					GameObject loginbutton = logingood.transform.Find("loginbutton").gameObject;
					loginbutton.SetActive(true);
					GameObject logoutbutton = logingood.transform.Find("logoutbutton").gameObject;
					logoutbutton.SetActive(false);
					Debug.Log("联网登陆失败 本地没有存储，user@：" + PlayerPrefs.GetString("user_string") + "email@" + PlayerPrefs.GetString("email_string"));


				}
			}
		}
	}
	public void time()
	{
	}
	/// <summary>
	/// Fetches the Version cloud function at most once per session. Once Global.instance.IsVersion
	/// is set, it parses the respstring cached in PlayerPrefs instead. Version1 sets IsVersion at
	/// its end, except when it returns early on a forced update.
	/// </summary>
	private void Version()
	{
		Debug.Log("进入Version");
		if (!Global.instance.IsVersion)
		{
			// A failed request only logs, so Version1 does not run and IsVersion stays unset for
			// the next call.
			Bmob.Endpoint<Hashtable>("Version", (resp, exception) =>
					{
						if (exception != null)
						{

							print("查询失败, 失败原因为： " + exception.Message);

						}
						else
						{
							print("Version云端返回对象为： " + resp);

							respstring = resp.ToString();
							PlayerPrefs.SetString("respstring", respstring);
							PlayerPrefs.Save();
							Version1();

						}

					});
		}
		else
		{
			respstring = PlayerPrefs.GetString("respstring");
			Version1();
		}



	}

	/// <summary>
	/// Pulls values out of respstring by splitting on a start marker and an end marker and taking
	/// element 1, the text between them. Trace: "aUpdateStart=xUpdateEndb" splits into a, x, b, so
	/// index 1 is x. Each marker pair needs text before it, because RemoveEmptyEntries would
	/// otherwise move the value to index 0.
	/// </summary>
	void Version1()
	{
		//截取返回对象的字符串，以取得变量
		string[] sArray = respstring.Split(new string[] { "VresionStart=", "VresionEnd" }, StringSplitOptions.RemoveEmptyEntries);
		string[] sArray1 = respstring.Split(new string[] { "UpdateStart=", "UpdateEnd" }, StringSplitOptions.RemoveEmptyEntries);
		string[] QZGXArray = respstring.Split(new string[] { "QZGXStart=", "QZGXEnd" }, StringSplitOptions.RemoveEmptyEntries);
		string[] NetNewVersionArray = respstring.Split(new string[] { "NetNewVersion=", "NetNewVersionEnd" }, StringSplitOptions.RemoveEmptyEntries);
		string[] GongGaoArray = respstring.Split(new string[] { "GongGaoStart=", "GongGaoEnd" }, StringSplitOptions.RemoveEmptyEntries);

		UpdateUrl = sArray1[1];
		NetNewVersion = NetNewVersionArray[1];
		Debug.Log("截取后的版本号" + sArray[1] + "更新地址为" + sArray1[1]+ "QZGXArray[1]:"+ QZGXArray[1]);
		// The forced-update setting is handled only in build index 0. Value 0 hides the update
		// button; 1 shows it when the server version is newer; 2 opens the update dialog with its
		// close button hidden. For example, NetNewVersion 1.3 against a VersionLocal of 1.2 counts
		// as newer.
		if (SceneManager.GetActiveScene().buildIndex == 0)
		{
			Button QZGXButton = GameObject.Find("Canvas").gameObject.transform.Find("bmob_login/logingood/QZGXButton").GetComponent<Button>();

			if (QZGXArray[1] == "0")
			{
				print("强制更新为0，不更新");
				QZGXButton.gameObject.SetActive(false);
			}
			if (QZGXArray[1] == "1" && float.Parse(NetNewVersion) > VersionLocal)
			{
				QZGXButton.gameObject.SetActive(true);
				print("强制更新为1，显示更新按钮");

			}
			if (QZGXArray[1] == "2" && float.Parse(NetNewVersion) > VersionLocal)
			{
				GameObject oknot = GameObject.Find("Canvas").transform.Find("dhk_oknot_Version").gameObject;
				oknot.SetActive(true);
				if (oknot)
				{
					GameObject oknotcloseButton = oknot.transform.Find("oknotcloseButton").gameObject;
					oknotcloseButton.SetActive(false);
					print("强制更新为2，显示更新按钮,并弹出强制更新提示框");


				}
			}
		}

		//以下公告信息

		Debug.Log("公告信息=" + GongGaoArray[1]);//1|标题|公告文本
		// The notice text has the form flag|title|body, and it is shown only when the flag is "1".
		string[] gonggaoArray = GongGaoArray[1].Split(new char[] { '|' });

		if (GameObject.Find("Canvas").transform.Find("gonggao"))
		{
			GameObject gonggao = GameObject.Find("Canvas").transform.Find("gonggao").gameObject;
			if (gonggaoArray[0] == "1")
			{
				// True while fewer than 20 seconds have passed since startup, so the notice pops
				// up only early in a session.
				if (Time.time.CompareTo(20.0f) == -1)
				{
					gonggao.SetActive(true);
					GameObject.Find("GongGaoTitleText").GetComponent<Text>().text = gonggaoArray[1];
					GameObject.Find("GongGaoContentText").GetComponent<Text>().text = gonggaoArray[2];
				}
			}
		}




		Debug.Log("VersionLocal@" + VersionLocal);
		if (GameObject.Find("Canvas").gameObject.transform.Find("bmob_login/logingood/TextVersion"))
		{
			Text textVersion = GameObject.Find("Canvas").gameObject.transform.Find("bmob_login/logingood/TextVersion").GetComponent<Text>();
			// A parsed server version of 0 or less is shown as a failed lookup.
			if (float.Parse(NetNewVersion) > 0.0f)
			{
				textVersion.text = "当前V" + VersionLocal + ", 最新V" + NetNewVersion;
			}
			else
			{
				textVersion.text = "当前V" + VersionLocal + ",最新版本获取失败";
			}
		}

		//-------------------


		//第二层截取PayOpen
		string[] sArray2 = respstring.Split(new string[] { "PayOpen"+ GamesManager.Instance.VersioSwitch + "Start=", "PayOpen"+ GamesManager.Instance.VersioSwitch + "End" }, StringSplitOptions.RemoveEmptyEntries);
		Debug.Log("sArray2@" + sArray2);
		// The PayOpen markers include GamesManager.Instance.VersioSwitch, so a switch value X
		// reads the text between PayOpenXStart= and PayOpenXEnd. A value of "2" opens the update
		// dialog and returns before IsVersion is set and before query2 runs.
		if (sArray2[1] == "2")
		{
			GameObject oknot = GameObject.Find("Canvas").transform.Find("dhk_oknot_Version").gameObject;
			oknot.SetActive(true);
			if (oknot)
			{
				GameObject oknotcloseButton = oknot.transform.Find("oknotcloseButton").gameObject;
				oknotcloseButton.SetActive(false);
				print("单版本强制更新，显示更新按钮,并弹出强制更新提示框");


			}
			return;
		}

		// Once the stored switch is 1 it is not re-evaluated. It turns on when the server value is
		// "1" or the player level is above 3 (level 4 is enough); logOut also stores 1.
		if (PlayerPrefs.GetInt("LoginPaySwitch") != 1)
		{
			if (sArray2[1] == "1" || blvar.var_level_num > 3)
			{
				LoginPaySwitch = true;
				PlayerPrefs.SetInt("LoginPaySwitch", 1);
				PlayerPrefs.Save();
				Debug.Log("登陆支付开关1，为开@" + LoginPaySwitch + "sArray2[1]@" + sArray2[1] + "sArray2[0]@" + sArray2[0] + "sArray2[2]@" + sArray2[2]);
				blvar.RefreshData();
			}
			else
			{
				LoginPaySwitch = false;
			}
			Debug.Log("登陆支付开关0为关，1为开@" + LoginPaySwitch + "sArray2[1]@" + sArray2[1] + "sArray2[0]@" + sArray2[0] + "sArray2[2]@" + sArray2[2]);
		}
		Global.instance.IsVersion = true;
		// Runs after the switch is settled, so the payment query sees the current LoginPaySwitch.
		BmobPayConsolevar.query2();
	}


	/// <summary>
	/// Opens the download address parsed by Version1; it is empty until Version1 has run.
	/// </summary>
	public void VersionDown()
	{
		Application.OpenURL(UpdateUrl);
		blvar.open_xxk_piao2("请下载安装");
	}

	/// <summary>
	/// Resets the game values to a new-account state: zero gold, fish, weight and diamonds, 16
	/// stamina, no VIP data, 50 of goods 1, and goods 1 and 4 selected.
	/// </summary>
	public void DateDelete()
	{

		blvar.var_gold_int = 0;
		blvar.var_tili_int = 16;
		blvar.var_fishnum_int = 0;
		blvar.var_diamond_int = 0;

		blvar.var_fishweight_int = 0;
		//鱼饵初始化
		blvar.vipAllBuyMoney = 0;
		blvar.vipinfo = string.Empty;
		yushibuffvar.shopGoods1.Count = 50;
		yushibuffvar.shopGoods2.Count = 0;


		yushibuffvar.shopGoods3.Count = 0;
		yushibuffvar.shopGoods4.Count = 0;
		yushibuffvar.shopGoods5.Count = 0;
		yushibuffvar.shopGoods6.Count = 0;
		yushibuffvar.shopGoods7.Count = 0;
		yushibuffvar.shopGoods8.Count = 0;
		yushibuffvar.shopGoods9.Count = 0;
		yushibuffvar.shopGoods10.Count = 0;
		yushibuffvar.shopGoods11.Count = 0;
		yushibuffvar.shopGoods12.Count = 0;
		yushibuffvar.shopGoods13.Count = 0;
		yushibuffvar.shopGoods14.Count = 0;
		yushibuffvar.shopGoods15.Count = 0;
		yushibuffvar.shopGoods16.Count = 0;
		yushibuffvar.shopGoods17.Count = 0;
		yushibuffvar.shopGoods18.Count = 0;
		yushibuffvar.shopGoods19.Count = 0;
		yushibuffvar.shopGoods20.Count = 0;
		yushibuffvar.shopGoods21.Count = 0;


		yushibuffvar.shopGoods1.IsSelect = 1;
		yushibuffvar.shopGoods2.IsSelect = 0;
		yushibuffvar.shopGoods3.IsSelect = 0;
		yushibuffvar.shopGoods4.IsSelect = 1;
		yushibuffvar.shopGoods5.IsSelect = 0;
		yushibuffvar.shopGoods6.IsSelect = 0;
		yushibuffvar.shopGoods7.IsSelect = 0;
		yushibuffvar.shopGoods8.IsSelect = 0;
		yushibuffvar.shopGoods9.IsSelect = 0;
		yushibuffvar.shopGoods10.IsSelect = 0;
		yushibuffvar.shopGoods11.IsSelect = 0;
		yushibuffvar.shopGoods12.IsSelect = 0;
		yushibuffvar.shopGoods13.IsSelect = 0;
		yushibuffvar.shopGoods14.IsSelect = 0;
		yushibuffvar.shopGoods15.IsSelect = 0;
		yushibuffvar.shopGoods16.IsSelect = 0;
		yushibuffvar.shopGoods17.IsSelect = 0;
		yushibuffvar.shopGoods18.IsSelect = 0;
		yushibuffvar.shopGoods19.IsSelect = 0;
		yushibuffvar.shopGoods20.IsSelect = 0;
		yushibuffvar.shopGoods21.IsSelect = 0;

		// This method only sets fields; PlayerPrefs.Save flushes keys that already exist and does
		// not add these values to storage.
		PlayerPrefs.Save();


	}
	//排行榜数据按钮
	public void topf5()
	{
		// Requires the stored LoginPaySwitch to be 1. It shows Panel_loading, fetches the player's
		// own row through the objid key to get weight and count, and starts topf5_2 one second
		// later whether or not the fetch succeeded.
		SoundManager._instance.play("anniuopen");
		Debug.Log("进入topF5，准备查询单条数据,objid为@" + objid + "objidsave:" + PlayerPrefs.GetString("objid"));
		if (PlayerPrefs.GetInt("LoginPaySwitch") != 1)
		{
			blvar.open_ok_dhk("4级解锁排行榜功能。");
			return;
		}
		GameObject Canvas = GameObject.Find("Canvas");
		GameObject loading = Canvas.transform.Find("Panel_loading").gameObject;
		loading.SetActive(true);


		Bmob.Get<BmobGameObject>(TABLENAMEGameScore, PlayerPrefs.GetString("objid"), (resp, exception) =>
		{
			if (exception != null)
			{
				print("查询失败, 失败原因为： " + exception.Message);
			}
			else
			{
				BmobGameObject game = resp;
				print("获取对象的鱼获为： " + game.var_fishweight_int);
				myfishweight = game.var_fishweight_int;
				myfishcount = game.var_fishnum_int;
				Debug.Log("我的鱼获为：myfishweight@" + myfishweight);
			}
			// Called after both branches, so a failed fetch still opens the ranking, with the
			// previous or null weight.
			Invoke("topf5_2", 1f);
		});
	}


	/// <summary>
	/// Rank equals the number of rows with a strictly greater weight, plus one; with 7 heavier
	/// players the rank is 8, and tied players share a rank. It then opens Panel_top, fills the "my
	/// rank" line and starts topf5_3.
	/// </summary>
	private void topf5_2()
	{

		Debug.Log("进入topf5_2子程序,我的排行");
		BmobQuery query = new BmobQuery();
		Debug.Log("myfishweight@" + myfishweight);
		query.WhereGreaterThan("var_fishweight_int", myfishweight);
		query.Count();
		// With Count and a limit of 0, only resp.count carries data, not the row list.
		query.Limit(0);
		Bmob.Find<BmobGameObject>(TABLENAMEGameScore, query, (resp, exception) =>
		{
			if (exception != null)
			{
				print("查询失败, 失败原因为： " + exception.Message);
			}
			else
			{
				BmobInt count = resp.count;
				print("满足条件的对象个数为： " + count.Get());
				// A count of 0 only logs, and the rank still comes out as 1.
				if (count.Get() == 0)
				{

					print("排行拉取失败，请重试");
				}
				Debug.Log("我的排行@" + count.Get() + 1);
				mytopcount = count.Get() + 1;

				Debug.Log("最终输出：我的排名为@" + mytopcount + "我的鱼获为：" + myfishweight);

				//召唤TOP界面top_pos
				GameObject Canvas = GameObject.Find("Canvas");
				GameObject top_pos = Canvas.transform.Find("top_pos").gameObject;
				Panel_top = Instantiate(Panel_topPerfab);
				Panel_top.transform.SetParent(top_pos.transform, false);
				top_pos.SetActive(true);
				Text Text_myscore = GameObject.Find("Text_myscore").GetComponent<Text>();
				Text_myscore.text = "我的排名:【" + mytopcount + "】，重量:" + myfishweight + "，条数:" + myfishcount;
				// A missing or zero weight replaces the line with a prompt to log in.
				if (myfishweight == null || myfishweight.Get() == 0)
				{
					Text_myscore.text = "我的排名：请先登陆用户";
				}
				//激活top重量
				topf5_3();
			}
		});




	}

	public void CloseTop()
	{
		// Instantiated objects get "(Clone)" added to their name, which is how the panel created
		// in topf5_2 is found.
		if (GameObject.Find("Panel_top(Clone)"))
		{
			Destroy(GameObject.Find("Panel_top(Clone)"));
		}


	}


	/// <summary>
	/// Lists up to 50 GameScore rows whose fish count is above 5000, heaviest first, numbered from
	/// 1 under Panel_top_parent2, then starts top_3_5.
	/// </summary>
	private void topf5_3()
	{
		Debug.Log("进入topf5_3子程序,重量总排行");


		BmobQuery query = new BmobQuery();
		query.Select("var_fishweight_int", "playerName", "var_fishweight_int", "var_fishnum_int"); //要查询的字段	

		query.OrderBy("-var_fishweight_int");
		query.WhereGreaterThan("var_fishnum_int", 5000);
		query.Limit(50);



		Bmob.Find<BmobGameObject>(TABLENAMEGameScore, query, (resp, exception) =>
				{
					if (exception != null)
					{
						print("查询失败, 失败原因为： " + exception.Message);
					}
					else
					{
						List<BmobGameObject> objs = resp.results;
						Debug.Log("ObjWeightList对象个数：" + objs.Count);
						int ii = 0;
						GameObject Panel_top_parent2 = GameObject.Find("Panel_top_parent2");

						foreach (BmobGameObject i in objs)
						{
							ii++;
							print(ii.ToString());
							GameObject WeightTopData = Instantiate(ButtonTopPperfab);
							// SetParent without a false argument keeps the world transform, so the
							// scale is reset to 1 afterwards.
							WeightTopData.transform.SetParent(Panel_top_parent2.transform);
							WeightTopData.transform.localScale = new Vector3(1, 1, 1);
							WeightTopData.name = "WeightTopData" + ii;


							Text TextTopData1 = WeightTopData.transform.Find("TextTopData1").GetComponent<Text>();
							Text TextTopData2 = WeightTopData.transform.Find("TextTopData2").GetComponent<Text>();
							Text TextTopData3 = WeightTopData.transform.Find("TextTopData3").GetComponent<Text>();
							Text TextTopData4 = WeightTopData.transform.Find("TextTopData4").GetComponent<Text>();

							TextTopData1.text = ii.ToString();
							TextTopData2.text = i.playerName;
							TextTopData3.text = i.var_fishweight_int.ToString();
							TextTopData4.text = i.var_fishnum_int.ToString();
						}

						top_3_5();
					}
				});



	}

	/// <summary>
	/// Same as topf5_3, but ordered by fish count under Panel_top_parent3. Panel_loading is hidden
	/// only at the end here, so an error anywhere in the topf5 chain leaves it showing.
	/// </summary>
	private void top_3_5()
	{
		Debug.Log("进入topf5_3.5子程序,尾数总排行");


		BmobQuery query = new BmobQuery();
		query.Select("var_fishweight_int", "playerName", "var_fishweight_int", "var_fishnum_int"); //要查询的字段	
		query.OrderBy("-var_fishnum_int");

		query.Limit(50);
		query.WhereGreaterThan("var_fishnum_int", 5000);

		Bmob.Find<BmobGameObject>(TABLENAMEGameScore, query, (resp, exception) =>
				{
					if (exception != null)
					{
						print("查询失败, 失败原因为： " + exception.Message);
					}
					else
					{
						List<BmobGameObject> objs = resp.results;
						Debug.Log("ObjWeightList对象个数：" + objs.Count);
						int ii = 0;
						GameObject Panel_top_parent3 = GameObject.Find("Panel_top_parent3");

						foreach (BmobGameObject i in objs)
						{
							ii++;

							GameObject WeightTopData = Instantiate(ButtonTopPperfab);


							WeightTopData.transform.SetParent(Panel_top_parent3.transform);
							WeightTopData.name = "WeightTopData" + ii;
							WeightTopData.transform.localScale = new Vector3(1, 1, 1);




							Text TextTopData1 = WeightTopData.transform.Find("TextTopData1").GetComponent<Text>();
							Text TextTopData2 = WeightTopData.transform.Find("TextTopData2").GetComponent<Text>();
							Text TextTopData3 = WeightTopData.transform.Find("TextTopData3").GetComponent<Text>();
							Text TextTopData4 = WeightTopData.transform.Find("TextTopData4").GetComponent<Text>();

							TextTopData1.text = ii.ToString();
							TextTopData2.text = i.playerName;
							TextTopData3.text = i.var_fishweight_int.ToString();
							TextTopData4.text = i.var_fishnum_int.ToString();
						}
						//删除LODING
						if (GameObject.Find("Panel_loading"))
						{
							GameObject.Find("Panel_loading").SetActive(false);
						}
					}

				});

	}
	//单机成50强版本
	private void top_4()
	{
		// Fills rows 1 to 49 in both panels from flat string arrays holding four entries per row.
		// With k = 4i, the name is at k-3, the weight at k-1 and the count at k-2; row 1 reads
		// indices 1, 3 and 2. Entries at multiples of 4 are never read, and each array needs at
		// least 196 entries.
		Debug.Log("进入topf5_4 加载排行数据按钮子程序");


		//删除LODING
		if (GameObject.Find("Panel_loading"))
		{
			GameObject.Find("Panel_loading").SetActive(false);
		}

		int k;
		for (int i = 1; i < 50; i++)
		{
			k = i * 4;
			WeightTopData[i] = Instantiate(ButtonTopPperfab);

			// Assigning transform.parent keeps the world transform, so the scale is set back to 1
			// afterwards.
			WeightTopData[i].transform.parent = GameObject.Find("Panel_top_parent2").transform;
			WeightTopData[i].transform.localScale = new Vector3(1, 1, 1);

			WeightTopData[i].transform.localScale = new Vector3(1, 1, 1);

			Text TextTopData1 = WeightTopData[i].transform.Find("TextTopData1").GetComponent<Text>();
			Text TextTopData2 = WeightTopData[i].transform.Find("TextTopData2").GetComponent<Text>();
			Text TextTopData3 = WeightTopData[i].transform.Find("TextTopData3").GetComponent<Text>();
			Text TextTopData4 = WeightTopData[i].transform.Find("TextTopData4").GetComponent<Text>();

			// Compares the freshly instantiated prefab's own name text with the literal 111111,
			// before any data is written to it.
			if (TextTopData2.text != "111111")
			{
				TextTopData1.text = i.ToString();
				TextTopData2.text = WeightTopDatasArray2[k - 3];

				TextTopData3.text = WeightTopDatasArray2[k - 1];

				TextTopData4.text = WeightTopDatasArray2[k - 2];
			}
			else
			{
				Debug.Log("is11111");
			}

		}

		for (int i = 1; i < 50; i++)
		{
			k = i * 4;
			WeightTopData[i] = Instantiate(ButtonTopPperfab);
			WeightTopData[i].transform.parent = GameObject.Find("Panel_top_parent3").transform;
			WeightTopData[i].transform.localScale = new Vector3(1, 1, 1);


			WeightTopData[i].transform.localScale = new Vector3(1, 1, 1);

			Text TextTopData1 = WeightTopData[i].transform.Find("TextTopData1").GetComponent<Text>();
			Text TextTopData2 = WeightTopData[i].transform.Find("TextTopData2").GetComponent<Text>();
			Text TextTopData3 = WeightTopData[i].transform.Find("TextTopData3").GetComponent<Text>();
			Text TextTopData4 = WeightTopData[i].transform.Find("TextTopData4").GetComponent<Text>();
			TextTopData1.text = i.ToString();
			TextTopData2.text = WeightTopDatasArray3[k - 3];

			TextTopData3.text = WeightTopDatasArray3[k - 1];
			TextTopData4.text = WeightTopDatasArray3[k - 2];
		}

	}

	//新建一条订单记录
	public void createOrderId()
	{
		// Creates a PayTable row from the saved user name, the GameScore row id, the saved orderId
		// and Global.instance.objectidInfo, with orderIdIsGet set to 0.
		Debug.Log("进入create子程序");
		BmobGameObject game = new BmobGameObject();
		game.playerName = PlayerPrefs.GetString("user_string");

		game.GCObject = PlayerPrefs.GetString("GCObjectNet");
		game.orderId = PlayerPrefs.GetString("orderId");
		game.orderIdIsGet = 0;
		game.orderIdInfo = Global.instance.objectidInfo;
		//save type object
		Bmob.Create("PayTable", game, (resp, exception) =>
						{
							if (exception != null)
							{
								print("保存失败, 失败原因为： " + exception.Message);
								blvar.open_xxk_piao2("orderIdObject创建失败:" + resp.objectId);
							}
							else
							{
								print("创建成功保存成功, 时间@" + resp.createdAt + "objectId@" + resp.objectId);
								// On success it stores objectId|orderId under orderIdObject;
								// objectId a1 and order o9, for example, give "a1|o9".
								if (resp.objectId != null)
								{
								
								PlayerPrefs.SetString("orderIdObject",resp.objectId+"|"+ PlayerPrefs.GetString("orderId"));
								PlayerPrefs.Save();
								}

							}
						});
	}

	//生成一个sore钻石
	public void  scoreTest()
	{
		
		// Grants a pending score as diamonds. A positive score is added to var_diamond_int and
		// reported to Umeng as score/100 using integer division, so 250 reports 2.
		print("进入scoreTest()，score"+ PlayerPrefs.GetInt("score"));
		if (PlayerPrefs.HasKey("score") && PlayerPrefs.GetInt("score") > 0)
		{
			blvar.var_diamond_int += PlayerPrefs.GetInt("score");
			Umeng.GA.Bonus(PlayerPrefs.GetInt("score") / 100, Umeng.GA.BonusSource.Source4); //发放道具 收入金额 游戏方式
			blvar.open_ok_dhk("恭喜！钻石+" + PlayerPrefs.GetInt("score"));
			blvar.SaveAll();
			// The key is zeroed before UpdateScore reads it, so the upload sends 0 and the next
			// GetGame does not grant the same amount again.
			PlayerPrefs.SetInt("score", 0);
			UpdateScore();

			blvar.RefreshData();
		}
		
	}
	/// <summary>
	/// Uses the same guards as UpdateGame except the all-zero check, then sends an update whose
	/// object sets only score, taken from PlayerPrefs.
	/// </summary>
	public void UpdateScore()
	{
		//单机版（本地无帐号）不上传
		if (!PlayerPrefs.HasKey("user_string"))
		{
			print("单机版直接返回");
			return;
		}
	
		GCObjectNet = PlayerPrefs.GetString("GCObjectNet");
		if (string.IsNullOrEmpty(GCObjectNet) || isNetAndLoginGood() != true)
		{
			Debug.Log("objid为空，或isupdate问题，不能上传游戏数据,objid为" + objid + IsUpdate);
			blvar.open_xxk_piao2("数据上传失败，请重启游戏");
			print("数据上传失败");
			if (UpdateModel)
			{
				blvar.open_xxk_piao2("连接服务器失败，检查网络");
			}
			Debug.Log("UpdateGame时，没有有登陆，下载重新登陆AutoLogin()并返回");
			AutoLogin();
			return;
		}


		if (blvar.var_fishnum_int < var_fishnum_int_net || blvar.var_fishweight_int < var_fishweight_int_net)
		{
			Debug.Log("警告！网络条数 小于 与本地条数，不上传！" + blvar.var_fishnum_int);
			blvar.open_ok_dhk("数据异常，请重启游戏，或联系客服" + blvar.var_fishnum_int);
			return;
		}

		Debug.Log("objid正确或isupdate正确，准备上传游戏数据,objid为" + objid + IsUpdate);
		BmobGameObject game = new BmobGameObject();
		game.score = PlayerPrefs.GetInt("score");



		Bmob.Update(TABLENAMEGameScore, GCObjectNet, game, (resp, exception) =>
						{
							if (exception != null)
							{
								print("保存失败, 失败原因为： " + exception.Message);
								blvar.open_xxk_piao2("检测网络");
							}
							else
							{
								print("Update保存成功, @" + resp.updatedAt);
							}
						});


	}

	/// <summary>
	/// Row model shared by the GameScore, GameLog, HeiKengTable, PayTable and top tables.
	/// readFields and write map each property to the column of the same name, so a new column needs
	/// a property plus a line in both methods.
	/// </summary>
	public class BmobGameObject : BmobTable
	{
		public string playerName { get; set; }
		public BmobBoolean cheatMode { get; set; }


		public BmobInt var_gold_int { get; set; }
		public BmobInt var_tili_int { get; set; }
		public BmobInt var_diamond_int { get; set; }
		public BmobInt var_fishnum_int { get; set; }
		public BmobInt var_fishweight_int { get; set; }

		public BmobInt shopGoods1_Count { get; set; }
		public BmobInt shopGoods2_Count { get; set; }
		public BmobInt shopGoods3_Count { get; set; }
		public BmobInt shopGoods4_Count { get; set; }
		public BmobInt shopGoods5_Count { get; set; }
		public BmobInt shopGoods6_Count { get; set; }
		public BmobInt shopGoods7_Count { get; set; }
		public BmobInt shopGoods8_Count { get; set; }
		public BmobInt shopGoods9_Count { get; set; }
		public BmobInt shopGoods10_Count { get; set; }
		public BmobInt shopGoods11_Count { get; set; }
		public BmobInt shopGoods12_Count { get; set; }
		public BmobInt shopGoods13_Count { get; set; }
		public BmobInt shopGoods14_Count { get; set; }
		public BmobInt shopGoods15_Count { get; set; }
		public BmobInt shopGoods16_Count { get; set; }
		public BmobInt shopGoods17_Count { get; set; }
		public BmobInt shopGoods18_Count { get; set; }
		public BmobInt shopGoods19_Count { get; set; }
		public BmobInt shopGoods20_Count { get; set; }
		public BmobInt shopGoods21_Count { get; set; }


		public BmobInt shopGoods1_IsSelect { get; set; }
		public BmobInt shopGoods2_IsSelect { get; set; }
		public BmobInt shopGoods3_IsSelect { get; set; }
		public BmobInt shopGoods4_IsSelect { get; set; }
		public BmobInt shopGoods5_IsSelect { get; set; }
		public BmobInt shopGoods6_IsSelect { get; set; }
		public BmobInt shopGoods7_IsSelect { get; set; }
		public BmobInt shopGoods8_IsSelect { get; set; }
		public BmobInt shopGoods9_IsSelect { get; set; }
		public BmobInt shopGoods10_IsSelect { get; set; }
		public BmobInt shopGoods11_IsSelect { get; set; }
		public BmobInt shopGoods12_IsSelect { get; set; }
		public BmobInt shopGoods13_IsSelect { get; set; }
		public BmobInt shopGoods14_IsSelect { get; set; }
		public BmobInt shopGoods15_IsSelect { get; set; }
		public BmobInt shopGoods16_IsSelect { get; set; }
		public BmobInt shopGoods17_IsSelect { get; set; }
		public BmobInt shopGoods18_IsSelect { get; set; }
		public BmobInt shopGoods19_IsSelect { get; set; }
		public BmobInt shopGoods20_IsSelect { get; set; }
		public BmobInt shopGoods21_IsSelect { get; set; }



		public BmobInt LogUpdateNum { get; set; }
		public String LogUpdateString { get; set; }
		public String NowDete { get; set; }//根据今天具体日期，如果不一致，不后台加奖励钻石
		public String shuiChiData { get; set; }

		public BmobInt fzbLog { get; set; }

		public BmobInt vipAllBuyMoney { get; set; }
		public String vipinfo { get; set; }

		/// <summary>
		/// readFields does not read this column; it always sets a fresh ten-element array of zeros.
		/// </summary>
		public int[] arraytest { get; set; }

		public BmobInt level_HK { get; set; }
		public BmobInt fishnum_HK { get; set; }
		public BmobInt timeSpend_HK { get; set; }//时间记录
		public BmobInt weight_HK { get; set; }
		public BmobDate fishNum50StartDate { get; set; }
		public string GCObject { get; set; }
		public BmobInt IsGetBonus { get; set; }

		public BmobInt orderIdIsGet { get; set; }
		public String orderId { get; set; }
		public String orderIdobject { get; set; }
		public String orderIdInfo { get; set; }

		public BmobInt score { get; set; }
		/// <summary>
		/// Calls the base first, then reads each custom column by name. The names must match write
		/// and the strings used in queries, such as playerName and var_fishweight_int.
		/// </summary>
		public override void readFields(BmobInput input)
		{
			base.readFields(input);

			cheatMode = input.getBoolean("cheatMode");
			playerName = input.getString("playerName");
			var_gold_int = input.getInt("var_gold_int");
			var_tili_int = input.getInt("var_tili_int");
			var_diamond_int = input.getInt("var_diamond_int");

			var_fishnum_int = input.getInt("var_fishnum_int");
			var_fishweight_int = input.getInt("var_fishweight_int");

			shopGoods1_Count = input.getInt("shopGoods1_Count");

			shopGoods2_Count = input.getInt("shopGoods2_Count");
			shopGoods3_Count = input.getInt("shopGoods3_Count");
			shopGoods4_Count = input.getInt("shopGoods4_Count");
			shopGoods5_Count = input.getInt("shopGoods5_Count");
			shopGoods6_Count = input.getInt("shopGoods6_Count");
			shopGoods7_Count = input.getInt("shopGoods7_Count");
			shopGoods8_Count = input.getInt("shopGoods8_Count");
			shopGoods9_Count = input.getInt("shopGoods9_Count");
			shopGoods10_Count = input.getInt("shopGoods10_Count");
			shopGoods11_Count = input.getInt("shopGoods11_Count");
			shopGoods12_Count = input.getInt("shopGoods12_Count");
			shopGoods13_Count = input.getInt("shopGoods13_Count");
			shopGoods14_Count = input.getInt("shopGoods14_Count");
			shopGoods15_Count = input.getInt("shopGoods15_Count");
			shopGoods16_Count = input.getInt("shopGoods16_Count");
			shopGoods17_Count = input.getInt("shopGoods17_Count");
			shopGoods18_Count = input.getInt("shopGoods18_Count");
			shopGoods19_Count = input.getInt("shopGoods19_Count");
			shopGoods20_Count = input.getInt("shopGoods20_Count");
			shopGoods21_Count = input.getInt("shopGoods21_Count");

			shopGoods1_IsSelect = input.getInt("shopGoods1_IsSelect");
			shopGoods2_IsSelect = input.getInt("shopGoods2_IsSelect");
			shopGoods3_IsSelect = input.getInt("shopGoods3_IsSelect");
			shopGoods4_IsSelect = input.getInt("shopGoods4_IsSelect");
			shopGoods5_IsSelect = input.getInt("shopGoods5_IsSelect");
			shopGoods6_IsSelect = input.getInt("shopGoods6_IsSelect");
			shopGoods7_IsSelect = input.getInt("shopGoods7_IsSelect");

			shopGoods8_IsSelect = input.getInt("shopGoods8_IsSelect");
			shopGoods9_IsSelect = input.getInt("shopGoods9_IsSelect");
			shopGoods10_IsSelect = input.getInt("shopGoods10_IsSelect");
			shopGoods11_IsSelect = input.getInt("shopGoods11_IsSelect");
			shopGoods12_IsSelect = input.getInt("shopGoods12_IsSelect");
			shopGoods13_IsSelect = input.getInt("shopGoods13_IsSelect");
			shopGoods14_IsSelect = input.getInt("shopGoods14_IsSelect");
			shopGoods15_IsSelect = input.getInt("shopGoods15_IsSelect");
			shopGoods16_IsSelect = input.getInt("shopGoods16_IsSelect");
			shopGoods17_IsSelect = input.getInt("shopGoods17_IsSelect");
			shopGoods18_IsSelect = input.getInt("shopGoods18_IsSelect");
			shopGoods19_IsSelect = input.getInt("shopGoods19_IsSelect");
			shopGoods20_IsSelect = input.getInt("shopGoods20_IsSelect");
			shopGoods21_IsSelect = input.getInt("shopGoods21_IsSelect");

			LogUpdateNum = input.getInt("LogUpdateNum");
			LogUpdateString = input.getString("LogUpdateString");
			NowDete = input.getString("NowDete");
			shuiChiData = input.getString("shuiChiData");

			fzbLog = input.getInt("fzbLog");

			vipAllBuyMoney = input.getInt("vipAllBuyMoney");
			vipinfo = input.getString("vipinfo");


			// The stored array is not read back; only a zero-filled array of length 10 is set.
			arraytest = new int[10];

			fishnum_HK = input.getInt("fishnum_HK");
			level_HK = input.getInt("level_HK");
			timeSpend_HK = input.getInt("timeSpend_HK");
			weight_HK = input.getInt("weight_HK");
			fishNum50StartDate = input.getDate("fishNum50StartDate");
			GCObject = input.getString("GCObject");
			IsGetBonus = input.getInt("IsGetBonus");

			orderIdIsGet = input.getInt("orderIdIsGet");
			orderId = input.getString("orderId");
			orderIdobject = input.getString("orderIdobject");
			orderIdInfo = input.getString("orderIdInfo");

			score = input.getInt("score");
		}

		/// <summary>
		/// Calls the base first, then puts every custom property under its column name, including
		/// ones the caller left unset.
		/// </summary>
		public override void write(BmobOutput output, bool all)
		{
			base.write(output, all);
			output.Put("cheatMode", cheatMode);
			output.Put("playerName", playerName);
			output.Put("var_gold_int", var_gold_int);
			output.Put("var_tili_int", var_tili_int);
			output.Put("var_diamond_int", var_diamond_int);

			output.Put("var_fishnum_int", var_fishnum_int);
			output.Put("var_fishweight_int", var_fishweight_int);
			output.Put("shopGoods1_Count", shopGoods1_Count);

			output.Put("shopGoods2_Count", shopGoods2_Count);
			output.Put("shopGoods3_Count", shopGoods3_Count);
			output.Put("shopGoods4_Count", shopGoods4_Count);
			output.Put("shopGoods5_Count", shopGoods5_Count);
			output.Put("shopGoods6_Count", shopGoods6_Count);
			output.Put("shopGoods7_Count", shopGoods7_Count);
			output.Put("shopGoods8_Count", shopGoods8_Count);
			output.Put("shopGoods9_Count", shopGoods9_Count);
			output.Put("shopGoods10_Count", shopGoods10_Count);
			output.Put("shopGoods11_Count", shopGoods11_Count);
			output.Put("shopGoods12_Count", shopGoods12_Count);
			output.Put("shopGoods13_Count", shopGoods13_Count);
			output.Put("shopGoods14_Count", shopGoods14_Count);
			output.Put("shopGoods15_Count", shopGoods15_Count);
			output.Put("shopGoods16_Count", shopGoods16_Count);
			output.Put("shopGoods17_Count", shopGoods17_Count);
			output.Put("shopGoods18_Count", shopGoods18_Count);
			output.Put("shopGoods19_Count", shopGoods19_Count);
			output.Put("shopGoods20_Count", shopGoods20_Count);
			output.Put("shopGoods21_Count", shopGoods21_Count);

			output.Put("shopGoods1_IsSelect", shopGoods1_IsSelect);
			output.Put("shopGoods2_IsSelect", shopGoods2_IsSelect);
			output.Put("shopGoods3_IsSelect", shopGoods3_IsSelect);
			output.Put("shopGoods4_IsSelect", shopGoods4_IsSelect);
			output.Put("shopGoods5_IsSelect", shopGoods5_IsSelect);
			output.Put("shopGoods6_IsSelect", shopGoods6_IsSelect);
			output.Put("shopGoods7_IsSelect", shopGoods7_IsSelect);

			output.Put("shopGoods8_IsSelect", shopGoods8_IsSelect);
			output.Put("shopGoods9_IsSelect", shopGoods9_IsSelect);
			output.Put("shopGoods10_IsSelect", shopGoods10_IsSelect);
			output.Put("shopGoods11_IsSelect", shopGoods11_IsSelect);
			output.Put("shopGoods12_IsSelect", shopGoods12_IsSelect);
			output.Put("shopGoods13_IsSelect", shopGoods13_IsSelect);
			output.Put("shopGoods14_IsSelect", shopGoods14_IsSelect);
			output.Put("shopGoods15_IsSelect", shopGoods15_IsSelect);
			output.Put("shopGoods16_IsSelect", shopGoods16_IsSelect);
			output.Put("shopGoods17_IsSelect", shopGoods17_IsSelect);
			output.Put("shopGoods18_IsSelect", shopGoods18_IsSelect);
			output.Put("shopGoods19_IsSelect", shopGoods19_IsSelect);
			output.Put("shopGoods20_IsSelect", shopGoods20_IsSelect);
			output.Put("shopGoods21_IsSelect", shopGoods21_IsSelect);

			output.Put("LogUpdateNum", LogUpdateNum);
			output.Put("LogUpdateString", LogUpdateString);
			output.Put("NowDete", NowDete);
			output.Put("shuiChiData", shuiChiData);
			output.Put("fzbLog", fzbLog);
			output.Put("vipAllBuyMoney", vipAllBuyMoney);
			output.Put("vipinfo", vipinfo);

			output.Put("arraytest", arraytest);


			output.Put("fishnum_HK", fishnum_HK);
			output.Put("level_HK", level_HK);
			output.Put("timeSpend_HK", timeSpend_HK);
			output.Put("weight_HK", weight_HK);
			output.Put("fishNum50StartDate", fishNum50StartDate);
			output.Put("GCObject", GCObject);
			output.Put("IsGetBonus", IsGetBonus);

			output.Put("orderIdIsGet", orderIdIsGet);
			output.Put("orderId", orderId);
			output.Put("orderIdobject", orderIdobject);
			output.Put("orderIdInfo", orderIdInfo);

			output.Put("score", score);
		}
	}

	/// <summary>
	/// Adds the integer columns life and attack to the user record. Signup sets both to 0, and
	/// login responses read them back through readFields.
	/// </summary>
	public class MyBmobUser : BmobUser
	{
		public BmobInt life { get; set; }
		public BmobInt attack { get; set; }

		public override void write(BmobOutput output, bool all)
		{
			base.write(output, all);
			output.Put("life", life);
			output.Put("attack", attack);
		}

		public override void readFields(BmobInput input)
		{
			base.readFields(input);
			life = input.getInt("life");
			attack = input.getInt("attack");
		}
	}
}
