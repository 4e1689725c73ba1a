/*
 * Runs the fishing game's player economy and cast setup. It keeps stamina, gold, diamonds and
 * total catch weight in PlayerPrefs, and it loads the level, fish-size, fish-object and experience
 * tables from pipe-separated TextAssets. Start reads the size and fish tables, restores the saved
 * values, derives the player level from total weight, refreshes the UI and selects the saved
 * level. Each cast copies the level's odds row into the oddsfish fields and adds bait bonuses in
 * buff(1). It then fires the PlayMaker "random fish" event, whose fish comes back through
 * FishInit; FishInit rolls gold, weight and big-fish mode, then applies buff(4), buff(3) and
 * InitAttribute/buff(2) in that order. GamesManager.Instance flags carry the level, recast and
 * big-fish state, and most changes to the economy go through SaveAll followed by RefreshData.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;
/// <summary>
/// The component references (FishItemvar, yushibuffvar, bmob_convar, BmobPayConsolevar, the
/// TextAssets, prefabs and UI objects) are dereferenced without checks, so all must be assigned in
/// the inspector before Start runs.
/// </summary>
public class FishingGame : MonoBehaviour
{
	public int var_fishlure_int;//鱼饵
	/// <summary>
	/// Also the experience total: guanQiaJiShuan compares it with the var_level_num_exp thresholds
	/// to derive var_level_num, and RefreshData uses it for the progress bar. It is saved under the
	/// key "var_fishweight_int".
	/// </summary>
	public int var_fishweight_int = 1;//鱼获重量
	public int var_gold_int;//黄金
	public int var_diamond_int;//钻石
	public int var_fishnum_int;//鱼获数量
	/// <summary>
	/// subtili lowers it by 1 per cast on levels below 100 and by 2 on levels 120 to 130.
	/// tilihuifuNet, the buy methods and the level-unlock reward raise it, and recovery stops at
	/// var_tilimax_int.
	/// </summary>
	public int var_tili_int;//体力
	/// <summary>
	/// addfishweight copies var_level_num here before it adds the new weight, so guanQiaJieShuosuo
	/// can tell how many levels the last catch gained.
	/// </summary>
	public int var_level_num_old;//老的等级
	public int var_level_num_new;//新的等级
	/// <summary>
	/// Player level, recomputed from var_fishweight_int rather than saved; RefreshData turns 0 into
	/// 1 because it indexes var_level_num_exp with this value and the value plus one.
	/// </summary>
	public int var_level_num = 1;
	public int var_NowAllExp_num = 1;
	/// <summary>
	/// random_count sets this to one of 1, 3, 10, 20, 30 or 40, according to the band its last
	/// random draw falls in.
	/// </summary>
	public int var_odds_num = 1;
	public int var_AddWeight_int;
	public int var_AddDiamond_int;
	/// <summary>
	/// Highest unlocked stage, about half the player level: levels 1 and 2 give 1, levels 3 and 4
	/// give 2, and so on up to 40, with 41 for level 81 and above.
	/// </summary>
	public int var_levelnow_int;
	/// <summary>
	/// Stage picked by levelbuttonclick; random_init passes it back to levelbuttonclick so each
	/// cast reloads the same stage's odds.
	/// </summary>
	public int var_levelnowSelect_int;
	public int var_ShuiChiMaxCount_int = 15;//水池最大数水平，总数（大于范围，无法执行下一鱼种）
	public int var_ShuiChiOneMaxcount_int = 3;//单种鱼最大数水平
	/// <summary>
	/// Set once guanQiaJiShuan has built var_level_num_exp; RefreshData calls guanQiaJiShuan first
	/// if it is still false, because it reads that array straight away.
	/// </summary>
	public bool guanQiaJiShuanBool;
	public string var_fishtitle_string;//当前鱼的编号，用来做调取
	public string var_fishweight_string;//当前供买卖处理的重量
	public string var_fishlong_string;//当前供处理的长度
	public int var_thisfishgold_int;
	/// <summary>
	/// Ranges from 0 to 7. CheckSevenDaySignIn maps it to the next reward, scload maps it to the
	/// shop sell multiplier, and AddGold_7day moves it up by one after each claim, with 8 going
	/// back to 1.
	/// </summary>
	public int var_alladdday_int;//当前签到次数变量
	public int var_savedateday_int;//当前签到时间变量
	public int var_nowdateday_int;//当前时间变量
	public int var_todayget_boolint;//每日是否已领取变量
	public int[] day7getgold = new int[8];

	public PlayMakerFSM behavior;

	public int var_addgoldint;

	//以下为商城变量
	public string var_sc_yu1title_string;
	public int var_sc_yu1mum_int;
	public string var_sc_yu2title_string;
	public int var_sc_yu2mum_int;
	public string var_sc_yu3title_string;
	public int var_sc_yu3mum_int;
	public string var_sc_yu4title_string;
	public int var_sc_yu4mum_int;
	/// <summary>
	/// Shop stock per fish kind, indexed 1 to 24. scload recreates it with 25 slots, so scbutton
	/// and mallsell depend on scload having run first.
	/// </summary>
	public int[] var_sc_yunum;
	/// <summary>
	/// Unit sell price per fish kind, rebuilt from fixed numbers on each scbutton call and indexed
	/// the same way as var_sc_yunum.
	/// </summary>
	public int[] ShopFishPrices;
	//以下为商城变量
	public double var_scyubeilv_double;
	/// <summary>
	/// Slot chosen by the last scbutton call; mallsell clears the stock at this index.
	/// </summary>
	public int var_NowMallFish_int;
	public int var_NowFishAllSell_int;
	public int var_NowMapSelectNum;
	public bool var_Map1OpenIsTrue;
	public bool var_Map2OpenIsTrue;
	public bool var_Map3OpenIsTrue;
	public bool var_Map4OpenIsTrue;
	/// <summary>
	/// LoadAll turns 0 into 1 here.
	/// </summary>
	public int var_NowMapMoneyNum;
	public int var_NowLevelExp_num;
	/// <summary>
	/// Share of the way from the current level's threshold to the next one, used as the bar's x
	/// scale and shown as a percentage.
	/// </summary>
	public float var_Exp_float;
	public int var_Random_Num;



	/// <summary>
	/// Indexed by level number with room for 201 entries, filled by guanQiaJiShuan from ExpTxt;
	/// levelbuttonclick reads entry num*2+1 as the target for stage num.
	/// </summary>
	public int[] var_level_num_exp;//每关卡所需经验值
	public int m_guanQiaNowLevelOne;
	public int var_Random_Baoji_Num;
	public int var_odds_num2;
	public int var_odds_num3;
	/// <summary>
	/// Fish object from the last normal FishInit call; in recast mode FishInit keeps this fish and
	/// all its rolled values.
	/// </summary>
	public GameObject var_NowFish_obj;

	/// <summary>
	/// Values from here to var_WinFishZhao_True_string describe the current catch; FishInit fills
	/// them from fishObjs and random rolls, and buff(3) scales gold, experience and weight in
	/// big-fish mode.
	/// </summary>
	public int var_WinGlod_int;
	public int var_WinDiamond_int;
	public int var_WinFishNum_int;
	public int var_WinFishWeight_int;
	public int var_WinExp_int;
	public int var_WinLong_int;
	public string var_WinFishName_string;
	public string var_WinFishZhao_True_string;
	public int var_PiaoNum_int;//漂相类型，供动画识别
	public int var_FishSize_int;
	public int var_BonusBigFishOdds_int;
	public int var_BonusRareFishOdds_int;

	//动画机率加币、瞬间判断加峰值条
	public float var_BaojiDmage_float;
	public float var_BaoJiScope_float;
	public float var_HongSpeed_float;
	public float var_HongSubSpeed_float;
	public float var_LvSpeed_float;
	public float var_LvSpeedBaoji_float;
	public int var_Random_Baoji_MaxNum;
	public float var_LvSubSpeed_float;//下降速度
	/// <summary>
	/// Added to the big-fish threshold in FishInit and set to 0 in buff(2), so one bonus lasts for
	/// one cast; despite its name it is a float.
	/// </summary>
	public float var_ListBonusBigFishOdds_int = 5;//每关给大鱼的BUFF

	//防止时钟类软件，提高体力恢复速度，本地存一份
	public int var_tiliadd_int = 10;//每小时加体力
	public Scrollbar ExpScrollbar;
	public Texture2D img;


	/// <summary>
	/// Filled by BmobPayConsolevar.VipInit; tilihuifuNet refills stamina up to this value and no
	/// further.
	/// </summary>
	public int var_tilimax_int;//体力最大
	public int var_tilimaxvip_int;//体力最大
	public int tiliHuiFu_Hours;
	public int firstTime;
	public bmob_con bmob_convar;
	public BmobPayConsole BmobPayConsolevar;
	public FishItem FishItemvar;

	public int todayHuifuTili;//首次恢复体力，今日已恢复体力计算

	/// <summary>
	/// The gold price of buyTili(3) is 20000 times this counter. Each purchase raises it by one,
	/// and AddGold_7day sets it back to 1; LoadAll treats a missing key as 1.
	/// </summary>
	public int goldBuyTiliNum = 1;//花金币购买体力计数
	public TextAsset guanqiainfo;//关卡内容说明表
	public TextAsset fishzero;
							  //刷新鱼
	public GuanQiaInfo[] GuanQia = new GuanQiaInfo[131];
	/// <summary>
	/// Speed row per effective fish size. InitAttribute indexes it with the fish size plus any
	/// big-mode levels, so that sum must stay below 31.
	/// </summary>
	public FishZero[] fishZero = new FishZero[31];
	public float SizeLvSpeed;
	public TextAsset fishobjinfo;//鱼对象表
	/// <summary>
	/// Not allocated here, so the inspector must size it; ReadFishObj writes to indices up to 87
	/// and FishInit reads the index taken from the fish object's name.
	/// </summary>
	public FishObjectInfo[] fishObjs;

	public TextAsset ExpTxt;
	/// <summary>
	/// Counts failed date checks in CheckSevenDaySignIn and tilihuifuNet during this session; it is
	/// not saved here.
	/// </summary>
	public int fzbLog;

	//////////////////
	//for 充值
	//////////////////
	public int vipAllBuyMoney;
	public string vipinfo;//日期存储为字符数组|分割
	public string nowfishname;
	/// <summary>
	/// Catch-speed multiplier for one cast: buff(4) sets it to 100 or 0, and buff(2) multiplies
	/// var_LvSpeed_float by it when it is not zero.
	/// </summary>
	public float miaosha;
	/// <summary>
	/// Copy of GamesManager.Instance.AgainFishObjBool taken at the start of random_init.
	/// </summary>
	public bool againFishObjBoolbl;
	public int waiting;
	public GameObject DHK_Pos_prefab;
	public GameObject dhk_ok_prefab;
	public GameObject Dhk_ShuoMing_prefab;

	/// <summary>
	/// Bait bonuses, copied from yushibuffvar.YuerDaoJu by buff when shopGoods3 is selected and set
	/// to zero otherwise; FishInit and buff(1) add them into thresholds and odds.
	/// </summary>
	double YuerDaoJu_rare;
	double YuerDaoJu_huge;
	double YuerDaoJu_big;
	double YuerDaoJu_small;
	int YuerDaoJu_waiting;
	double YuerDaoJu_jiyu;
	double YuerDaoJu_liyu;//鲤鱼属性与花鲈
	double YuerDaoJu_caoyu;
	double YuerDaoJu_lianyu;
	double YuerDaoJu_luoshiqing;
	double YuerDaoJu_heiyu;
	double YuerDaoJu_damahayu;
	double YuerDaoJu_hualu;//鲤鱼属性与花鲈
	double YuerDaoJu_yongyu;
	double YuerDaoJu_haiyu;

	public int day7cs;
	/// <summary>
	/// Index of the next tip shown by guanQiaJieShuosuo; it cycles through 0 to 10.
	/// </summary>
	public int strarrI;
	public HutongGames.PlayMaker.FsmInt getpm_clickbuttonnum;
	/// <summary>
	/// Per-fish weights for the current stage. levelbuttonclick copies them from GuanQia[num], then
	/// buff(1) adds bonuses to them, so they must be recopied before each buff(1) call or the
	/// bonuses pile up.
	/// </summary>
	public float oddsfish1_0_15;
	public float oddsfish1_0_3;
	public float oddsfish1_0_5;
	public float oddsfish2_0_15;
	public float oddsfish2_0_3;
	public float oddsfish3_0_5;
	public float oddsfish4_0_5;
	public float oddsfish5_0_5;
	public float oddsfish6_0_5;
	public float oddsfish7_0_3;
	public float oddsfish8_0_3;
	public float oddsfish9_0_55;
	public float oddsfish10_0_3;
	public float oddsfish11_0_5;
	public float oddsfish12_0_5;
	public float oddsfish13_0_7;
	public float oddsfish14_0_7;
	public float oddsfish15_0_5;
	public float oddsfish16_0_5;
	public float oddsfish17_0_5;
	public float oddsfish18_0_5;
	public float oddsfish19_0_5;
	public float oddsfish20_0_5;
	public float oddsfish21_0_55;
	public float oddsfish22_0_55;
	public float oddsfish23_0_55;
	public float oddsfish24_0_55;
	public float oddsfish3_0_3;
	public float oddsfish4_0_3;
	public float oddsfish5_0_3;
	public float oddsfish6_0_3;
	public float oddsfish7_0_5;
	public float oddsfish8_0_5;
	public float oddsfish25_0_8;
	public float oddsfish26_0_5;
	public float oddsfish27_0_7;
	public float oddsfish28_0_5;
	public float oddsfish29_0_7;
	public float oddsfish30_11;
	public float oddsfish31_0_5;
	public float oddsfish32_0_55;
	public float oddsfish33_0_66;
	public float oddsfish34_0_66;
	public float oddsfish35_0_77;
	public float oddsfish36_0_77;
	public float oddsfish37_0_6;
	public float oddsfish38_0_5;
	public float oddsfish39_0_8;
	public float oddsfish40_0_6;
	public float oddsfish41_0_7;
	public float oddsfish42_0_5;
	public float oddsfish43_0_55;
	public float oddsfish44_0_55;
	public float oddsfish45_0_55;
	public float oddsfish46_0_8;
	public float oddsfish47_0_6;
	public float oddsfish48_0_6;
	public float oddsfish49_0_7;
	public float oddsfish50_0_7;
	public float oddsfish51_0_7;
	public float oddsfish52_0_5;
	public float oddsfish53_0_5;
	public float oddsfish54_0_5;
	public float oddsfish55_0_7;
	public float oddsfish56_0_55;
	public float oddsfish57_11;
	public float oddsfish58_0_6;
	public float oddsfish59_0_66;
	public float oddsfish60_0_7;
	public float oddsfish61_0_66;
	public float oddsfish62_0_7;
	public float oddsfish63_0_66;
	public float oddsfish64_0_66;
	public float oddsfish65_0_6;
	public float oddsfish66_0_6;
	public float oddsfish67_0_77;
	public float oddsfish68_0_6;
	public float oddsfish69_0_8;
	public float oddsfish70_0_8;
	public float oddsfish71_11;
	public float oddsfish72_0_7;
	public float oddsfish73_0_5;

	/// <summary>
	/// Extra weights copied from the stage row by levelbuttonclick like the fields above.
	/// </summary>
	public float oddsfish27_0_3;
	public float oddsfish52_0_15;
	public float oddsfish53_0_15;
	public float oddsfish50_0_3;
	public float oddsfish51_0_3;
	public float oddsfish55_0_3;

	public GameObject febobj;
	public PlayMakerFSM pmfsm_gan;

	public GameObject top_tanchu;
	public GameObject exp;
	public GameObject Image_expfloat;
	public GameObject LevelText;
	public GameObject Text_expbfb;
	/// <summary>
	/// A non-zero value set from fishObjs in FishInit makes addfishnum count the catch under the
	/// PlayerPrefs key "fish[n].Count", with n being this value.
	/// </summary>
	public int fishInitIsNum;//鱼是否需要初始化
	public yushibuff yushibuffvar;
	public PlayMakerFSM ganfsm;
	public HutongGames.PlayMaker.FsmInt dhk_ok_shop_this_goods;//区分体力，金币，钻石不足的对话框变量
	/// <summary>
	/// Prefabs for the floating messages: piao_box_fab holds a label and an amount (open_xxk_piao),
	/// piao_box_fab2 holds a single line (open_xxk_piao2).
	/// </summary>
	public GameObject piao_box_fab;
	public GameObject piao_box_fab2;
	// Use this for initialization
	void Start()
	{
		// Starts the AnySDK analytics session before any game data loads.
		anysdk.AnySDKAnalytics.getInstance().startSession();
		Debug.Log("Start开始Start");
		// The size and fish tables must be loaded before levelbuttonclick below, because its buff
		// call and later FishInit/InitAttribute read fishZero and fishObjs.
		ReadFishSize();
		ReadFishObj();
		// Maps 1 and 4 are opened without any check, and map 1 is selected.
		var_Map4OpenIsTrue = true;
		var_Map1OpenIsTrue = true;
		var_NowMapSelectNum = 1;

		// Restores saved values and recomputes the level. On a fresh start var_level_num_old is 0,
		// so no level-up panel opens here.
		guanQiaJieShuosuo();
		RefreshData();
		FishItemvar.ShuichiInit();
		// Reapplies the saved stage, which reads the stage table and runs buff(1), so the odds
		// fields are ready before the first cast.
		levelbuttonclick(GamesManager.Instance.NowLevel);//每次启动时自动执行一次，保证鱼和人需要的都已经初始化了。
	}
	/// <summary>
	/// Opens the seven-day sign-in panel and decides whether today's reward can be claimed, setting
	/// var_addgoldint to the amount that AddGold_7day will pay.
	/// </summary>
	public void CheckSevenDaySignIn()
	{
		//反作弊
		if (PlayerPrefs.HasKey("fzb_savedatetime"))
		{
			// If the last claim time saved by AddGold_7day fails FishItemvar.FZBDateDiffHour
			// against the current time, a lock flag is stored, a warning dialog opens and the
			// panel logic stops.
			DateTime now = System.DateTime.Now;
			DateTime oldDate = Convert.ToDateTime(PlayerPrefs.GetString("fzb_savedatetime"));
			print("FZB时间对比：" + FishItemvar.FZBDateDiffHour(now, oldDate));
			if (!FishItemvar.FZBDateDiffHour(now, oldDate))
			{
				// Stores the string "true" under "fishitemFZB"; nothing in this class reads that
				// key.
				PlayerPrefs.SetString("fishitemFZB", "true");
				open_ok_dhk("请勿作弊,已锁定，充值任意金额自动解锁，误报请联系管理员,QQ10000000");
				return;//如果签过，本次日期算过了，就不进入程序，不然发不出去了
			}
		}
		//反作弊


		Debug.Log("进入DAY7");
		// The panel is shown first and its claim button starts disabled; only the date checks
		// below enable it.
		GameObject var_Canvas_go = GameObject.Find("Canvas");
		GameObject day7 = var_Canvas_go.transform.Find("7day").gameObject;
		day7.SetActive(true);
		Button but = GameObject.Find("7dayButton").GetComponent<Button>();
		but.interactable = false;
		Text txt = GameObject.Find("Text7dayButton").GetComponent<Text>();



		// On the very first run this saves yesterday's day of year and a streak of 1, then calls
		// itself again. The second call takes the else branch because the key now exists. For
		// example, on day 45 the saved day is 44, the difference is 1, and the button is enabled.
		if (!PlayerPrefs.HasKey("var_savedateday_int"))//如果没签过到，显示签到按钮
		{
			var_savedateday_int = DateTime.Today.DayOfYear - 1;//本地存的时间-1
			PlayerPrefs.SetInt("var_savedateday_int", var_savedateday_int);//存成这个格式存储
			var_alladdday_int = 1;
			PlayerPrefs.SetInt("var_alladdday_int", var_alladdday_int);//存储连续签了几天
			PlayerPrefs.Save();
			Debug.Log("没有存储过日期，第一次运行，再存储一次");
			// This recursion runs at most once, because the key written above makes the next call
			// take the other branch.
			CheckSevenDaySignIn();
		}
		else//第二次打开，实例化变量
		{
			Debug.Log("var_savedateday_int存档存在，在此运行，主要为了设置金币变量");
			var_savedateday_int = PlayerPrefs.GetInt("var_savedateday_int");

			Debug.Log("存储过日期,直接获取为：" + var_savedateday_int);

			var_alladdday_int = PlayerPrefs.GetInt("var_alladdday_int");
			// Maps the saved streak to the reward: 0 gives 1000, 1 gives 1800, 2 gives 4000, 3
			// gives 7000, 4 gives 9000, 5 gives 12000, 6 gives 14000, and 7 gives 10, which
			// AddGold_7day pays as diamonds. Any other value leaves var_addgoldint unchanged.
			if (var_alladdday_int == 0)
			{
				var_addgoldint = 1000;
			}
			if (var_alladdday_int == 1)
			{
				var_addgoldint = 1800;
			}
			if (var_alladdday_int == 2)
			{
				var_addgoldint = 4000;
			}
			if (var_alladdday_int == 3)
			{
				var_addgoldint = 7000;
			}
			if (var_alladdday_int == 4)
			{
				var_addgoldint = 9000;
			}
			if (var_alladdday_int == 5)
			{
				var_addgoldint = 12000;
			}
			if (var_alladdday_int == 6)
			{
				var_addgoldint = 14000;
			}
			if (var_alladdday_int == 7)
			{
				var_addgoldint = 10;
			}
		}
		// Day of year ranges from 1 to 366, so the comparisons below work within one calendar year
		// only.
		var_nowdateday_int = DateTime.Today.DayOfYear;//得到年度日期
		// A negative difference means the saved day lies after today. For example, saved day 360
		// and today 3 give -357, so no warning is shown; saved day 50 and today 40 give -10, which
		// shows the warning. In both cases the streak goes back to 1 and the saved day becomes
		// today, so the check below yields 0 and the button stays disabled.
		if (var_nowdateday_int - var_savedateday_int < 0)//如果日期奇怪了，有可能过年了，那就不连续签到了
		{
			Debug.Log("FZB，过了一年,超过7天没有签过");
			// Differences down to -300 open the warning; larger backward jumps, such as a new
			// year, reset the streak quietly.
			if (var_nowdateday_int - var_savedateday_int > -300)
			{
				open_ok_dhk("请不要使用辅助等修改手段，已记录作弊行为,下次将封停处理。误报请加群20000000");
			}
			fzbLog++;
			PlayerPrefs.SetInt("var_alladdday_int", 1);
			//1.存日期
			var_savedateday_int = DateTime.Today.DayOfYear;
			PlayerPrefs.SetInt("var_savedateday_int", var_savedateday_int);
			PlayerPrefs.Save();
		}
		// Any positive gap enables claiming. The gap's size does not matter here, and
		// var_alladdday_int stays as it was stored.
		if (var_nowdateday_int - var_savedateday_int > 0)//如果不相等，说明没过一天，则不显示签到按钮
		{
			Debug.Log("7天内签过到");
			Debug.Log("具体几天签过到@" + (var_nowdateday_int - var_savedateday_int));
			Debug.Log("存储时是第几天？" + var_savedateday_int);
			Debug.Log("当前是第几天？" + var_nowdateday_int);
			Debug.Log("几天没有签到？" + (var_nowdateday_int - var_savedateday_int));
			Debug.Log("连续签到几次？alladdday" + var_alladdday_int);
			but.interactable = true;
			txt.text = "领取奖励";
		}
		else
		{
			// A gap of 0 means today's reward was already taken, so the button is disabled and
			// shows the claimed text.
			Debug.Log("7天内没有签过到");
			Debug.Log("具体几天签过到@" + (var_nowdateday_int - var_savedateday_int));
			Debug.Log("存储时是第几天？" + var_savedateday_int);
			Debug.Log("当前是第几天？" + var_nowdateday_int);
			Debug.Log("几天没有签到？" + (var_nowdateday_int - var_savedateday_int));
			Debug.Log("连续签到几次？alladdday" + var_alladdday_int);
			but.interactable = false;
			txt.text = "今日已领取";
		}
		PlayerPrefs.Save();
		Debug.Log("存储时是第几天？" + var_savedateday_int);
		Debug.Log("当前是第几天？" + var_nowdateday_int);
		Debug.Log("几天没有签到？" + (var_nowdateday_int - var_savedateday_int));
		Debug.Log("连续签到几天？alladdday" + var_alladdday_int);
	}

	/// <summary>
	/// Starts a new cast: it rolls the odds band and crit roll, reloads the selected stage's odds
	/// with bonuses, clears the list of fish already drawn, and tells the "yu obj" state machine to
	/// pick a fish; that pick leads back into FishInit.
	/// </summary>
	public void random_init()
	{
		Debug.Log("进入random_init() AgainFishObjBool:" + GamesManager.Instance.AgainFishObjBool);
		//鱼参数调用
		Debug.Log("Instance.AgainFishObjBool:" + GamesManager.Instance.AgainFishObjBool);
		// Copies the recast flag into againFishObjBoolbl; FishInit reads the GamesManager flag
		// itself.
		if (!GamesManager.Instance.AgainFishObjBool)//如果重钓开关为false为正常模式，不覆盖老鱼
		{
			againFishObjBoolbl = false;
		}
		if (GamesManager.Instance.AgainFishObjBool)//如果重钓开关为true为重钓模式，维持鱼参数不受影响
		{
			againFishObjBoolbl = true;
		}


		// Range with int arguments excludes the upper bound, so this draws 1 to 99; random_count
		// then makes its own draws.
		var_Random_Num = UnityEngine.Random.Range(1, 100);//1鱼随机数
		random_count(var_Random_Num);
		// With a maximum of 4, the crit roll below is 1, 2 or 3; InitAttribute later replaces
		// var_Random_Baoji_MaxNum with the fish size's row value.
		var_Random_Baoji_MaxNum = 4;
		var_Random_Baoji_Num = UnityEngine.Random.Range(1, var_Random_Baoji_MaxNum);//2暴击随机数
		// Reloading the stage copies fresh table odds before buff(1) adds bonuses again; without
		// this, each cast would add the bait bonus on top of the last one.
		levelbuttonclick(var_levelnowSelect_int);//会影响到随机的机率
		GameObject.Find("yu obj").GetComponent<getbjfloat>().InitFishFloats();//刷鱼前必须先刷新掉过的鱼列表，否则一直要过滤。
		behavior = GameObject.Find("yu obj").GetComponent<PlayMakerFSM>();
		// The fish chosen by this event reaches FishInit, which sets the catch values for this
		// cast.
		behavior.Fsm.Event("random fish");
		Debug.Log("向PM的yu obj发送random fish消息");
	}
	/// <summary>
	/// Sets var_odds_num from random bands; the num argument is overwritten by the first draw, and
	/// only the last of the 100 draws decides the result.
	/// </summary>
	public void random_count(int num)
	{
		// Each draw is 1 to 99 and maps 1 to 1, 2-4 to 3, 5-10 to 10, 11-30 to 20, 31-60 to 30 and
		// 61-99 to 40. For example, a last draw of 45 leaves 30.
		for (int i = 1; i < 101; i++)
		{
			num = UnityEngine.Random.Range(1, 100);
			if (num == 1)
			{
				var_odds_num = 1;
			}

			if ((num > 1) && (num <= 4))
			{
				var_odds_num = 3;
			}

			if ((num > 4) && (num <= 10))
			{
				var_odds_num = 10;
			}
			if ((num > 10) && (num <= 30))
			{
				var_odds_num = 20;
			}
			if ((num > 30) && (num <= 60))
			{
				var_odds_num = 30;
			}
			if ((num > 60) && (num <= 101))
			{
				var_odds_num = 40;
			}
		}
	}
	/// <summary>
	/// Recomputes the unlocked stage from var_level_num and repaints the 41 stage buttons as
	/// locked, current or cleared.
	/// </summary>
	public void levelrefresh()
	{
		// Stage equals (level + 1) / 2 for levels 1 to 80, for example level 7 gives stage 4.
		// Level 0 or below matches no line and keeps the old value.
		if (var_level_num == 1 || var_level_num == 2) { var_levelnow_int = 1; }
		if (var_level_num == 3 || var_level_num == 4) { var_levelnow_int = 2; }
		if (var_level_num == 5 || var_level_num == 6) { var_levelnow_int = 3; }
		if (var_level_num == 7 || var_level_num == 8) { var_levelnow_int = 4; }
		if (var_level_num == 9 || var_level_num == 10) { var_levelnow_int = 5; }
		if (var_level_num == 11 || var_level_num == 12) { var_levelnow_int = 6; }
		if (var_level_num == 13 || var_level_num == 14) { var_levelnow_int = 7; }
		if (var_level_num == 15 || var_level_num == 16) { var_levelnow_int = 8; }
		if (var_level_num == 17 || var_level_num == 18) { var_levelnow_int = 9; }
		if (var_level_num == 19 || var_level_num == 20) { var_levelnow_int = 10; }
		if (var_level_num == 21 || var_level_num == 22) { var_levelnow_int = 11; }
		if (var_level_num == 23 || var_level_num == 24) { var_levelnow_int = 12; }
		if (var_level_num == 25 || var_level_num == 26) { var_levelnow_int = 13; }
		if (var_level_num == 27 || var_level_num == 28) { var_levelnow_int = 14; }
		if (var_level_num == 29 || var_level_num == 30) { var_levelnow_int = 15; }
		if (var_level_num == 31 || var_level_num == 32) { var_levelnow_int = 16; }
		if (var_level_num == 33 || var_level_num == 34) { var_levelnow_int = 17; }
		if (var_level_num == 35 || var_level_num == 36) { var_levelnow_int = 18; }
		if (var_level_num == 37 || var_level_num == 38) { var_levelnow_int = 19; }
		if (var_level_num == 39 || var_level_num == 40) { var_levelnow_int = 20; }
		if (var_level_num == 41 || var_level_num == 42) { var_levelnow_int = 21; }
		if (var_level_num == 43 || var_level_num == 44) { var_levelnow_int = 22; }
		if (var_level_num == 45 || var_level_num == 46) { var_levelnow_int = 23; }
		if (var_level_num == 47 || var_level_num == 48) { var_levelnow_int = 24; }
		if (var_level_num == 49 || var_level_num == 50) { var_levelnow_int = 25; }
		if (var_level_num == 51 || var_level_num == 52) { var_levelnow_int = 26; }
		if (var_level_num == 53 || var_level_num == 54) { var_levelnow_int = 27; }
		if (var_level_num == 55 || var_level_num == 56) { var_levelnow_int = 28; }
		if (var_level_num == 57 || var_level_num == 58) { var_levelnow_int = 29; }
		if (var_level_num == 59 || var_level_num == 60) { var_levelnow_int = 30; }
		if (var_level_num == 61 || var_level_num == 62) { var_levelnow_int = 31; }
		if (var_level_num == 63 || var_level_num == 64) { var_levelnow_int = 32; }
		if (var_level_num == 65 || var_level_num == 66) { var_levelnow_int = 33; }
		if (var_level_num == 67 || var_level_num == 68) { var_levelnow_int = 34; }
		if (var_level_num == 69 || var_level_num == 70) { var_levelnow_int = 35; }
		if (var_level_num == 71 || var_level_num == 72) { var_levelnow_int = 36; }
		if (var_level_num == 73 || var_level_num == 74) { var_levelnow_int = 37; }
		if (var_level_num == 75 || var_level_num == 76) { var_levelnow_int = 38; }
		if (var_level_num == 77 || var_level_num == 78) { var_levelnow_int = 39; }
		if (var_level_num == 79 || var_level_num == 80) { var_levelnow_int = 40; }
		if (var_level_num >= 81) { var_levelnow_int = 41; }

		Debug.Log("已进入levelrefresh(),var_level_num@=" + var_level_num);
		// Each button from "guanqia1" to "guanqia41" is looked up with GameObject.Find, which
		// finds only active objects, so all 41 must be active in the scene.
		for (int i = 1; i < 42; i++)
		{
			// Stages above the unlocked one get the "anniu2" sprite and are disabled; the current
			// stage gets "anniu1" and earlier stages get "anniu3", and both of those stay
			// clickable.
			if (i > var_levelnow_int)
			{
				Image img = GameObject.Find("guanqia" + i).GetComponent<Image>();
				img.sprite = Resources.Load("anniu2", typeof(Sprite)) as Sprite;
				Button but = GameObject.Find("guanqia" + i).GetComponent<Button>();
				but.interactable = false;
			}
			if (i == var_levelnow_int)
			{
				Image img = GameObject.Find("guanqia" + i).GetComponent<Image>();
				img.sprite = Resources.Load("anniu1", typeof(Sprite)) as Sprite;
				Button but = GameObject.Find("guanqia" + i).GetComponent<Button>();
				but.interactable = true;
			}
			if (i < var_levelnow_int)
			{
				Image img = GameObject.Find("guanqia" + i).GetComponent<Image>();
				img.sprite = Resources.Load("anniu3", typeof(Sprite)) as Sprite;
				Button but = GameObject.Find("guanqia" + i).GetComponent<Button>();
				but.interactable = true;
			}
		}
		// If no mapping matched and the stage is still 0, stage 1 is opened so the player always
		// has one playable button.
		if (var_levelnow_int == 0)
		{
			var_levelnow_int = 1;
			Image img = GameObject.Find("guanqia1").GetComponent<Image>();
			img.sprite = Resources.Load("anniu1", typeof(Sprite)) as Sprite;
			Button but = GameObject.Find("guanqia1").GetComponent<Button>();
			but.interactable = true;
		}
	}
	/// <summary>
	/// Recomputes the level after loading, shows a rotating tip, and reacts to level gains since
	/// var_level_num_old was recorded.
	/// </summary>
	public void guanQiaJieShuosuo()
	{
		// The order matters: LoadAll restores var_fishweight_int, and guanQiaJiShuan needs it to
		// derive var_level_num.
		LoadAll();
		guanQiaJiShuan();
		//新手拨杆处理
		if (GameObject.Find("Deng"))
		{
			// Eleven fixed tips are shown in turn through the "Deng" object, one per call, when
			// that object is present.
			String[] strarr = new String[11];
			strarr[0] = "HI，我是自动钓鱼器，只在前2关免费出现。";
			strarr[1] = "想钓大鱼？在力量条(橙色)快满时，要松手。";
			strarr[2] = "保持在力量条(橙色)在最中间，才能钓大鱼";
			strarr[3] = "小鱼可以一竿秒杀，大鱼需要长时间博弈";
			strarr[4] = "小竿溜大鱼，更具手感！";
			strarr[5] = "注意观查漂相，不要依赖自动钓鱼器";
			strarr[6] = "浮漂猛的下顿、或上顶，此时应该提竿刺鱼";
			strarr[7] = "提示危险要松手，不危险时要按下";
			strarr[8] = "40级就可以参加钓鱼大赛了";
			strarr[9] = "商品饵适合黑坑和幻境";
			strarr[10] = "放生增加大鱼率，加入水箱可以养殖";
			// Wraps the tip index after the last tip so strarr is never read past index 10.
			if (strarrI > 10) { strarrI = 0; }
			GameObject.Find("Deng").GetComponent<Deng>().DengSwitch(2, "请点击任意位置抛竿", strarr[strarrI]);
			print("guanQiaJieShuosuo内亮灯");
			strarrI++;
		}

		// m_guanQiaNowLevelOne keeps the recomputed level for PlayerLevelAndGuanqiaF5's log lines.
		m_guanQiaNowLevelOne = var_level_num;
		Debug.Log("计算后的人物等级" + var_level_num);
		if (var_level_num_old == 0)//=0的时候，是进游戏第一次运行的过程，所以不进行升级判断，以防止任何加级行为发生
		{
			return;
		}
		// Gains of 1, 2 or 3 levels open the level-up panel and call PlayerLevelAndGuanqiaF5 once
		// per level gained. A gain of 1 also reports the level to Umeng, and any other gain
		// changes nothing here.
		if (var_level_num - var_level_num_old == 1)
		{
			Debug.Log("升了一级");
			GameObject var_Canvas_go = GameObject.Find("Canvas");
			GameObject PMG_var_leve_up_Panel_go = var_Canvas_go.transform.Find("leve up Panel").gameObject;//levelup窗口
			PMG_var_leve_up_Panel_go.SetActive(true);
			PlayerLevelAndGuanqiaF5();
			//玩家状态数据库
			bmob_convar.UpdateGame();
			//友盟玩家升级API
			Umeng.GA.SetUserLevel(var_level_num);
			return;
		}
		// The repeated PlayerLevelAndGuanqiaF5 calls recompute the same stage from the same level,
		// so only the first call can show the win panel and pay the unlock reward.
		if (var_level_num - var_level_num_old == 2)
		{
			Debug.Log("升了2级");
			GameObject var_Canvas_go = GameObject.Find("Canvas");
			GameObject PMG_var_leve_up_Panel_go = var_Canvas_go.transform.Find("leve up Panel").gameObject;//levelup窗口
			PMG_var_leve_up_Panel_go.SetActive(true);
			PlayerLevelAndGuanqiaF5();
			PlayerLevelAndGuanqiaF5();
			bmob_convar.UpdateGame();
			return;
		}
		if (var_level_num - var_level_num_old == 3)
		{
			Debug.Log("升了3级");
			GameObject var_Canvas_go = GameObject.Find("Canvas");
			GameObject PMG_var_leve_up_Panel_go = var_Canvas_go.transform.Find("leve up Panel").gameObject;//levelup窗口
			PMG_var_leve_up_Panel_go.SetActive(true);
			PlayerLevelAndGuanqiaF5();
			PlayerLevelAndGuanqiaF5();
			PlayerLevelAndGuanqiaF5();
			bmob_convar.UpdateGame();
			return;
		}



	}
	/// <summary>
	/// Shows the tutorial button only while the unlocked stage is 1; transform.Find also reaches
	/// inactive children, so the button can be turned back on.
	/// </summary>
	private void jiaochengbuttonisshow()
	{
		// When "XinshouButton" is missing, the else branch calls .gameObject on a null transform,
		// so the button must exist under Canvas.
		if ((GameObject.Find("Canvas").transform.Find("XinshouButton")) && (var_levelnow_int == 1))
		{
			GameObject var_Canvas_go = GameObject.Find("Canvas");//教程菜单启动
			GameObject var_jiaocheng_Panel_go = var_Canvas_go.transform.Find("XinshouButton").gameObject;
			var_jiaocheng_Panel_go.SetActive(true);
		}
		else
		{
			GameObject var_Canvas_go = GameObject.Find("Canvas");//教程菜单启动
			GameObject var_jiaocheng_Panel_go = var_Canvas_go.transform.Find("XinshouButton").gameObject;
			var_jiaocheng_Panel_go.SetActive(false);
		}

	}
	/// <summary>
	/// Rebuilds all 131 stage rows from guanqiainfo. Each line holds the stage number, a
	/// description, and 87 floats in a fixed column order that differs from the order the fields
	/// are declared in.
	/// </summary>
	private void ReadGuanQiaInfo()//使用读取分割过程
	{
		//获得文本对象
		for (int i = 0; i < 131; i++)
		{
			// Fresh rows are created each time, so a stage missing from the file keeps the default
			// values of a new GuanQiaInfo.
			GuanQia[i] = new GuanQiaInfo();
		}
		// Every line, the last one included, must be a complete row: int.Parse and float.Parse
		// throw on a missing or malformed field, and an exception stops the whole read.
		string[] mystring = guanqiainfo.ToString().Split('\n');
		foreach (string s2 in mystring)
		{

			string[] text = s2.Split('|');
			// Column 0 picks the row, so lines may come in any order but must use numbers from 0
			// to 130.
			int numitext = int.Parse(text[0]);

			GuanQia[numitext].levelcontent = text[1];
			//值写入
			GuanQia[numitext].oddsfish1_0_15 = float.Parse(text[2]);
			GuanQia[numitext].oddsfish1_0_3 = float.Parse(text[3]);
			GuanQia[numitext].oddsfish1_0_5 = float.Parse(text[4]);
			GuanQia[numitext].oddsfish2_0_15 = float.Parse(text[5]);
			GuanQia[numitext].oddsfish2_0_3 = float.Parse(text[6]);
			GuanQia[numitext].oddsfish3_0_5 = float.Parse(text[7]);
			GuanQia[numitext].oddsfish4_0_5 = float.Parse(text[8]);
			GuanQia[numitext].oddsfish5_0_5 = float.Parse(text[9]);
			GuanQia[numitext].oddsfish6_0_5 = float.Parse(text[10]);
			GuanQia[numitext].oddsfish7_0_3 = float.Parse(text[11]);
			GuanQia[numitext].oddsfish8_0_3 = float.Parse(text[12]);
			GuanQia[numitext].oddsfish9_0_55 = float.Parse(text[13]);
			GuanQia[numitext].oddsfish10_0_3 = float.Parse(text[14]);
			GuanQia[numitext].oddsfish11_0_5 = float.Parse(text[15]);
			GuanQia[numitext].oddsfish12_0_5 = float.Parse(text[16]);
			GuanQia[numitext].oddsfish13_0_7 = float.Parse(text[17]);
			GuanQia[numitext].oddsfish14_0_7 = float.Parse(text[18]);
			GuanQia[numitext].oddsfish15_0_5 = float.Parse(text[19]);
			GuanQia[numitext].oddsfish16_0_5 = float.Parse(text[20]);
			GuanQia[numitext].oddsfish17_0_5 = float.Parse(text[21]);
			GuanQia[numitext].oddsfish18_0_5 = float.Parse(text[22]);
			GuanQia[numitext].oddsfish19_0_5 = float.Parse(text[23]);
			GuanQia[numitext].oddsfish20_0_5 = float.Parse(text[24]);
			GuanQia[numitext].oddsfish21_0_55 = float.Parse(text[25]);
			GuanQia[numitext].oddsfish22_0_55 = float.Parse(text[26]);
			GuanQia[numitext].oddsfish23_0_55 = float.Parse(text[27]);
			GuanQia[numitext].oddsfish24_0_55 = float.Parse(text[28]);
			GuanQia[numitext].oddsfish3_0_3 = float.Parse(text[29]);
			GuanQia[numitext].oddsfish4_0_3 = float.Parse(text[30]);
			GuanQia[numitext].oddsfish5_0_3 = float.Parse(text[31]);
			GuanQia[numitext].oddsfish6_0_3 = float.Parse(text[32]);
			GuanQia[numitext].oddsfish7_0_5 = float.Parse(text[33]);
			GuanQia[numitext].oddsfish8_0_5 = float.Parse(text[34]);
			GuanQia[numitext].oddsfish25_0_8 = float.Parse(text[35]);
			GuanQia[numitext].oddsfish26_0_5 = float.Parse(text[36]);
			GuanQia[numitext].oddsfish27_0_7 = float.Parse(text[37]);
			GuanQia[numitext].oddsfish28_0_5 = float.Parse(text[38]);
			GuanQia[numitext].oddsfish29_0_7 = float.Parse(text[39]);
			GuanQia[numitext].oddsfish30_11 = float.Parse(text[40]);
			GuanQia[numitext].oddsfish31_0_5 = float.Parse(text[41]);
			GuanQia[numitext].oddsfish32_0_55 = float.Parse(text[42]);
			GuanQia[numitext].oddsfish33_0_66 = float.Parse(text[43]);
			GuanQia[numitext].oddsfish34_0_66 = float.Parse(text[44]);
			GuanQia[numitext].oddsfish35_0_77 = float.Parse(text[45]);
			GuanQia[numitext].oddsfish36_0_77 = float.Parse(text[46]);
			GuanQia[numitext].oddsfish37_0_6 = float.Parse(text[47]);
			GuanQia[numitext].oddsfish38_0_5 = float.Parse(text[48]);
			GuanQia[numitext].oddsfish39_0_8 = float.Parse(text[49]);
			GuanQia[numitext].oddsfish40_0_6 = float.Parse(text[50]);
			GuanQia[numitext].oddsfish41_0_7 = float.Parse(text[51]);
			GuanQia[numitext].oddsfish42_0_5 = float.Parse(text[52]);
			GuanQia[numitext].oddsfish43_0_55 = float.Parse(text[53]);
			GuanQia[numitext].oddsfish44_0_55 = float.Parse(text[54]);
			GuanQia[numitext].oddsfish45_0_55 = float.Parse(text[55]);
			GuanQia[numitext].oddsfish46_0_8 = float.Parse(text[56]);
			GuanQia[numitext].oddsfish47_0_6 = float.Parse(text[57]);
			GuanQia[numitext].oddsfish48_0_6 = float.Parse(text[58]);
			GuanQia[numitext].oddsfish49_0_7 = float.Parse(text[59]);
			GuanQia[numitext].oddsfish50_0_7 = float.Parse(text[60]);
			GuanQia[numitext].oddsfish51_0_7 = float.Parse(text[61]);
			GuanQia[numitext].oddsfish52_0_5 = float.Parse(text[62]);
			GuanQia[numitext].oddsfish53_0_5 = float.Parse(text[63]);
			GuanQia[numitext].oddsfish54_0_5 = float.Parse(text[64]);
			GuanQia[numitext].oddsfish55_0_7 = float.Parse(text[65]);
			GuanQia[numitext].oddsfish56_0_55 = float.Parse(text[66]);
			GuanQia[numitext].oddsfish57_11 = float.Parse(text[67]);
			GuanQia[numitext].oddsfish58_0_6 = float.Parse(text[68]);
			GuanQia[numitext].oddsfish59_0_66 = float.Parse(text[69]);
			GuanQia[numitext].oddsfish60_0_7 = float.Parse(text[70]);
			GuanQia[numitext].oddsfish61_0_66 = float.Parse(text[71]);
			GuanQia[numitext].oddsfish62_0_7 = float.Parse(text[72]);
			GuanQia[numitext].oddsfish63_0_66 = float.Parse(text[73]);
			GuanQia[numitext].oddsfish64_0_66 = float.Parse(text[74]);
			GuanQia[numitext].oddsfish65_0_6 = float.Parse(text[75]);
			GuanQia[numitext].oddsfish66_0_6 = float.Parse(text[76]);
			GuanQia[numitext].oddsfish67_0_77 = float.Parse(text[77]);
			GuanQia[numitext].oddsfish68_0_6 = float.Parse(text[78]);
			GuanQia[numitext].oddsfish69_0_8 = float.Parse(text[79]);
			GuanQia[numitext].oddsfish70_0_8 = float.Parse(text[80]);
			GuanQia[numitext].oddsfish71_11 = float.Parse(text[81]);
			GuanQia[numitext].oddsfish72_0_7 = float.Parse(text[82]);
			GuanQia[numitext].oddsfish73_0_5 = float.Parse(text[83]);
			GuanQia[numitext].oddsfish27_0_3 = float.Parse(text[84]);
			GuanQia[numitext].oddsfish52_0_15 = float.Parse(text[85]);
			GuanQia[numitext].oddsfish53_0_15 = float.Parse(text[86]);
			GuanQia[numitext].oddsfish50_0_3 = float.Parse(text[87]);
			GuanQia[numitext].oddsfish51_0_3 = float.Parse(text[88]);
		}
		Debug.Log("关卡读取结束");
	}
	/// <summary>
	/// Fills fishZero with the speed settings for each size: red-bar speed and decay, green-bar
	/// speed and decay, green crit speed, and crit roll maximum.
	/// </summary>
	void ReadFishSize()
	{
		Debug.Log("ReadFishSize=");
		for (int i = 0; i < 31; i++)
		{
			fishZero[i] = new FishZero();
		}
		string[] mystring = fishzero.ToString().Split('\n');
		int numi = 0;
		foreach (string s2 in mystring)
		{
			// At most 29 lines are read; rows 29 and 30 of the 31 keep the defaults of a new
			// FishZero unless earlier lines carry those numbers.
			numi++; if (numi > 29) { break; }
			string[] text = s2.Split('|');
			// Column 0 selects the row, so the file's numbering decides which fish size each line
			// describes.
			int numitext = int.Parse(text[0]);
			fishZero[numitext].HongSpeed = float.Parse(text[1]);
			fishZero[numitext].HongSubSpeed = float.Parse(text[2]);
			fishZero[numitext].LvSpeed = float.Parse(text[3]);
			fishZero[numitext].LvSubSpeed = float.Parse(text[4]);
			fishZero[numitext].LvSpeedBaoji = float.Parse(text[5]);
			fishZero[numitext].Random_Baoji_MaxNum = int.Parse(text[6]);

		}
	}
	//刷新鱼对象表，读取加载txt的方式
	void ReadFishObj()
	{
		// Fills fishObjs from fishobjinfo with each fish's prefab, count key, name, diamond and
		// count rewards, float type, size, and gold and weight ranges, reading at most 87 lines.
		Debug.Log("进入ReadFishObj,给鱼赋值");
		string[] mystring = fishobjinfo.ToString().Split('\n');
		int numi = 0;
		foreach (string s2 in mystring)
		{
			numi++;
			// Stops before the 88th line, so fishObjs needs room for indices 1 to 87.
			if (numi >= 88) { Debug.Log("numi>99999999999999999999999999999999999999999999999"); break; }

			// The new object is stored at the line's position while the fields are written at the
			// index in column 0, so rows must be numbered 1, 2, 3 in file order.
			fishObjs[numi] = new FishObjectInfo();
			string[] text = s2.Split('|');
			int numitext = int.Parse(text[0]);
			fishObjs[numitext].FishPrefab = text[1];
			fishObjs[numitext].fishInitIsNum = int.Parse(text[2]);
			fishObjs[numitext].WinFishName = text[3];
			fishObjs[numitext].WinDiamond = int.Parse(text[4]);
			fishObjs[numitext].WinFishNum = int.Parse(text[5]);
			fishObjs[numitext].WinLong = 0;
			fishObjs[numitext].WinFishZhao_True = text[6];
			fishObjs[numitext].PiaoNum = int.Parse(text[7]);
			fishObjs[numitext].FishSize = int.Parse(text[8]);

			fishObjs[numitext].WinGlodMini = int.Parse(text[9]);
			fishObjs[numitext].WinGlodMax = int.Parse(text[10]);
			fishObjs[numitext].WinFishWeightMini = int.Parse(text[11]);
			fishObjs[numitext].WinFishWeightMax = int.Parse(text[12]);

		}
	}

	/// <summary>
	/// Selects stage num: it reloads the stage table, shows the stage texts when the panel is open,
	/// copies the stage's odds into the fields, and applies bait bonuses with buff(1).
	/// </summary>
	private void levelbuttonclick(int num)
	{
		Debug.Log("进入levelbuttonclick，把关卡的值，赋给当前关卡，收到的int值为@" + num);
		// Rereading the table resets every odds field to its table value, which keeps the additive
		// buff(1) from stacking across calls.
		ReadGuanQiaInfo();//关卡信息读取
		// Stage 0 gets an error text, but processing continues with row 0.
		if ((num == 0) && (GameObject.Find("levelcontentText") != null))
		{
			Text showtext = GameObject.Find("levelcontentText").GetComponent<Text>();
			showtext.text = "第0关,错语";
		}
		var_levelnowSelect_int = num;
		// Stored in GamesManager so Start can restore the same stage on the next launch.
		GamesManager.Instance.NowLevel = num;

		if (GameObject.Find("levelcontentText") != null)
		{
			Text showtext = GameObject.Find("levelcontentText").GetComponent<Text>();
			Text showtext2 = GameObject.Find("levelcontentText2").GetComponent<Text>();
			Text showtext3 = GameObject.Find("levelcontentText3").GetComponent<Text>();
			showtext.text = "【本关新增】：" + GuanQia[num].levelcontent;
			// Stage 41 has no next stage, so the "next unlock" text keeps its previous content.
			if (num != 41)
			{
				showtext2.text = "【下关解锁】：" + GuanQia[num + 1].levelcontent;
			}
			showtext3.text = "【通关奖励】：钻石+6";
			var_levelnowSelect_int = num;
		}
		// The copy goes field by field; a new odds column must be added to GuanQiaInfo,
		// ReadGuanQiaInfo, this list and the class fields together.
		oddsfish1_0_15 = GuanQia[num].oddsfish1_0_15;
		oddsfish1_0_3 = GuanQia[num].oddsfish1_0_3;
		oddsfish1_0_5 = GuanQia[num].oddsfish1_0_5;
		oddsfish2_0_15 = GuanQia[num].oddsfish2_0_15;
		oddsfish2_0_3 = GuanQia[num].oddsfish2_0_3;
		oddsfish3_0_5 = GuanQia[num].oddsfish3_0_5;
		oddsfish4_0_5 = GuanQia[num].oddsfish4_0_5;
		oddsfish5_0_5 = GuanQia[num].oddsfish5_0_5;
		oddsfish6_0_5 = GuanQia[num].oddsfish6_0_5;
		oddsfish7_0_3 = GuanQia[num].oddsfish7_0_3;
		oddsfish8_0_3 = GuanQia[num].oddsfish8_0_3;
		oddsfish9_0_55 = GuanQia[num].oddsfish9_0_55;
		oddsfish10_0_3 = GuanQia[num].oddsfish10_0_3;
		oddsfish11_0_5 = GuanQia[num].oddsfish11_0_5;
		oddsfish12_0_5 = GuanQia[num].oddsfish12_0_5;
		oddsfish13_0_7 = GuanQia[num].oddsfish13_0_7;
		oddsfish14_0_7 = GuanQia[num].oddsfish14_0_7;
		oddsfish15_0_5 = GuanQia[num].oddsfish15_0_5;
		oddsfish16_0_5 = GuanQia[num].oddsfish16_0_5;
		oddsfish17_0_5 = GuanQia[num].oddsfish17_0_5;
		oddsfish18_0_5 = GuanQia[num].oddsfish18_0_5;
		oddsfish19_0_5 = GuanQia[num].oddsfish19_0_5;
		oddsfish20_0_5 = GuanQia[num].oddsfish20_0_5;
		oddsfish21_0_55 = GuanQia[num].oddsfish21_0_55;
		oddsfish22_0_55 = GuanQia[num].oddsfish22_0_55;
		oddsfish23_0_55 = GuanQia[num].oddsfish23_0_55;
		oddsfish24_0_55 = GuanQia[num].oddsfish24_0_55;
		oddsfish3_0_3 = GuanQia[num].oddsfish3_0_3;
		oddsfish4_0_3 = GuanQia[num].oddsfish4_0_3;
		oddsfish5_0_3 = GuanQia[num].oddsfish5_0_3;
		oddsfish6_0_3 = GuanQia[num].oddsfish6_0_3;
		oddsfish7_0_5 = GuanQia[num].oddsfish7_0_5;
		oddsfish8_0_5 = GuanQia[num].oddsfish8_0_5;
		oddsfish25_0_8 = GuanQia[num].oddsfish25_0_8;
		oddsfish26_0_5 = GuanQia[num].oddsfish26_0_5;
		oddsfish27_0_7 = GuanQia[num].oddsfish27_0_7;
		oddsfish28_0_5 = GuanQia[num].oddsfish28_0_5;
		oddsfish29_0_7 = GuanQia[num].oddsfish29_0_7;
		oddsfish30_11 = GuanQia[num].oddsfish30_11;
		oddsfish31_0_5 = GuanQia[num].oddsfish31_0_5;
		oddsfish32_0_55 = GuanQia[num].oddsfish32_0_55;
		oddsfish33_0_66 = GuanQia[num].oddsfish33_0_66;
		oddsfish34_0_66 = GuanQia[num].oddsfish34_0_66;
		oddsfish35_0_77 = GuanQia[num].oddsfish35_0_77;
		oddsfish36_0_77 = GuanQia[num].oddsfish36_0_77;
		oddsfish37_0_6 = GuanQia[num].oddsfish37_0_6;
		oddsfish38_0_5 = GuanQia[num].oddsfish38_0_5;
		oddsfish39_0_8 = GuanQia[num].oddsfish39_0_8;
		oddsfish40_0_6 = GuanQia[num].oddsfish40_0_6;
		oddsfish41_0_7 = GuanQia[num].oddsfish41_0_7;
		oddsfish42_0_5 = GuanQia[num].oddsfish42_0_5;
		oddsfish43_0_55 = GuanQia[num].oddsfish43_0_55;
		oddsfish44_0_55 = GuanQia[num].oddsfish44_0_55;
		oddsfish45_0_55 = GuanQia[num].oddsfish45_0_55;
		oddsfish46_0_8 = GuanQia[num].oddsfish46_0_8;
		oddsfish47_0_6 = GuanQia[num].oddsfish47_0_6;
		oddsfish48_0_6 = GuanQia[num].oddsfish48_0_6;
		oddsfish49_0_7 = GuanQia[num].oddsfish49_0_7;
		oddsfish50_0_7 = GuanQia[num].oddsfish50_0_7;
		oddsfish51_0_7 = GuanQia[num].oddsfish51_0_7;
		oddsfish52_0_5 = GuanQia[num].oddsfish52_0_5;
		oddsfish53_0_5 = GuanQia[num].oddsfish53_0_5;
		oddsfish54_0_5 = GuanQia[num].oddsfish54_0_5;
		oddsfish55_0_7 = GuanQia[num].oddsfish55_0_7;
		oddsfish56_0_55 = GuanQia[num].oddsfish56_0_55;
		oddsfish57_11 = GuanQia[num].oddsfish57_11;
		oddsfish58_0_6 = GuanQia[num].oddsfish58_0_6;
		oddsfish59_0_66 = GuanQia[num].oddsfish59_0_66;
		oddsfish60_0_7 = GuanQia[num].oddsfish60_0_7;
		oddsfish61_0_66 = GuanQia[num].oddsfish61_0_66;
		oddsfish62_0_7 = GuanQia[num].oddsfish62_0_7;
		oddsfish63_0_66 = GuanQia[num].oddsfish63_0_66;
		oddsfish64_0_66 = GuanQia[num].oddsfish64_0_66;
		oddsfish65_0_6 = GuanQia[num].oddsfish65_0_6;
		oddsfish66_0_6 = GuanQia[num].oddsfish66_0_6;
		oddsfish67_0_77 = GuanQia[num].oddsfish67_0_77;
		oddsfish68_0_6 = GuanQia[num].oddsfish68_0_6;
		oddsfish69_0_8 = GuanQia[num].oddsfish69_0_8;
		oddsfish70_0_8 = GuanQia[num].oddsfish70_0_8;
		oddsfish71_11 = GuanQia[num].oddsfish71_11;
		oddsfish72_0_7 = GuanQia[num].oddsfish72_0_7;
		oddsfish73_0_5 = GuanQia[num].oddsfish73_0_5;
		oddsfish27_0_3 = GuanQia[num].oddsfish27_0_3;
		oddsfish52_0_15 = GuanQia[num].oddsfish52_0_15;
		oddsfish53_0_15 = GuanQia[num].oddsfish53_0_15;
		oddsfish50_0_3 = GuanQia[num].oddsfish50_0_3;
		oddsfish51_0_3 = GuanQia[num].oddsfish51_0_3;
		oddsfish55_0_3 = GuanQia[num].oddsfish55_0_3;

		// For stages other than 1, the target is var_level_num_exp[num*2+1]. For example, stage 4
		// uses the threshold of level 9, and the texts show the total weight against that
		// threshold.
		if (num != 1)
		{
			if (GameObject.Find("levelcontentText") != null)
			{
				Text showtext = GameObject.Find("levelcontentText (1)").GetComponent<Text>();
				Text showtext2 = GameObject.Find("levelcontentText4").GetComponent<Text>();
				Text showtext3 = GameObject.Find("levelcontentText5").GetComponent<Text>();
				showtext.text = "第" + num.ToString() + "关";
				// The stage counts as reached only when the weight is strictly above the
				// threshold; the fallback text asks for level var_levelnow_int*2+1, which uses the
				// unlocked stage rather than num.
				if (var_fishweight_int > var_level_num_exp[num * 2 + 1])
				{
					showtext2.text = "【通关条件】：已达成";
				}
				else
				{
					showtext2.text = "【通关条件】：等级达到" + (var_levelnow_int * 2 + 1) + "级";
				}
				Debug.Log("var_levelnow_int" + var_levelnow_int);
				showtext3.text = "完成度：" + var_fishweight_int.ToString() + "/" + var_level_num_exp[num * 2 + 1].ToString();
			}
		}
		else
		{
			if (GameObject.Find("levelcontentText") != null)
			{
				Text showtext = GameObject.Find("levelcontentText (1)").GetComponent<Text>();
				Text showtext2 = GameObject.Find("levelcontentText4").GetComponent<Text>();
				Text showtext3 = GameObject.Find("levelcontentText5").GetComponent<Text>();
				showtext.text = "第1关";
				// Stage 1 uses fixed texts with a target of 280 instead of reading the experience
				// table.
				showtext2.text = "【通关条件】：等级达到3级";
				showtext3.text = "完成度：" + var_fishweight_int.ToString() + "/280";
			}

		}
		// buff(1) must run after the copy above, because it adds onto the freshly copied values.
		buff(1);//鱼参数加成刷新
	}
	/// <summary>
	/// 商城处理程序
	/// </summary>
	private void scsave()
	{
		// Resets shop slots 7, 8 and 9 to 10, 5 and 0 in memory and in PlayerPrefs, then saves.
		var_sc_yunum[7] = 10; var_sc_yunum[8] = 5; var_sc_yunum[9] = 0;
		PlayerPrefs.SetInt("var_sc_yunum[7]", 10);
		PlayerPrefs.SetInt("var_sc_yunum[8]", 5);
		PlayerPrefs.SetInt("var_sc_yunum[9]", 0);
		PlayerPrefs.Save();
	}
	/// <summary>
	/// Prepares shop stock and the sell multiplier; scbutton depends on the array created here.
	/// </summary>
	private void scload()
	{
		// A new 25-slot array replaces any earlier one, so counts not reloaded below start at 0.
		var_sc_yunum = new int[25];
		//给var_sc_yunum赋值，这样新用户第一次调用不会崩溃
		var_sc_yunum[7] = 10; var_sc_yunum[8] = 5; var_sc_yunum[9] = 0;
		// Writing each slot back with its own default makes sure keys 7, 8 and 9 exist, with 10, 5
		// and 0 when they were missing.
		PlayerPrefs.SetInt("var_sc_yunum[7]", PlayerPrefs.GetInt("var_sc_yunum[7]", 10));
		PlayerPrefs.SetInt("var_sc_yunum[8]", PlayerPrefs.GetInt("var_sc_yunum[8]", 5));
		PlayerPrefs.SetInt("var_sc_yunum[9]", PlayerPrefs.GetInt("var_sc_yunum[9]", 0));
		PlayerPrefs.Save();
		//对商城面板的灯泡赋值
		if (GameObject.Find("ylGameObject"))
		{
			// Slots 1 to 24 are loaded from PlayerPrefs and shown only while "ylGameObject" is
			// active; otherwise only slots 7 to 9 hold values. A missing key reads as 0.
			for (int i = 1; i < 25; i++)
			{
				var_sc_yunum[i] = PlayerPrefs.GetInt("var_sc_yunum[" + i + "]");
				GameObject.Find("scyu" + i.ToString() + "Text 1").GetComponent<Text>().text = var_sc_yunum[i].ToString();
				Debug.Log("var_sc_yunum[i]" + var_sc_yunum[i]);
			}
		}
		//由var_alladdday_int判定加成倍率var_scyubeilv_double
		if (var_alladdday_int == 0 || var_alladdday_int == 1) { var_scyubeilv_double = 1.2d; }
		// Streak to multiplier: 0 or 1 gives 1.2, 2 gives 1.5, 3 gives 2.0, 4 gives 2.5, 5 gives
		// 3.0, 6 gives 4.0 and 7 gives 7.0; other values keep the previous multiplier.
		if (var_alladdday_int == 2) { var_scyubeilv_double = 1.5d; }
		if (var_alladdday_int == 3) { var_scyubeilv_double = 2.0d; }
		if (var_alladdday_int == 4) { var_scyubeilv_double = 2.5d; }
		if (var_alladdday_int == 5) { var_scyubeilv_double = 3.0d; }
		if (var_alladdday_int == 6) { var_scyubeilv_double = 4.0d; }
		if (var_alladdday_int == 7) { var_scyubeilv_double = 7.0d; }
		Debug.Log("当天连续签到为" + var_alladdday_int + "天，倍率为" + var_scyubeilv_double + "倍");
	}
	// Update is called once per frame
	void Update()
	{

	}
	/// <summary>
	/// 商城售出按钮判断与执行
	/// </summary>
	/// <param name="num"></param>
	public void scbutton(int num)
	{
		// Prices for slots 1 to 24 are rebuilt on every call, and slot 0 stays 0.
		ShopFishPrices = new int[25];
		ShopFishPrices[1] = 80;
		ShopFishPrices[2] = 30;
		ShopFishPrices[3] = 120;
		ShopFishPrices[4] = 200;
		ShopFishPrices[5] = 150;
		ShopFishPrices[6] = 220;
		ShopFishPrices[7] = 210;
		ShopFishPrices[8] = 170;
		ShopFishPrices[9] = 210;
		ShopFishPrices[10] = 220;
		ShopFishPrices[11] = 500;
		ShopFishPrices[12] = 600;
		ShopFishPrices[13] = 2000;
		ShopFishPrices[14] = 1500;
		ShopFishPrices[15] = 800;
		ShopFishPrices[16] = 1200;
		ShopFishPrices[17] = 2300;
		ShopFishPrices[18] = 2200;
		ShopFishPrices[19] = 2400;
		ShopFishPrices[20] = 2500;
		ShopFishPrices[21] = 50;
		ShopFishPrices[22] = 40;
		ShopFishPrices[23] = 20;
		ShopFishPrices[24] = 60;

		// Slots 1 and 2 are reread with defaults of 3 and 4, so they show stock even for a player
		// who never caught those fish.
		var_sc_yunum[1] = PlayerPrefs.GetInt("var_sc_yunum[1]", 3);
		var_sc_yunum[2] = PlayerPrefs.GetInt("var_sc_yunum[2]", 4);
		Debug.Log("点击到了，此鱼单价为：" + ShopFishPrices[num] + "数量为：" + var_sc_yunum[num] + "当前倍率：" + var_scyubeilv_double + ",总价：" + ((ShopFishPrices[num] * var_sc_yunum[num]) * var_scyubeilv_double));
		// Recorded so a later mallsell clears this slot.
		var_NowMallFish_int = num;//当前售出待处理鱼，剩余数应归0

		// An empty slot opens the "no fish" dialog through the "sc" state machine and sets no
		// price.
		if (var_sc_yunum[num] < 1)//当满足指定时，执行
		{
			Debug.Log("没有这种鱼！var_sc_yunum[num]=" + var_sc_yunum[num]);
			GameObject.Find("sc").GetComponent<PlayMakerFSM>().Fsm.Event("tanchu okdhk");
			GameObject.Find("OkDhkText").GetComponent<Text>().text = "没有这种鱼，快点去钓吧！";
		}
		// One to nine fish sell at the plain price. For example, slot 3 with 5 fish gives 120 × 5
		// = 600. The total is placed in var_addgoldint; this method does not change var_gold_int.
		if (var_sc_yunum[num] >= 1 && var_sc_yunum[num] < 10)//当满足指定时，执行
		{
			var_NowFishAllSell_int = ShopFishPrices[num] * (var_sc_yunum[num]);//应该加这么多钱
			Debug.Log("不足10条，现在售出无倍率加成（建议满10条再售出），当前一共可售878金币。");
			GameObject.Find("sc").GetComponent<PlayMakerFSM>().Fsm.Event("tanchu oknotdhk");
			GameObject.Find("OkNotText").GetComponent<Text>().text = "不足10条，不能享受倍率，当前一共可售" + var_NowFishAllSell_int + "金币，确认出售吗？";//通知玩家当前不足10条鱼
			var_addgoldint = var_NowFishAllSell_int;
		}
		// Exactly ten fish get the multiplier, truncated to int. For example, slot 3 with a streak
		// multiplier of 2.0 gives 120 × 10 × 2.0 = 2400. Counts above ten match no branch and
		// leave var_addgoldint as it was.
		if (var_sc_yunum[num] == 10)
		{
			var_NowFishAllSell_int = (int)(ShopFishPrices[num] * var_sc_yunum[num] * var_scyubeilv_double);//应该加这么多钱
			GameObject.Find("sc").GetComponent<PlayMakerFSM>().Fsm.Event("tanchu oknotdhk");
			GameObject.Find("OkNotText").GetComponent<Text>().text = "满10条，享受倍率，当前一共可售" + (var_NowFishAllSell_int).ToString() + "金币，确认出售吗？";
			var_addgoldint = var_NowFishAllSell_int;
		}//end
	}
	/// <summary>
	/// Empties the slot picked by the last scbutton. It does not call PlayerPrefs.Save, so the zero
	/// reaches disk at the next Save or when the application quits.
	/// </summary>
	public void mallsell()
	{
		var_sc_yunum[var_NowMallFish_int] = 0;
		PlayerPrefs.SetInt("var_sc_yunum[" + var_NowMallFish_int + "]", var_sc_yunum[var_NowMallFish_int]);
	}

	//以下为基础程序工具
	/*****************基础程序***********************/
	/// <summary>
	/// 刷新显示基础数据
	/// </summary>
	public void RefreshData()
	{
		// Brings the HUD up to date with saved values: first-run setup, the payment switch, level
		// and progress bar, currency texts, VIP stamina cap and payment buttons, then saves
		// everything.
		Debug.Log("进入RefreshData");
		Debug.Log("firstTime@=" + firstTime);
		// First run: sets 100 stamina and gives 100 of shop item 1 and 20 of item 10, both
		// selected, through yushibuffvar.
		if (PlayerPrefs.HasKey("firstTime") == false)//第一次开游戏，进行初始化操作。
		{
			Debug.Log("第一次运行！或本地存储firstTime不存在，firstTime=" + firstTime);
			firstTime = 1;
			PlayerPrefs.SetInt("firstTime", 1);
			//首次体力初始为100
			var_tili_int = 100;
			PlayerPrefs.SetInt("shopGoods1_Count", 100);
			PlayerPrefs.SetInt("shopGoods10_Count", 20);
			PlayerPrefs.SetInt("shopGoods10_IsSelect", 1);
			PlayerPrefs.SetInt("shopGoods1_IsSelect", 1);
			yushibuffvar.shopGoods1.Count += 100;
			yushibuffvar.shopGoods10.Count += 20;
			yushibuffvar.shopLoadAll();
			yushibuffvar.shopSaveAll();
			yushibuffvar.shopInit();
			print("第一次运行，加饵和钓鱼器:" + yushibuffvar.shopGoods1.Count);
		}
		else
		{
			Debug.Log("第N次运行！现在的金币为：@" + var_gold_int + "PlayerPrefs中var=@" + PlayerPrefs.GetInt("var_gold_int"));
		}
		// Above level 3 the payment switch is stored as on; this method never turns it off.
		if (var_level_num > 3)
		{
			PlayerPrefs.SetInt("LoginPaySwitch", 1);
			PlayerPrefs.Save();
		}
		//获取关卡等级、经验
		//判定如果是初次进游戏，需要重新进行关卡设置
		Debug.Log("var_level_num@" + var_level_num);
		// Level 0, for example before any table was read, becomes 1 so the table lookups below
		// stay valid.
		if (var_level_num == 0)
		{
			var_level_num = 1;
		}
		// The experience table may not be built yet when RefreshData is called before
		// guanQiaJieShuosuo, so it is built here.
		if (guanQiaJiShuanBool == false)
		{
			Debug.Log("==========================================================================如果没有先进行关卡计算，就重新计算,防止数组问题。");
			guanQiaJiShuan();
		}
		Debug.Log("var_level_num@" + var_level_num);
		Debug.Log("var_level_num_exp[var_level_num]" + var_level_num_exp[var_level_num]);

		// Indexes the level and the level after it, so var_level_num must stay below 200 with the
		// 201-entry table.
		var_NowLevelExp_num = var_level_num_exp[var_level_num];//关键变量！
		// Progress uses integer subtraction, then float division. For example, thresholds of 1000
		// and 1600 with a weight of 1300 give 300 / 600 = 0.5, shown as "50%" because the "0%"
		// format multiplies by 100.
		int nextlevelexpnum = var_level_num_exp[var_level_num + 1];
		//人物进度条	
		var_Exp_float = (((var_fishweight_int - var_NowLevelExp_num)) / (float)(nextlevelexpnum - var_NowLevelExp_num));
		if (top_tanchu)
		{
			top_tanchu.transform.Find("exp").gameObject.SetActive(true);//activefalse至关重要
		}
		if (Image_expfloat)
		{
			// The bar fills by scaling its x axis with the progress fraction.
			Image_expfloat.transform.localScale = new Vector3(var_Exp_float, 1, 1);
			Text exbfb = Text_expbfb.GetComponent<Text>();
			exbfb.text = (var_Exp_float).ToString("0%");

		}
		//人物等级
		if (LevelText)
		{
			Text leveltext = LevelText.GetComponent<Text>();
			leveltext.text = var_level_num.ToString();
		}





		//基础面板各参数动态显示	
		Text texttili = GameObject.Find("Texttili").GetComponent<Text>();
		// "Texttili", "TextGold" and "TextDiamond" must exist and be active, since GameObject.Find
		// returns null for missing or inactive objects and GetComponent on null throws.
		Text textGold = GameObject.Find("TextGold").GetComponent<Text>();
		Text textDiamond = GameObject.Find("TextDiamond").GetComponent<Text>();
		textGold.text = var_gold_int.ToString();
		textDiamond.text = var_diamond_int.ToString();
		texttili.text = var_tili_int.ToString();
		// VipInit runs before SaveAll so var_tilimax_int is current for the next stamina recovery.
		BmobPayConsolevar.VipInit();//var_tilimax_int的计算函数
		SaveAll();//保存数据





		// Without the payment switch, the user button is hidden and the mask and top-up buttons
		// shown. With it, the three index buttons are shown and the mask hidden.
		if (PlayerPrefs.GetInt("LoginPaySwitch") != 1)
		{
			if (GameObject.Find("user button"))
			{
				GameObject.Find("user button").SetActive(false);
			}
			if (GameObject.Find("maskpay"))
			{
				GameObject.Find("maskpay").SetActive(true);
			}
			if (GameObject.Find("Button_chongzhi"))
			{
				GameObject.Find("Button_chongzhi").SetActive(true);
			}
			if (GameObject.Find("Button_shouchong"))
			{
				GameObject.Find("Button_shouchong").SetActive(true);
			}
		}
		else
		{
			GameObject Var_Canvas = GameObject.Find("Canvas");
			if (Var_Canvas.transform.Find("index/user button"))
			{
				GameObject Var_index_user_button = Var_Canvas.transform.Find("index/user button").gameObject;
				GameObject Var_Button_chongzhi = Var_Canvas.transform.Find("index/Button_chongzhi").gameObject;
				GameObject Var_Button_shouchong = Var_Canvas.transform.Find("index/Button_shouchong").gameObject;
				if (Var_index_user_button)
				{
					Var_index_user_button.SetActive(true);
					Var_Button_chongzhi.SetActive(true);
					Var_Button_shouchong.SetActive(true);
				}
			}

			if (GameObject.Find("maskpay"))
			{
				GameObject.Find("maskpay").SetActive(false);
			}
		}
	}
	/// <summary>
	/// Recomputes the unlocked stage from var_level_num; when it went up past level 2 it pays the
	/// unlock reward, and on stages below 120 it also shows the win panel and retracts the rod.
	/// </summary>
	public void PlayerLevelAndGuanqiaF5()
	{
		Debug.Log("进入PlayerLevelAndGuanqiaF5子程序，m_guanQiaNowLevelOne为@" + m_guanQiaNowLevelOne + "var_level_num为@" + var_level_num);
		GameObject var_Canvas_go = GameObject.Find("Canvas");
		GameObject PMG_var_guanqiaWin_Panel_go = var_Canvas_go.transform.Find("guanqia win Panel").gameObject;
		Debug.Log("等级解锁关卡,m_guanQiaNowLevelOne为：" + m_guanQiaNowLevelOne + "var_level_num为：" + var_level_num);
		// The "gan" object must be active because its state machine receives the retract event
		// below.
		pmfsm_gan = GameObject.Find("gan").GetComponent<PlayMakerFSM>();
		//关卡解锁计算
		int oldLevel = var_levelnow_int;//防止重新计算后关卡没有解锁。
		// Same mapping as levelrefresh: (level + 1) / 2 up to level 80, then 41.
		if (var_level_num == 1 || var_level_num == 2) { var_levelnow_int = 1; }
		if (var_level_num == 3 || var_level_num == 4) { var_levelnow_int = 2; }
		if (var_level_num == 5 || var_level_num == 6) { var_levelnow_int = 3; }
		if (var_level_num == 7 || var_level_num == 8) { var_levelnow_int = 4; }
		if (var_level_num == 9 || var_level_num == 10) { var_levelnow_int = 5; }
		if (var_level_num == 11 || var_level_num == 12) { var_levelnow_int = 6; }
		if (var_level_num == 13 || var_level_num == 14) { var_levelnow_int = 7; }
		if (var_level_num == 15 || var_level_num == 16) { var_levelnow_int = 8; }
		if (var_level_num == 17 || var_level_num == 18) { var_levelnow_int = 9; }
		if (var_level_num == 19 || var_level_num == 20) { var_levelnow_int = 10; }
		if (var_level_num == 21 || var_level_num == 22) { var_levelnow_int = 11; }
		if (var_level_num == 23 || var_level_num == 24) { var_levelnow_int = 12; }
		if (var_level_num == 25 || var_level_num == 26) { var_levelnow_int = 13; }
		if (var_level_num == 27 || var_level_num == 28) { var_levelnow_int = 14; }
		if (var_level_num == 29 || var_level_num == 30) { var_levelnow_int = 15; }
		if (var_level_num == 31 || var_level_num == 32) { var_levelnow_int = 16; }
		if (var_level_num == 33 || var_level_num == 34) { var_levelnow_int = 17; }
		if (var_level_num == 35 || var_level_num == 36) { var_levelnow_int = 18; }
		if (var_level_num == 37 || var_level_num == 38) { var_levelnow_int = 19; }
		if (var_level_num == 39 || var_level_num == 40) { var_levelnow_int = 20; }
		if (var_level_num == 41 || var_level_num == 42) { var_levelnow_int = 21; }
		if (var_level_num == 43 || var_level_num == 44) { var_levelnow_int = 22; }
		if (var_level_num == 45 || var_level_num == 46) { var_levelnow_int = 23; }
		if (var_level_num == 47 || var_level_num == 48) { var_levelnow_int = 24; }
		if (var_level_num == 49 || var_level_num == 50) { var_levelnow_int = 25; }
		if (var_level_num == 51 || var_level_num == 52) { var_levelnow_int = 26; }
		if (var_level_num == 53 || var_level_num == 54) { var_levelnow_int = 27; }
		if (var_level_num == 55 || var_level_num == 56) { var_levelnow_int = 28; }
		if (var_level_num == 57 || var_level_num == 58) { var_levelnow_int = 29; }
		if (var_level_num == 59 || var_level_num == 60) { var_levelnow_int = 30; }
		if (var_level_num == 61 || var_level_num == 62) { var_levelnow_int = 31; }
		if (var_level_num == 63 || var_level_num == 64) { var_levelnow_int = 32; }
		if (var_level_num == 65 || var_level_num == 66) { var_levelnow_int = 33; }
		if (var_level_num == 67 || var_level_num == 68) { var_levelnow_int = 34; }
		if (var_level_num == 69 || var_level_num == 70) { var_levelnow_int = 35; }
		if (var_level_num == 71 || var_level_num == 72) { var_levelnow_int = 36; }
		if (var_level_num == 73 || var_level_num == 74) { var_levelnow_int = 37; }
		if (var_level_num == 75 || var_level_num == 76) { var_levelnow_int = 38; }
		if (var_level_num == 77 || var_level_num == 78) { var_levelnow_int = 39; }
		if (var_level_num == 79 || var_level_num == 80) { var_levelnow_int = 40; }
		if (var_level_num >= 81) { var_levelnow_int = 41; }

		// Example: going from level 4 to 5 moves the stage from 2 to 3, so the reward runs. Level
		// 1 to 2 keeps stage 1, and level 2 to 3 is excluded by the level > 2 test.
		if ((oldLevel < var_levelnow_int) && (var_level_num > 2))//第1关不做“关卡解锁”显示。
		{
			// Stages 120 and above pay the reward without showing the panel or retracting the rod.
			if (GamesManager.Instance.NowLevel < 120)
			{
				//钓出指定鱼后，会进行一次判定，判定当前等级是否可以解锁关卡，如果可以则解锁
				PMG_var_guanqiaWin_Panel_go.SetActive(true);
				AddDiamondAndTil_winbox();
				//关卡解锁后，竿自动收起
				pmfsm_gan.Fsm.Event("gan back");
				Debug.Log("竿收起消息发出！");
			}
			else
			{
				AddDiamondAndTil_winbox();
			}
		}//结束E等级解锁关卡
	}
	/// <summary>
	/// Builds the level threshold table from ExpTxt and sets var_level_num to the last listed level
	/// whose threshold is below the total weight.
	/// </summary>
	public void guanQiaJiShuan()
	{
		// Set first so RefreshData knows the table exists even though filling it follows.
		guanQiaJiShuanBool = true;
		Debug.Log("进入guanQiaJiShuan");
		//用txt文件读取的方式生成热更新关卡数。
		var_level_num_exp = new int[201];
		// Each line is "level|threshold"; every line must parse and the level must be below 201.
		string[] mystring = ExpTxt.ToString().Split('\n');
		foreach (string s2 in mystring)
		{
			string[] text = s2.Split('|');
			// The last matching line wins, so rows must be in rising threshold order. For example,
			// thresholds 0, 100 and 280 for levels 1 to 3 with weight 150 give level 2. A weight
			// of 0 matches no row, since the test is strict, and var_level_num keeps its value.
			var_level_num_exp[int.Parse(text[0])] = int.Parse(text[1]);//var_level_num_exp[8]=值。
			if (var_level_num_exp[int.Parse(text[0])] < var_fishweight_int) { var_level_num = int.Parse(text[0]); }//如果重量超过设定值，则等级升级到此关卡。
		}
	}

	/// <summary>
	/// Writes the saved values and flushes to disk. The level is not saved because guanQiaJiShuan
	/// derives it from the weight.
	/// </summary>
	public void SaveAll()
	{
		Debug.Log("进入BL,SaveAll子程序");
		PlayerPrefs.SetInt("var_tili_int", var_tili_int);
		PlayerPrefs.SetInt("var_diamond_int", var_diamond_int);
		PlayerPrefs.SetInt("var_gold_int", var_gold_int);
		PlayerPrefs.SetInt("var_fishnum_int", var_fishnum_int);
		PlayerPrefs.SetInt("var_fishweight_int", var_fishweight_int);
		PlayerPrefs.SetInt("firstTime", firstTime);
		PlayerPrefs.SetInt("vipAllBuyMoney", vipAllBuyMoney);
		PlayerPrefs.SetString("vipinfo", vipinfo);
		PlayerPrefs.SetInt("goldBuyTiliNum", goldBuyTiliNum);
		PlayerPrefs.Save();
	}
	/// <summary>
	/// Reads the values written by SaveAll; missing keys give 0 or an empty string, except
	/// goldBuyTiliNum.
	/// </summary>
	public void LoadAll()
	{
		Debug.Log("进入BL的Loadall子程序");
		// A first launch reads 0 stamina here; RefreshData then sets 100 when "firstTime" is
		// missing.
		var_tili_int = PlayerPrefs.GetInt("var_tili_int");
		var_gold_int = PlayerPrefs.GetInt("var_gold_int");
		var_diamond_int = PlayerPrefs.GetInt("var_diamond_int");
		var_fishnum_int = PlayerPrefs.GetInt("var_fishnum_int");
		var_fishweight_int = PlayerPrefs.GetInt("var_fishweight_int");
		firstTime = PlayerPrefs.GetInt("firstTime");
		vipAllBuyMoney = PlayerPrefs.GetInt("vipAllBuyMoney");
		vipinfo = PlayerPrefs.GetString("vipinfo");
		// Defaults to 1 so the first gold-bought stamina costs 20000, not 0.
		goldBuyTiliNum = PlayerPrefs.GetInt("goldBuyTiliNum", 1);
		if (var_NowMapMoneyNum == 0)//防止加载变量时，全军覆没
		{
			var_NowMapMoneyNum = 1;
		}
	}
	/// <summary>
	/// Parses the same table as ReadFishObj into local objects. What lasts is nowfishname, which
	/// ends up as the name in the last line read.
	/// </summary>
	private void FishObjectCreate()
	{
		string[] mystring = fishobjinfo.ToString().Split('\n');
		int numi = 0;
		foreach (string s2 in mystring)
		{
			// Stops before the 99th line; every earlier line must have at least 13 fields.
			numi++; if (numi >= 99) { break; }
			string[] text = s2.Split('|');
			FishObjectInfo fishObj = new FishObjectInfo();
			fishObj.FishPrefab = text[1];
			fishObj.fishInitIsNum = int.Parse(text[2]);
			fishObj.WinFishName = text[3];
			fishObj.name = text[3];
			print(fishObj.name);
			fishObj.WinDiamond = int.Parse(text[4]);
			fishObj.WinFishNum = int.Parse(text[5]);
			fishObj.WinLong = 0;
			fishObj.WinFishZhao_True = text[6];
			fishObj.PiaoNum = int.Parse(text[7]);
			fishObj.FishSize = int.Parse(text[8]);

			fishObj.WinGlodMini = int.Parse(text[9]);
			fishObj.WinGlodMax = int.Parse(text[10]);
			fishObj.WinFishWeightMini = int.Parse(text[11]);
			fishObj.WinFishWeightMax = int.Parse(text[12]);

			// Overwritten on each line, so only the last row's name remains.
			nowfishname = text[3];
		}
	}
	/// <summary>
	/// fish init,为鱼初始化参数
	/// </summary>
	/// <param name="varfishobj"></param>
	public void FishInit(GameObject varfishobj)
	{
		// The fish index comes from the third '_' part of the object's name. For example,
		// "fish_obj_12" gives 12, so names need at least three parts with a number third.
		string[] text = varfishobj.name.Split('_');
		// This index selects the fishObjs row for every value read below.
		int numi = int.Parse(text[2]);
		Debug.Log("进入FishInit初始化程序，传过来的值为======@" + varfishobj + varfishobj.name + varfishobj + "numi:" + numi);
		// Normal cast: stores the fish and clears big, huge and rare flags so nothing carries over
		// from the last catch.
		if (GamesManager.Instance.AgainFishObjBool == false)
		{
			Debug.Log("重钓开关为false，正常流程");
			var_NowFish_obj = varfishobj;
			GamesManager.Instance.BigMode = false;
			GamesManager.Instance.HugeMode = false;
			GamesManager.Instance.IsRare = false;
			GamesManager.Instance.BigModeUpLevel = 0;
			// Twelve fixed names mark a fish as rare; the test compares whole names, so a renamed
			// fish in the table loses the flag.
			if (fishObjs[numi].WinFishName == "鹦鹉鱼" || fishObjs[numi].WinFishName == "刺尾鱼" || fishObjs[numi].WinFishName == "蓝绅鱼" || fishObjs[numi].WinFishName == "贵妇鱼" || fishObjs[numi].WinFishName == "金钱龟" || fishObjs[numi].WinFishName == "红鳟" || fishObjs[numi].WinFishName == "九斑刺魨" || fishObjs[numi].WinFishName == "锦鲤" || fishObjs[numi].WinFishName == "泪鱼" || fishObjs[numi].WinFishName == "花鲈" || fishObjs[numi].WinFishName == "刀鱼" || fishObjs[numi].WinFishName == "金钱鱼")
			{
				GamesManager.Instance.IsRare = true;

			}
		}
		// Recast: the earlier fish and all its rolled values stay, the flag is cleared so the next
		// call rolls normally, and the method returns.
		if (GamesManager.Instance.AgainFishObjBool == true)
		{
			Debug.Log("重钓开关为true,不覆盖老鱼");
			// Assigning the parameter changes only the local variable; the kept fish stays in
			// var_NowFish_obj.
			varfishobj = var_NowFish_obj;
			GamesManager.Instance.AgainFishObjBool = false;
			return;
		}

		Debug.Log("过滤的值为@" + varfishobj);
		{
			nowfishname = fishObjs[numi].WinFishName;
			Debug.Log("fishObjs[i].FishPrefab==varfishobj.name 相等");
			fishInitIsNum = fishObjs[numi].fishInitIsNum;
			var_WinFishName_string = fishObjs[numi].WinFishName;

			// Range with int bounds excludes the maximum, so gold falls in [WinGlodMini,
			// WinGlodMax - 1]; equal bounds give that value.
			var_WinGlod_int = UnityEngine.Random.Range(fishObjs[numi].WinGlodMini, fishObjs[numi].WinGlodMax);
			var_WinDiamond_int = fishObjs[numi].WinDiamond;
			var_WinFishNum_int = fishObjs[numi].WinFishNum;
			// Weight uses the same exclusive upper bound; buff(4) below decides the instant catch
			// from this base weight.
			var_WinFishWeight_int = UnityEngine.Random.Range(fishObjs[numi].WinFishWeightMini, fishObjs[numi].WinFishWeightMax);
			// Must run before the big-fish roll and buff(3), because its weight limits use the
			// unscaled weight.
			buff(4);//特色机率加成
			// Experience starts equal to the base weight; buff(3) may multiply it later.
			var_WinExp_int = var_WinFishWeight_int;
			// Length is 0.3 times the base weight, truncated. For example, 1000 g gives 300 mm,
			// and it is not rescaled in big mode.
			var_WinLong_int = (int)(var_WinFishWeight_int * 0.3);
			var_WinFishZhao_True_string = fishObjs[numi].WinFishZhao_True;
			var_PiaoNum_int = fishObjs[numi].PiaoNum;
			Debug.Log("fishObjs[i].PiaoNum@" + fishObjs[numi].PiaoNum + "i@" + numi);
			var_FishSize_int = fishObjs[numi].FishSize;
			Debug.Log("进入大鱼模式判断");
			// The draw is 1 to 99; lower values enter big mode and raise its level more.
			int sjs = UnityEngine.Random.Range(1, 100);
			Debug.Log("sjs" + sjs + "YuerDaoJu.big" + YuerDaoJu_big + "YuerDaoJu.huge" + YuerDaoJu_huge + "YuerDaoJu.big*100@" + (YuerDaoJu_big * 10) + 1);

			// Shop item 2 adds 5 to every big-fish threshold below.
			int yuer2bigint = 0;if (yushibuffvar.shopGoods2.IsSelect == 1) { yuer2bigint = 5; }
			Debug.Log("当前鱼饵BUFF" + yushibuffvar.shopbuff.YuerBuff + "sjs=" + sjs + "yuer2bigint=" + yuer2bigint);
			// The threshold is big*10 + 1 + item bonus + 1 + coke*50 + list bonus. For example,
			// with all bonuses 0 except a list bonus of 5, the threshold is 7, so about 7 in 99
			// casts qualify. Only fish whose maximum weight is over 800 can qualify.
			if (sjs <= ((YuerDaoJu_big * 10) + 1) + yuer2bigint + 1 + (yushibuffvar.shopbuff.coke_dayuodds * 50) + var_ListBonusBigFishOdds_int && fishObjs[numi].WinFishWeightMax > 800)
			{
				Debug.Log("大鱼模式激活！YuerDaoJu_big：" + YuerDaoJu_big + "大鱼共：" + ((YuerDaoJu_big * 10) + 1 + yuer2bigint + 1 + (yushibuffvar.shopbuff.coke_dayuodds * 50) + var_ListBonusBigFishOdds_int));
				GamesManager.Instance.BigMode = true;//漂相上浮
				// Big mode starts at level 1; each tighter threshold passed adds one, giving level
				// 3 when sjs is at most big*4 + 1 + item bonus.
				GamesManager.Instance.BigModeUpLevel = 1;
				if (sjs <= ((YuerDaoJu_big * 8) + 1) + yuer2bigint) { GamesManager.Instance.BigModeUpLevel += 1; }//漂相上浮
				if (sjs <= ((YuerDaoJu_big * 4) + 1) + yuer2bigint) { GamesManager.Instance.BigModeUpLevel += 1; }//漂相上浮
				// A separate roll against huge*10 + 1 + coke*50 adds huge mode and one level, and
				// a second such roll one more, so the level can reach 5.
				if (UnityEngine.Random.Range(1, 100) <= (YuerDaoJu_huge * 10) + 1 + (yushibuffvar.shopbuff.coke_dayuodds * 50))
				{
					Debug.Log("巨大模式成功激活！YuerDaoJu_big" + YuerDaoJu_big);
					GamesManager.Instance.HugeMode = true;//漂相上浮
					GamesManager.Instance.BigModeUpLevel += 1;
					if (UnityEngine.Random.Range(1, 100) <= (YuerDaoJu_huge * 10) + 1 + (yushibuffvar.shopbuff.coke_dayuodds * 50))
					{ GamesManager.Instance.BigModeUpLevel += 1; }//大鱼模式Buff
				}
			}
			Debug.Log("大鱼模式饵料加成 当前鱼为@巨大@" + YuerDaoJu_huge + "大鱼@" + YuerDaoJu_big + "杂鱼@" + YuerDaoJu_small + "等候@" + YuerDaoJu_waiting + "鲫鱼@" + YuerDaoJu_jiyu + "鲤鱼@" + YuerDaoJu_liyu + "草鱼@" + YuerDaoJu_caoyu + "鲢鱼@" + YuerDaoJu_lianyu + "螺丝青@" + YuerDaoJu_luoshiqing + "黑鱼@" + YuerDaoJu_heiyu + "花鲈@" + YuerDaoJu_hualu + "鳙鱼@" + YuerDaoJu_yongyu + "海鱼@" + YuerDaoJu_haiyu + "稀有@" + YuerDaoJu_rare + "ganbuff" + yushibuffvar.shopbuff.GanBuff);
			// Gold, experience and weight are scaled for big mode in buff(3), then InitAttribute
			// picks speeds from the effective size.
			buff(3);//动画值显示
			InitAttribute(var_FishSize_int);

		}




	}
	/// <summary>
	/// Sets the speed values for the catch from the fish's size row, shifted up by the big-mode
	/// level, then fills the catch texts.
	/// </summary>
	private void InitAttribute(int size)
	{
		//大鱼模式buff
		Debug.Log("进入大鱼模式大小缩放，当前GamesManager.Instance.BigModeUpLevel@" + GamesManager.Instance.BigModeUpLevel);

		Debug.Log("原始size大鱼加成前@" + size);
		// For example, size 3 with big-mode level 2 reads fishZero[5], so bigger fish get the
		// settings of a larger size.
		if (GamesManager.Instance.BigMode) { size += GamesManager.Instance.BigModeUpLevel; }
		Debug.Log("原始size大鱼加成后@" + size);
		// These base values must be set before buff(2), which builds var_LvSpeed_float from
		// SizeLvSpeed and doubles the crit maximum.
		var_HongSpeed_float = fishZero[size].HongSpeed;
		var_HongSubSpeed_float = fishZero[size].HongSubSpeed;
		SizeLvSpeed = fishZero[size].LvSpeed;
		var_LvSubSpeed_float = fishZero[size].LvSubSpeed;
		var_LvSpeedBaoji_float = fishZero[size].LvSpeedBaoji;
		var_Random_Baoji_MaxNum = fishZero[size].Random_Baoji_MaxNum;

		buff(2);
		// The catch texts ("TextFishName" and the others) must be active objects for the lookups
		// to work.
		Text fishname_text = GameObject.Find("TextFishName").GetComponent<Text>();
		fishname_text.text = var_WinFishName_string;
		Text fishsellglod_text = GameObject.Find("TextSellGlod").GetComponent<Text>();
		fishsellglod_text.text = var_WinGlod_int.ToString();//售价
		Text fishsellwight_text = GameObject.Find("TextSellWight").GetComponent<Text>();
		fishsellwight_text.text = "重:" + var_WinFishWeight_int.ToString() + "g";//重量
		Text fishselllong_text = GameObject.Find("TextSellLong").GetComponent<Text>();
		fishselllong_text.text = "长:" + var_WinLong_int.ToString() + "mm";//长度
		Text fishsellfangsheng_text = GameObject.Find("TextSellFangSheng").GetComponent<Text>();
		fishsellfangsheng_text.text = "放生:下竿大鱼率+10%";//放生
		Text fishsellshuixiang_text = GameObject.Find("TextSellShuiXiang").GetComponent<Text>();
		fishsellshuixiang_text.text = "水箱:";//水箱

	}
	/// <summary>
	/// Applies item and bait effects in one of four modes: 1 adjusts the stage odds, 2 the reel
	/// speed, 3 the catch rewards, and 4 the instant-catch chance and crit range.
	/// </summary>
	private void buff(int mode)///鱼参数加成节点**********************
	{
		// yushibuffvar's buff values are refreshed first, so every mode reads the current item
		// selection.
		yushibuffvar.BuffFuZhiForbl();
		// Bait bonuses count only while shop item 3 is selected; otherwise every bait value below
		// is zero.
		if (yushibuffvar.shopGoods3.IsSelect == 1)
		{
			YuerDaoJu_rare = yushibuffvar.YuerDaoJu.rare;
			YuerDaoJu_huge = yushibuffvar.YuerDaoJu.huge;
			YuerDaoJu_big = yushibuffvar.YuerDaoJu.big;
			YuerDaoJu_small = yushibuffvar.YuerDaoJu.small;
			YuerDaoJu_waiting = yushibuffvar.YuerDaoJu.waiting;
			YuerDaoJu_jiyu = yushibuffvar.YuerDaoJu.jiyu;
			YuerDaoJu_liyu = yushibuffvar.YuerDaoJu.liyu;
			YuerDaoJu_caoyu = yushibuffvar.YuerDaoJu.caoyu;
			YuerDaoJu_lianyu = yushibuffvar.YuerDaoJu.lianyu;
			YuerDaoJu_luoshiqing = yushibuffvar.YuerDaoJu.luoshiqing;
			YuerDaoJu_heiyu = yushibuffvar.YuerDaoJu.heiyu;
			YuerDaoJu_damahayu = yushibuffvar.YuerDaoJu.damahayu;
			YuerDaoJu_hualu = yushibuffvar.YuerDaoJu.hualu;
			YuerDaoJu_yongyu = yushibuffvar.YuerDaoJu.yongyu;
			YuerDaoJu_haiyu = yushibuffvar.YuerDaoJu.haiyu;
		}
		else
		{
			YuerDaoJu_rare = 00;
			YuerDaoJu_huge = 00;
			YuerDaoJu_big = 00;
			YuerDaoJu_small = 00;
			YuerDaoJu_waiting = 00;
			YuerDaoJu_jiyu = 00;
			YuerDaoJu_liyu = 00;
			YuerDaoJu_caoyu = 00;
			YuerDaoJu_lianyu = 00;
			YuerDaoJu_luoshiqing = 00;
			YuerDaoJu_heiyu = 00;
			YuerDaoJu_damahayu = 00;
			YuerDaoJu_hualu = 00;
			YuerDaoJu_yongyu = 00;
			YuerDaoJu_haiyu = 00;
		}
		Debug.Log("大鱼模式饵料加成新 当前鱼为@巨大@" + YuerDaoJu_huge + "大鱼@" + YuerDaoJu_big + "杂鱼@" + YuerDaoJu_small + "等候@" + YuerDaoJu_waiting + "鲫鱼@" + YuerDaoJu_jiyu + "鲤鱼@" + YuerDaoJu_liyu + "草鱼@" + YuerDaoJu_caoyu + "鲢鱼@" + YuerDaoJu_lianyu + "螺丝青@" + YuerDaoJu_luoshiqing + "黑鱼@" + YuerDaoJu_heiyu + "花鲈@" + YuerDaoJu_hualu + "鳙鱼@" + YuerDaoJu_yongyu + "海鱼@" + YuerDaoJu_haiyu + "稀有@" + YuerDaoJu_rare + "ganbuff" + yushibuffvar.shopbuff.GanBuff);

		//漂相传输
		if (GameObject.Find("piao"))
		{
			// Passes the current float type to the "piao" animator on every mode, including before
			// FishInit has set a new one.
			Animator anima = GameObject.Find("piao").GetComponent<Animator>();
			print("漂相传给anima:" + var_PiaoNum_int);
			anima.SetInteger("PiaoName", var_PiaoNum_int);
		}
		// Mode 1 adds to the copied odds, so it must follow a fresh copy from levelbuttonclick.
		// Only non-zero odds change, so fish absent from a stage stay absent.
		if (mode == 1)//多汉堡动画机率参数
		{
			Debug.Log("进入mode1");

			// The bait buff raises most larger fish, and the sea-fish bait value raises the same
			// group from oddsfish10 on.
			if (oddsfish9_0_55 != 0) { oddsfish9_0_55 += yushibuffvar.shopbuff.YuerBuff; }
			if (oddsfish10_0_3 != 0) { oddsfish10_0_3 += yushibuffvar.shopbuff.YuerBuff; oddsfish10_0_3 += (float)YuerDaoJu_haiyu; }
			if (oddsfish11_0_5 != 0) { oddsfish11_0_5 += yushibuffvar.shopbuff.YuerBuff; oddsfish11_0_5 += (float)YuerDaoJu_haiyu; }
			if (oddsfish12_0_5 != 0) { oddsfish12_0_5 += yushibuffvar.shopbuff.YuerBuff; oddsfish12_0_5 += (float)YuerDaoJu_haiyu; }
			if (oddsfish14_0_7 != 0) { oddsfish14_0_7 += yushibuffvar.shopbuff.YuerBuff; oddsfish14_0_7 += (float)YuerDaoJu_haiyu; }
			if (oddsfish15_0_5 != 0) { oddsfish15_0_5 += yushibuffvar.shopbuff.YuerBuff; oddsfish15_0_5 += (float)YuerDaoJu_haiyu; }
			if (oddsfish16_0_5 != 0) { oddsfish16_0_5 += yushibuffvar.shopbuff.YuerBuff; oddsfish16_0_5 += (float)YuerDaoJu_haiyu; }
			if (oddsfish25_0_8 != 0) { oddsfish25_0_8 += yushibuffvar.shopbuff.YuerBuff; oddsfish25_0_8 += (float)YuerDaoJu_haiyu; }
			if (oddsfish26_0_5 != 0) { oddsfish26_0_5 += yushibuffvar.shopbuff.YuerBuff; oddsfish26_0_5 += (float)YuerDaoJu_haiyu; }
			if (oddsfish28_0_5 != 0) { oddsfish28_0_5 += yushibuffvar.shopbuff.YuerBuff; oddsfish28_0_5 += (float)YuerDaoJu_haiyu; }
			if (oddsfish29_0_7 != 0) { oddsfish29_0_7 += yushibuffvar.shopbuff.YuerBuff; oddsfish29_0_7 += (float)YuerDaoJu_haiyu; }
			if (oddsfish31_0_5 != 0) { oddsfish31_0_5 += yushibuffvar.shopbuff.YuerBuff; oddsfish31_0_5 += (float)YuerDaoJu_haiyu; }
			if (oddsfish33_0_66 != 0) { oddsfish33_0_66 += yushibuffvar.shopbuff.YuerBuff; oddsfish33_0_66 += (float)YuerDaoJu_haiyu; }
			if (oddsfish34_0_66 != 0) { oddsfish34_0_66 += yushibuffvar.shopbuff.YuerBuff; oddsfish34_0_66 += (float)YuerDaoJu_haiyu; }
			if (oddsfish35_0_77 != 0) { oddsfish35_0_77 += yushibuffvar.shopbuff.YuerBuff; oddsfish35_0_77 += (float)YuerDaoJu_haiyu; }
			if (oddsfish36_0_77 != 0) { oddsfish36_0_77 += yushibuffvar.shopbuff.YuerBuff; oddsfish36_0_77 += (float)YuerDaoJu_haiyu; }
			if (oddsfish37_0_6 != 0) { oddsfish37_0_6 += yushibuffvar.shopbuff.YuerBuff; oddsfish37_0_6 += (float)YuerDaoJu_haiyu; }
			if (oddsfish38_0_5 != 0) { oddsfish38_0_5 += yushibuffvar.shopbuff.YuerBuff; oddsfish38_0_5 += (float)YuerDaoJu_haiyu; }
			if (oddsfish39_0_8 != 0) { oddsfish39_0_8 += yushibuffvar.shopbuff.YuerBuff; oddsfish39_0_8 += (float)YuerDaoJu_haiyu; }
			if (oddsfish40_0_6 != 0) { oddsfish40_0_6 += yushibuffvar.shopbuff.YuerBuff; oddsfish40_0_6 += (float)YuerDaoJu_haiyu; }
			if (oddsfish41_0_7 != 0) { oddsfish41_0_7 += yushibuffvar.shopbuff.YuerBuff; oddsfish41_0_7 += (float)YuerDaoJu_haiyu; }
			if (oddsfish42_0_5 != 0) { oddsfish42_0_5 += yushibuffvar.shopbuff.YuerBuff; oddsfish42_0_5 += (float)YuerDaoJu_haiyu; }
			if (oddsfish46_0_8 != 0) { oddsfish46_0_8 += yushibuffvar.shopbuff.YuerBuff; oddsfish46_0_8 += (float)YuerDaoJu_haiyu; }
			if (oddsfish47_0_6 != 0) { oddsfish47_0_6 += yushibuffvar.shopbuff.YuerBuff; oddsfish47_0_6 += (float)YuerDaoJu_haiyu; }
			if (oddsfish48_0_6 != 0) { oddsfish48_0_6 += yushibuffvar.shopbuff.YuerBuff; oddsfish48_0_6 += (float)YuerDaoJu_haiyu; }
			if (oddsfish49_0_7 != 0) { oddsfish49_0_7 += yushibuffvar.shopbuff.YuerBuff; oddsfish49_0_7 += (float)YuerDaoJu_haiyu; }
			if (oddsfish54_0_5 != 0) { oddsfish54_0_5 += yushibuffvar.shopbuff.YuerBuff; oddsfish54_0_5 += (float)YuerDaoJu_haiyu; }
			if (oddsfish58_0_6 != 0) { oddsfish58_0_6 += yushibuffvar.shopbuff.YuerBuff; oddsfish58_0_6 += (float)YuerDaoJu_haiyu; }
			if (oddsfish59_0_66 != 0) { oddsfish59_0_66 += yushibuffvar.shopbuff.YuerBuff; oddsfish59_0_66 += (float)YuerDaoJu_haiyu; }
			if (oddsfish60_0_7 != 0) { oddsfish60_0_7 += yushibuffvar.shopbuff.YuerBuff; oddsfish60_0_7 += (float)YuerDaoJu_haiyu; }
			if (oddsfish61_0_66 != 0) { oddsfish61_0_66 += yushibuffvar.shopbuff.YuerBuff; oddsfish61_0_66 += (float)YuerDaoJu_haiyu; }
			if (oddsfish62_0_7 != 0) { oddsfish62_0_7 += yushibuffvar.shopbuff.YuerBuff; oddsfish62_0_7 += (float)YuerDaoJu_haiyu; }
			if (oddsfish64_0_66 != 0) { oddsfish64_0_66 += yushibuffvar.shopbuff.YuerBuff; oddsfish64_0_66 += (float)YuerDaoJu_haiyu; }
			if (oddsfish65_0_6 != 0) { oddsfish65_0_6 += yushibuffvar.shopbuff.YuerBuff; oddsfish65_0_6 += (float)YuerDaoJu_haiyu; }
			if (oddsfish66_0_6 != 0) { oddsfish66_0_6 += yushibuffvar.shopbuff.YuerBuff; oddsfish66_0_6 += (float)YuerDaoJu_haiyu; }
			if (oddsfish67_0_77 != 0) { oddsfish67_0_77 += yushibuffvar.shopbuff.YuerBuff; oddsfish67_0_77 += (float)YuerDaoJu_haiyu; }
			if (oddsfish68_0_6 != 0) { oddsfish68_0_6 += yushibuffvar.shopbuff.YuerBuff; oddsfish68_0_6 += (float)YuerDaoJu_haiyu; }
			if (oddsfish69_0_8 != 0) { oddsfish69_0_8 += yushibuffvar.shopbuff.YuerBuff; oddsfish69_0_8 += (float)YuerDaoJu_haiyu; }
			//稀有药水
			if (oddsfish17_0_5 != 0) { oddsfish17_0_5 += yushibuffvar.shopbuff.coke_xiyou; oddsfish17_0_5 += (float)YuerDaoJu_rare; }
			// The rare potion and rare bait raise the rare fish. Some fields, such as oddsfish48,
			// oddsfish50, oddsfish51 and oddsfish68, receive bonuses in more than one block.
			if (oddsfish18_0_5 != 0) { oddsfish18_0_5 += yushibuffvar.shopbuff.coke_xiyou; oddsfish18_0_5 += (float)YuerDaoJu_rare; }
			if (oddsfish19_0_5 != 0) { oddsfish19_0_5 += yushibuffvar.shopbuff.coke_xiyou; oddsfish19_0_5 += (float)YuerDaoJu_rare; }
			Debug.Log("贵妇鱼BUFF前=====================" + oddsfish20_0_5 + "稀有药水@" + yushibuffvar.shopbuff.coke_xiyou + "自制饵@" + (float)YuerDaoJu_rare);
			if (oddsfish20_0_5 != 0) { oddsfish20_0_5 += yushibuffvar.shopbuff.coke_xiyou; oddsfish20_0_5 += (float)YuerDaoJu_rare; }
			Debug.Log("贵妇鱼BUFF后=====================" + oddsfish20_0_5);
			if (oddsfish32_0_55 != 0) { oddsfish32_0_55 += yushibuffvar.shopbuff.coke_xiyou; oddsfish32_0_55 += (float)YuerDaoJu_rare; }
			if (oddsfish50_0_7 != 0) { oddsfish50_0_7 += yushibuffvar.shopbuff.coke_xiyou; oddsfish50_0_7 += (float)YuerDaoJu_rare; }
			if (oddsfish68_0_6 != 0) { oddsfish68_0_6 += yushibuffvar.shopbuff.coke_xiyou; oddsfish68_0_6 += (float)YuerDaoJu_rare; }
			if (oddsfish72_0_7 != 0) { oddsfish72_0_7 += yushibuffvar.shopbuff.coke_xiyou; oddsfish72_0_7 += (float)YuerDaoJu_rare; }

			if (oddsfish48_0_6 != 0) { oddsfish48_0_6 += yushibuffvar.shopbuff.coke_xiyou; oddsfish48_0_6 += (float)YuerDaoJu_rare; }
			if (oddsfish51_0_7 != 0) { oddsfish51_0_7 += yushibuffvar.shopbuff.coke_xiyou; oddsfish51_0_7 += (float)YuerDaoJu_rare; }
			if (oddsfish55_0_7 != 0) { oddsfish55_0_7 += yushibuffvar.shopbuff.coke_xiyou; oddsfish55_0_7 += (float)YuerDaoJu_rare; }
			if (oddsfish63_0_66 != 0) { oddsfish63_0_66 += yushibuffvar.shopbuff.coke_xiyou; oddsfish63_0_66 += (float)YuerDaoJu_rare; }




			//把难度调回
			if (oddsfish30_11 != 0) { oddsfish30_11 += yushibuffvar.shopbuff.YuerBuff; }
			// Small fish lose the bait buff and gain the small-fish bait value, so good bait moves
			// weight away from them.
			if (oddsfish21_0_55 != 0) { oddsfish21_0_55 -= yushibuffvar.shopbuff.YuerBuff; oddsfish21_0_55 += (float)YuerDaoJu_small; }
			if (oddsfish22_0_55 != 0) { oddsfish22_0_55 -= yushibuffvar.shopbuff.YuerBuff; oddsfish22_0_55 += (float)YuerDaoJu_small; }
			if (oddsfish23_0_55 != 0) { oddsfish23_0_55 -= yushibuffvar.shopbuff.YuerBuff; oddsfish23_0_55 += (float)YuerDaoJu_small; }
			if (oddsfish24_0_55 != 0) { oddsfish24_0_55 -= yushibuffvar.shopbuff.YuerBuff; oddsfish24_0_55 += (float)YuerDaoJu_small; }
			if (oddsfish43_0_55 != 0) { oddsfish43_0_55 -= yushibuffvar.shopbuff.YuerBuff; oddsfish43_0_55 += (float)YuerDaoJu_small; }
			if (oddsfish44_0_55 != 0) { oddsfish44_0_55 -= yushibuffvar.shopbuff.YuerBuff; oddsfish44_0_55 += (float)YuerDaoJu_small; }
			if (oddsfish56_0_55 != 0) { oddsfish56_0_55 -= yushibuffvar.shopbuff.YuerBuff; oddsfish56_0_55 += (float)YuerDaoJu_small; }

			if (oddsfish1_0_15 != 0) { oddsfish1_0_15 += (float)YuerDaoJu_small; }
			// A negative crucian bait value sets all three crucian odds to zero, overriding the
			// additions before and after it on non-zero fields.
			if (YuerDaoJu_jiyu < 0) { Debug.Log("将鲫鱼机率改为0");oddsfish1_0_15 = 0; oddsfish1_0_3 = 0; oddsfish1_0_5 = 0; }
			if (oddsfish3_0_3 != 0) { oddsfish3_0_3 += (float)YuerDaoJu_small; }
			if (oddsfish4_0_3 != 0) { oddsfish4_0_3 += (float)YuerDaoJu_small; }
			if (oddsfish5_0_3 != 0) { oddsfish5_0_3 += (float)YuerDaoJu_small; }
			if (oddsfish6_0_3 != 0) { oddsfish6_0_3 += (float)YuerDaoJu_small; }
			if (oddsfish7_0_3 != 0) { oddsfish7_0_3 += (float)YuerDaoJu_small; }
			if (oddsfish8_0_3 != 0) { oddsfish8_0_3 += (float)YuerDaoJu_small; }
			Debug.Log("小白条机率BUFF前@" + oddsfish2_0_15);
			if (oddsfish2_0_15 != 0)
			{
				oddsfish2_0_15 -= yushibuffvar.shopbuff.YuerBuff;
				oddsfish2_0_15 += (float)YuerDaoJu_small;
			}
			Debug.Log("小白条机率BUFF后@" + oddsfish2_0_15 + "@其中YuerBuff@" + yushibuffvar.shopbuff.YuerBuff + "@YuerDaoJu.small为@" + (float)YuerDaoJu_small);
			Debug.Log("大鲫鱼机率buff前@" + oddsfish1_0_5);
			if (oddsfish1_0_5 != 0)
			{
				oddsfish1_0_5 += yushibuffvar.shopbuff.YuerBuff;
				oddsfish1_0_5 += yushibuffvar.shopbuff.coke_dayuodds;
				oddsfish1_0_5 += (float)YuerDaoJu_jiyu;
			}
			Debug.Log("大鲫鱼机率buff后：" + oddsfish1_0_5 + "其中yushibuffvar.shopbuff.YuerBuff@" + yushibuffvar.shopbuff.YuerBuff + "可乐BUFF@" + yushibuffvar.shopbuff.coke_dayuodds + "下竿BUFF@" + var_ListBonusBigFishOdds_int + "自制饵鱼种加成" + YuerDaoJu_jiyu);
			Debug.Log("草鱼机率buff前@" + oddsfish3_0_5);
			if (oddsfish3_0_5 != 0)
			{
				oddsfish3_0_5 += yushibuffvar.shopbuff.YuerBuff;
				oddsfish3_0_5 += yushibuffvar.shopbuff.coke_dayuodds;
				oddsfish3_0_5 += (float)YuerDaoJu_caoyu;
			}
			Debug.Log("草鱼机率buff后@" + oddsfish3_0_5 + "@YuerDaoJu_caoyu@" + YuerDaoJu_caoyu);
			if (oddsfish4_0_5 != 0)
			{
				oddsfish4_0_5 += yushibuffvar.shopbuff.YuerBuff;
				oddsfish4_0_5 += yushibuffvar.shopbuff.coke_dayuodds;
				oddsfish4_0_5 += (float)YuerDaoJu_heiyu;
			}
			if (oddsfish5_0_5 != 0)
			{
				oddsfish5_0_5 += yushibuffvar.shopbuff.YuerBuff;
				oddsfish5_0_5 += yushibuffvar.shopbuff.coke_dayuodds;
				oddsfish5_0_5 += (float)YuerDaoJu_lianyu;
			}
			if (oddsfish6_0_5 != 0)
			{
				oddsfish6_0_5 += yushibuffvar.shopbuff.YuerBuff;
				oddsfish6_0_5 += yushibuffvar.shopbuff.coke_dayuodds;
				oddsfish6_0_5 += (float)YuerDaoJu_yongyu;
			}
			if (oddsfish27_0_7 != 0)
			{
				oddsfish27_0_7 += yushibuffvar.shopbuff.YuerBuff;
				oddsfish27_0_7 += yushibuffvar.shopbuff.coke_dayuodds;
				oddsfish27_0_7 += (float)YuerDaoJu_damahayu;
			}
			Debug.Log("花鲈机率buff前@" + oddsfish51_0_7);
			if (oddsfish51_0_7 != 0)
			{
				oddsfish51_0_7 += yushibuffvar.shopbuff.YuerBuff;
				oddsfish51_0_7 += yushibuffvar.shopbuff.coke_dayuodds;
				oddsfish51_0_7 += (float)YuerDaoJu_hualu;
			}
			Debug.Log("花鲈机率buff前@" + oddsfish51_0_7);
			Debug.Log("大鲤鱼机率buff前@" + oddsfish7_0_5);
			if (oddsfish7_0_5 != 0)
			{
				oddsfish7_0_5 += yushibuffvar.shopbuff.YuerBuff;
				oddsfish7_0_5 += yushibuffvar.shopbuff.coke_dayuodds;
				oddsfish7_0_5 += (float)YuerDaoJu_liyu;
			}

			Debug.Log("大鲤鱼机率buff后@" + oddsfish7_0_5);
			if (oddsfish8_0_5 != 0)
			{
				oddsfish8_0_5 += yushibuffvar.shopbuff.YuerBuff;
				oddsfish8_0_5 += yushibuffvar.shopbuff.coke_dayuodds;
				oddsfish8_0_5 += (float)YuerDaoJu_luoshiqing;
			}
			if (oddsfish52_0_5 != 0)
			{
				oddsfish52_0_5 += yushibuffvar.shopbuff.YuerBuff;
				oddsfish52_0_5 += yushibuffvar.shopbuff.coke_dayuodds;
			}

			if (oddsfish53_0_5 != 0)
			{
				oddsfish53_0_5 += yushibuffvar.shopbuff.YuerBuff;
				oddsfish53_0_5 += yushibuffvar.shopbuff.coke_dayuodds;
			}

			if (oddsfish50_0_7 != 0)
			{
				oddsfish50_0_7 += yushibuffvar.shopbuff.YuerBuff;
				oddsfish50_0_7 += yushibuffvar.shopbuff.coke_dayuodds;
			}

		}//mode1

		// Mode 2 sets the reel speed for this cast after InitAttribute has set the size values.
		if (mode == 2)
		{
			Debug.Log("进入mode2");
			// Clears the one-cast big-fish bonus that FishInit has just used.
			var_ListBonusBigFishOdds_int = 0;//使用过后为0
			Debug.Log("size中加成SizeLvSpeed" + var_LvSpeed_float);
			// For example, level 20 with a size speed of 0.2 gives 0.22; a rod buff of 0.35 makes
			// 0.57, a 1.5 strength potion 0.855, and an instant-catch value of 100 85.5.
			var_LvSpeed_float = (var_level_num * 0.001f) + SizeLvSpeed;
			Debug.Log("var_LvSpeed_float人物等级加成后@" + var_LvSpeed_float);

			if (yushibuffvar.shopbuff.GanBuff != 0)
			{
				var_LvSpeed_float = var_LvSpeed_float + yushibuffvar.shopbuff.GanBuff;
			}
			Debug.Log("var_LvSpeed_float竿BUFF后：" + var_LvSpeed_float + "yushibuffvar.shopbuff.GanBuff@" + yushibuffvar.shopbuff.GanBuff + "GanUpBuff" + yushibuffvar.shopbuff.GanUpBuff);
			//可乐
			Debug.Log("力量药水加成前@" + var_LvSpeed_float);
			// The strength potion counts only while shop item 15 is selected.
			if ((yushibuffvar.shopbuff.coke_lvspeed != 0) && (yushibuffvar.shopGoods15.IsSelect == 1))
			{
				var_LvSpeed_float = var_LvSpeed_float * yushibuffvar.shopbuff.coke_lvspeed;
			}
			Debug.Log("力量药水加成后@" + var_LvSpeed_float);
			Debug.Log("var_LvSpeed_float力量药水后，如果有@" + var_LvSpeed_float + "力量药水@" + yushibuffvar.shopbuff.coke_lvspeed);


			if (miaosha != 0)
			{
				Debug.Log("秒杀不为0，加成后的var_LvSpeed_float@" + var_LvSpeed_float);
				var_LvSpeed_float = var_LvSpeed_float * miaosha;
			}
			//大暴击药水
			if (yushibuffvar.shopbuff.coke_baoji != 0)
			{
				// The crit potion doubles the crit maximum taken from the size row, the same for
				// every size.
				var_Random_Baoji_MaxNum = var_Random_Baoji_MaxNum * 2;//小大鱼倍率一致
			}
			// Speeds below 0.1 are raised to 0.111 so no combination leaves the bar nearly still.
			if (var_LvSpeed_float < 0.1)
			{
				var_LvSpeed_float = 0.111f;
			}
			Debug.Log("nowfishname@=" + nowfishname);

		}//mode2

		// Mode 3 scales the rewards for the current catch and passes the final weight to
		// GamesManager for contests.
		if (mode == 3)
		{
			Debug.Log("进入mode3");
			Debug.Log("原始_WinExp_int=" + var_WinExp_int);
			Debug.Log("经验药水后var_WinExp_int=" + var_WinExp_int);
			Debug.Log("原始var_WinGlod_int=" + var_WinGlod_int);
			// The gold potion multiplies the rolled gold and truncates to int.
			if (yushibuffvar.shopbuff.coke_gold != 0)
			{
				var_WinGlod_int = (int)(var_WinGlod_int * yushibuffvar.shopbuff.coke_gold);
			}
			Debug.Log("金币药水后var_WinGlod_int=" + var_WinGlod_int);
			Debug.Log("大鱼金币，重量，经验加成前！var_WinFishWeight_int@" + var_WinFishWeight_int);
			// These two conditions together cover big mode with or without huge mode, and both
			// multiply by level + 1. For example, level 2 turns 300 gold into 900.
			if (GamesManager.Instance.BigMode == true && !GamesManager.Instance.HugeMode == true)
			{ var_WinGlod_int = var_WinGlod_int * (GamesManager.Instance.BigModeUpLevel+1); var_WinExp_int = var_WinExp_int * (GamesManager.Instance.BigModeUpLevel + 1); var_WinFishWeight_int = var_WinFishWeight_int * (GamesManager.Instance.BigModeUpLevel + 1); }
			if (GamesManager.Instance.BigMode == true && GamesManager.Instance.HugeMode == true)
			{ var_WinGlod_int = var_WinGlod_int * (GamesManager.Instance.BigModeUpLevel + 1); var_WinExp_int = var_WinExp_int * (GamesManager.Instance.BigModeUpLevel + 1); var_WinFishWeight_int = var_WinFishWeight_int * (GamesManager.Instance.BigModeUpLevel + 1); }
			Debug.Log("大鱼金币，重量，经验加成后！var_WinFishWeight_int@" + var_WinFishWeight_int);
			//竞赛准备
			GamesManager.Instance.FishWinWeigth = var_WinFishWeight_int;
			// The "FishItemvar" object must exist; its display is refreshed after the weight is
			// final.
			GameObject.Find("FishItemvar").GetComponent<FishItem>().ShuiChuiTextShow();

		}//3
		// Mode 4 resets the instant-catch multiplier and crit range, then sets miaosha to 100 at
		// the first rule that matches and returns.
		if (mode == 4)
		{
			Debug.Log("进入特色加成@ 鱼name为===============================================@" + nowfishname);
			Debug.Log("进入秒杀加成，清零前秒杀为@" + miaosha);
			miaosha = 0;//清零
			Debug.Log("var_WinFishWeight_int@" + var_WinFishWeight_int + "yushibuffvar.shopbuff.GanBuff" + yushibuffvar.shopbuff.GanBuff);
			// The base crit range is 0.02; each selected item raises it, and the later checks
			// override the earlier ones, so items 9 and 21 together give 0.04.
			var_BaoJiScope_float = 0.02f;
			if (PlayerPrefs.GetInt("shopGoods9_IsSelect") == 1) { var_BaoJiScope_float = 0.025f; }
			if (PlayerPrefs.GetInt("shopGoods17_IsSelect") == 1) { var_BaoJiScope_float = 0.03f; }
			if (PlayerPrefs.GetInt("shopGoods19_IsSelect") == 1) { var_BaoJiScope_float = 0.035f; }
			if (PlayerPrefs.GetInt("shopGoods21_IsSelect") == 1) { var_BaoJiScope_float = 0.04f; }

			// Rod buffs are matched to exact float values. Each rod has a weight below which the
			// catch is certain and a higher limit with a random chance: Range(1,11)==1 is 1 in 10,
			// and Range(1,3)==1 is 1 in 2.
			if ((var_WinFishWeight_int < 300) && (yushibuffvar.shopbuff.GanBuff == 0.35f)) { miaosha += 100; return; }
			if ((var_WinFishWeight_int < 600) && ((yushibuffvar.shopbuff.GanBuff == 0.35f) && (UnityEngine.Random.Range(1, 11) == 1))) { miaosha += 100; return; }
			if ((var_WinFishWeight_int < 500) && (yushibuffvar.shopbuff.GanBuff == 0.43f)) { miaosha += 100; return; }
			if ((var_WinFishWeight_int < 1000) && ((yushibuffvar.shopbuff.GanBuff == 0.43f) && (UnityEngine.Random.Range(1, 3) == 1))) { miaosha += 100; return; }
			if ((var_WinFishWeight_int < 700) && (yushibuffvar.shopbuff.GanBuff == 0.49f)) { miaosha += 100; return; }
			if ((var_WinFishWeight_int < 1400) && ((yushibuffvar.shopbuff.GanBuff == 0.49f) && (UnityEngine.Random.Range(1, 3) == 1))) { miaosha += 100; return; }
			if ((var_WinFishWeight_int < 1000) && (yushibuffvar.shopbuff.GanBuff >= 0.55)) { miaosha += 100; return; }
			if ((var_WinFishWeight_int < 2000) && ((yushibuffvar.shopbuff.GanBuff >= 0.55) && (UnityEngine.Random.Range(1, 3) == 1))) { miaosha += 100; return; }
			// Range(1,10) > 7 accepts 8 or 9, a 2 in 9 chance, for the species-specific rods.
			if ((yushibuffvar.shopGoods6.IsSelect == 1) && (nowfishname == "鲫鱼") && (UnityEngine.Random.Range(1, 10) > 7)) { Debug.Log("鲫鱼秒杀成功  碳素竿shopGoods6IsSelect:" + yushibuffvar.shopGoods6.IsSelect + "鲫鱼:" + nowfishname); miaosha += 100; return; }
			if ((yushibuffvar.shopGoods7.IsSelect == 1) && (nowfishname == "黑鱼") && (UnityEngine.Random.Range(1, 10) > 7)) { Debug.Log("黑鱼秒杀成功  碳素竿shopGoods7IsSelect:" + yushibuffvar.shopGoods7.IsSelect + "黑鱼:" + nowfishname); miaosha += 100; return; }
			if ((yushibuffvar.shopGoods8.IsSelect == 1) && (nowfishname == "鲢鱼") && (UnityEngine.Random.Range(1, 10) > 7)) { Debug.Log("鲢鱼秒杀成功  纳米shopGoods8IsSelect:" + yushibuffvar.shopGoods8.IsSelect + "黑鱼:" + nowfishname); miaosha += 100; return; }
			// For items 16 and 20, a passing roll returns even when the fish name does not match,
			// so the later item checks are skipped for that cast.
			if ((yushibuffvar.shopGoods16.IsSelect == 1) && (UnityEngine.Random.Range(1, 10) > 7)) { if ((nowfishname == "大马哈鱼") || (nowfishname == "螺蛳青")) { Debug.Log("大马哈鱼螺蛳青秒杀成功  纳米shopGoods16IsSelect:" + yushibuffvar.shopGoods16.IsSelect + "大马哈鱼:" + nowfishname); miaosha += 100; } return; }
			if ((yushibuffvar.shopGoods18.IsSelect == 1) && (nowfishname == "鲤鱼") && (UnityEngine.Random.Range(1, 10) > 7)) { Debug.Log("鲤鱼秒杀成功  伽玛鲤IsSelect:" + yushibuffvar.shopGoods18.IsSelect + "鲤鱼:" + nowfishname); miaosha += 100; return; }
			if ((yushibuffvar.shopGoods20.IsSelect == 1) && (UnityEngine.Random.Range(1, 10) > 7))
			{ if ((nowfishname == "河豚") || (nowfishname == "假睛东方鲀") || (nowfishname == "九斑刺魨") || (nowfishname == "丝背细鳞魨") || (nowfishname == "花鲈") || (nowfishname == "青星九棘鲈") || (nowfishname == "大洋鲈")) { Debug.Log("豚秒杀成功  伽玛鲤IsSelect:" + yushibuffvar.shopGoods20.IsSelect + "豚:" + nowfishname); miaosha += 100; } return; }
			// Reached only when no rule returned, so the value stays 0 for a normal fight.
			miaosha = 0;
			Debug.Log("条件全不满足，秒杀归0");
		}//4
		else { Debug.Log("当前加成：金币药水=" + yushibuffvar.shopbuff.coke_gold + "力量药水=" + yushibuffvar.shopbuff.coke_lvspeed + "暴击药水=" + yushibuffvar.shopbuff.coke_baoji + "大鱼药水=" + yushibuffvar.shopbuff.coke_dayuodds + "稀有药水=" + yushibuffvar.shopbuff.coke_xiyou + "竿buff=" + yushibuffvar.shopbuff.GanBuff + "鱼饵=" + yushibuffvar.shopbuff.YuerBuff + "var_LvSpeed_float=" + var_LvSpeed_float + "(int)yushibuffvar.shopbuff.GanBuff=" + (int)yushibuffvar.shopbuff.GanBuff + "(int)yushibuffvar.shopbuff.coke_baoji=" + (int)yushibuffvar.shopbuff.coke_baoji); }
	}//BUFF
	/***************************
	 * 关卡定义子
	 * 七彩任务与普通任务
	 * 发钱--->关卡解锁-->显示关卡
	 * **********************/
	public void adddiamendPay(int num)
	{
		// Adds purchased diamonds, shows the confirmation inside "PanelPay", then saves and
		// refreshes.
		var_diamond_int += num;
		// "PanelPay" must be active for GameObject.Find to return it.
		GameObject var_PanelPay = GameObject.Find("PanelPay");
		GameObject var_dhk_ok = var_PanelPay.transform.Find("dhk_ok_pay").gameObject;
		var_dhk_ok.SetActive(true);
		if (GameObject.Find("OkDhkTextshop")) { GameObject.Find("OkDhkTextshop").GetComponent<Text>().text = "钻石+" + num; }
		SaveAll();
		RefreshData();
	}
	/// <summary>
	/// Adds gold without a message, then saves and refreshes the HUD.
	/// </summary>
	public void addgoldPay(int num)
	{
		var_gold_int = var_gold_int + num;
		SaveAll();
		RefreshData();
	}
	/// <summary>
	/// Adds stamina without a message, then saves and refreshes the HUD.
	/// </summary>
	public void addtiliPay(int num)
	{
		var_tili_int += num;
		SaveAll();
		RefreshData();
	}

	//以下为【计算】
	public void addfishnum()
	{
		// The weight is added first, which also records the level before the catch for the
		// level-up check.
		addfishweight();//对整桶经验的计算仅计算一次
		var_fishnum_int = var_fishnum_int + 1;
		// Species with a non-zero count key get their own catch counter in PlayerPrefs.
		if (fishInitIsNum != 0)
		{
			print("fishInitIsNum==0");
			Debug.Log("fishInitIsNum!=0");
			//鱼数量的计算
			int fishcount;
			// A missing key reads as 0, so the first catch stores 1.
			fishcount = PlayerPrefs.GetInt("fish[" + fishInitIsNum.ToString() + "].Count");
			fishcount++;
			PlayerPrefs.SetInt("fish[" + fishInitIsNum.ToString() + "].Count", fishcount);
			PlayerPrefs.Save();
		}

		Debug.Log("addfishnum尾:" + var_fishnum_int);
	}
	/// <summary>
	/// Adds the current catch's final weight to the total; the level is not recomputed here.
	/// </summary>
	public void addfishweight()
	{
		Debug.Log("old人物等级" + var_level_num);
		// For example, level 5 with a catch that moves the weight past the level 6 threshold
		// leaves old = 5, so guanQiaJieShuosuo later sees a gain of 1.
		var_level_num_old = var_level_num;
		var_fishweight_int = var_fishweight_int + var_WinFishWeight_int;
		Debug.Log("鱼获经验增加var_WinFishWeight_int@" + var_WinFishWeight_int);

	}

	/***********************
	 * 加体力子程序
	 * 消耗体力子
	 * *********************/
	/// <summary>
	/// 消耗体力值处理程序(每次抛竿消耗1体力)
	/// </summary>
	public void subtili()//减少体力，消耗鱼饵
	{
		// Stages below 100 cost 1 stamina per cast; at 0 the rod's state machine gets "tili over"
		// and the shortage message opens.
		if (GamesManager.Instance.NowLevel < 100)
		{
			if (var_tili_int <= 0)
			{
				ganfsm = GameObject.Find("gan").GetComponent<PlayMakerFSM>();
				ganfsm.Fsm.Event("tili over");
				open_ok_dhk_pay(1);
				return;
			}
			// Stamina drops before consumables are checked; if subGoods fails, the method returns
			// before SaveAll, so the lower value is only in memory until the next save.
			var_tili_int -= 1;
			// subGoods returns false when consumables could not be used up, which sends "goods
			// over" to the rod.
			if (yushibuffvar.subGoods() == false)//当判断完前一个都没有返回值为false，则截断
			{
				Debug.Log("减体力前，判断是否减掉goods，正常减掉后继续，否则截断！20170516后不再截断");
				ganfsm = GameObject.Find("gan").GetComponent<PlayMakerFSM>();
				ganfsm.Fsm.Event("goods over");
				return;
			}
		}
		// Stages 120 to 130 cost 2 stamina and need at least 2; stages 100 to 119 and above 130
		// cost nothing.
		if (GamesManager.Instance.NowLevel >= 120 && GamesManager.Instance.NowLevel <= 130)
		{
			if (var_tili_int <= 1)
			{
				ganfsm = GameObject.Find("gan").GetComponent<PlayMakerFSM>();
				ganfsm.Fsm.Event("tili over");
				open_ok_dhk_pay(1);
				return;
			}
			var_tili_int -= 2;
			if (yushibuffvar.subGoods() == false)//当判断完前一个都没有返回值为false，则截断
			{
				Debug.Log("减体力前，判断是否减掉goods，正常减掉后继续，否则截断！");
				ganfsm = GameObject.Find("gan").GetComponent<PlayMakerFSM>();
				ganfsm.Fsm.Event("goods over");
				return;
			}
		}
		// Reached on every path that did not return, including the stages that cost nothing.
		SaveAll();
		RefreshData();
	}
	/// <summary>
	/// Spends diamonds or gold for stamina, but only while bmob_con reports network and login as
	/// good.
	/// </summary>
	public void buyTili(int num)
	{
		// The "bmob_con" object must exist; a failed check returns without any message.
		if (((GameObject.Find("bmob_con").GetComponent<bmob_con>()).isNetAndLoginGood()) == false) { return; }
		Debug.Log("num@" + num);
		// Option 1: 6 diamonds for 20 stamina. Option 2: 12 for 88. Option 4: 60 for 251. Option 4
		// does not call UpdateGame.
		if (num == 1)
		{
			if (var_diamond_int >= 6)
			{
				var_tili_int += 20;
				var_diamond_int -= 6;
				SaveAll();
				RefreshData();
				open_xxk_piao("体力+", 20);
				//体力数据库
				bmob_convar.UpdateGame();
			}
			else
			{
				open_xxk_piao2("钻石不足");
			}
		}
		if (num == 2)
		{
			if (var_diamond_int >= 12)
			{
				var_tili_int += 88;
				var_diamond_int -= 12;
				SaveAll();
				RefreshData();
				open_xxk_piao("体力+", 88);
				//体力数据库
				bmob_convar.UpdateGame();
			}
			else
			{
				open_xxk_piao2("钻石不足");
			}
		}
		// Option 3 costs 20000 gold times goldBuyTiliNum for 20 stamina.
		if (num == 3)
		{
			//用变量goldBuyTiliNum，每次购买加1，每日签到时重置
			Debug.Log("goldBuyTiliNum@" + goldBuyTiliNum);
			// Refused while stamina is over 300.
			if (var_tili_int > 300) { open_xxk_piao2("不能购买，体力过多"); return; }
			// For example, with counter 2 the price is 40000; afterwards the counter is 3 and the
			// label shows the next price, 60000.
			if (var_gold_int >= 20000 * goldBuyTiliNum)
			{
				var_tili_int += 20;
				var_gold_int -= 20000 * goldBuyTiliNum;
				goldBuyTiliNum++;
				if (GameObject.Find("Textgoldbuytili")) { GameObject.Find("Textgoldbuytili").GetComponent<Text>().text = ((20000 * goldBuyTiliNum)).ToString(); }
				SaveAll();
				RefreshData();
				//体力数据库
				bmob_convar.UpdateGame();
				// Uses counter - 1 because the counter was already raised, so the message shows
				// the price just paid.
				open_xxk_piao2("成功！花费" + (20000 * (goldBuyTiliNum - 1)) + "金币");
			}
			else
			{
				open_xxk_piao2("金币不足");
			}
		}

		if (num == 4)
		{
			if (var_diamond_int >= 60)
			{
				var_tili_int += 251;
				var_diamond_int -= 60;
				SaveAll();
				RefreshData();
				open_xxk_piao("体力+", 251);
			}
			else
			{
				open_xxk_piao2("钻石不足");
			}
		}
	}
	//购买区域
	public void buyGold(int num)
	{
		// Exchanges diamonds for gold: 19 give 41000, 30 give 108000 and 60 give 231000, under the
		// same network check as buyTili.
		if (((GameObject.Find("bmob_con").GetComponent<bmob_con>()).isNetAndLoginGood()) == false) { return; }
		if (num == 1)
		{
			if (var_diamond_int >= 19)
			{
				var_gold_int += 41000;
				var_diamond_int -= 19;
				SaveAll();
				RefreshData();
				open_xxk_piao("金币+", 41000);
				//体力数据库
				bmob_convar.UpdateGame();
			}
			else
			{
				open_xxk_piao2("钻石不足");
			}
		}
		if (num == 2)
		{
			if (var_diamond_int >= 30)
			{
				var_gold_int += 108000;
				var_diamond_int -= 30;
				SaveAll();
				RefreshData();
				open_xxk_piao("金币+", 108000);
				//体力数据库
				bmob_convar.UpdateGame();
			}
			else
			{
				open_xxk_piao2("钻石不足");
			}
		}
		if (num == 3)
		{
			if (var_diamond_int >= 60)
			{
				var_gold_int += 231000;
				var_diamond_int -= 60;
				SaveAll();
				RefreshData();
				open_xxk_piao("金币+", 231000);
				//体力数据库
				bmob_convar.UpdateGame();
			}
			else
			{
				open_xxk_piao2("钻石不足");
			}
		}
	}


	/// <summary>
	/// Neither checks the balance nor saves, so the caller must check funds and call SaveAll.
	/// </summary>
	public void subGold(int num)
	{
		var_gold_int -= num;
		open_xxk_piao("金币-", num);
	}
	/// <summary>
	/// Like subGold: no balance check and no save.
	/// </summary>
	public void subDiamond(int num)
	{
		var_diamond_int -= num;
		open_xxk_piao("钻石-", num);
	}
	/// <summary>
	/// Adds gold, saves, refreshes and shows a floating "+" message.
	/// </summary>
	public void addGold(int num)
	{
		var_gold_int += num;
		SaveAll();
		RefreshData();
		open_xxk_piao("金币+", num);
	}
	/// <summary>
	/// Pays the sign-in reward computed by CheckSevenDaySignIn, then moves the streak on and stores
	/// today as claimed.
	/// </summary>
	public void AddGold_7day()//本地显示更新用的
	{
		//反作弊
		DateTime fzbnow = System.DateTime.Now;
		// The claim time is saved before the already-claimed check, so a rejected attempt also
		// updates the time CheckSevenDaySignIn compares against.
		PlayerPrefs.SetString("fzb_savedatetime", fzbnow.ToString("yyyy-MM-dd HH:mm:ss"));
		PlayerPrefs.Save();
		//反作弊
		if (var_nowdateday_int - var_savedateday_int <= 0)
		{
			// Depends on CheckSevenDaySignIn having set both day values; a difference of 0 or less
			// means today was already paid.
			open_xxk_piao2("今天已领，请明天再来领取");
			return;
		}

		// A new day's claim makes gold-bought stamina cost 20000 again.
		goldBuyTiliNum = 1;
		Button but = GameObject.Find("7dayButton").GetComponent<Button>();
		// A reward value of 10, from streak 7, is paid as diamonds; every other value is gold.
		if (var_addgoldint == 10)
		{
			Debug.Log("7DAY增加10钻：" + var_addgoldint);
			var_diamond_int += var_addgoldint;
			but.interactable = false;
			//友盟接口添加钻石
			Umeng.GA.Bonus(0, Umeng.GA.BonusSource.Source3);
		}
		else
		{
			Debug.Log("7DAY增加钱数：" + var_addgoldint);
			var_gold_int += var_addgoldint;
			but.interactable = false;
			//友盟接口添加金币
			Umeng.GA.Bonus(var_addgoldint, Umeng.GA.BonusSource.Source5);
		}
		Text txt = GameObject.Find("Text7dayButton").GetComponent<Text>();
		txt.text = "今日已领取";
		SaveAll();
		RefreshData();
		//体力数据库
		bmob_convar.UpdateGame();
		open_xxk_piao(var_addgoldint == 10 ? "钻石+" : "金币+", var_addgoldint);
		//作用是计算下一次可以获取的金币
		var_alladdday_int++;
		// Example: streak 3 pays 7000 gold, and the next claim uses streak 4; after 7 the streak
		// goes back to 1.
		if (var_alladdday_int > 7) { var_alladdday_int = 1; }
		PlayerPrefs.SetInt("var_alladdday_int", var_alladdday_int);
		// The day of year saved here is what CheckSevenDaySignIn compares with tomorrow.
		var_savedateday_int = System.DateTime.Today.DayOfYear;
		PlayerPrefs.SetInt("var_savedateday_int", var_savedateday_int);
		PlayerPrefs.Save();

		if (GameObject.Find("7day")) { GameObject.Find("7day").SetActive(false); }
	}
	/// <summary>
	/// Adds diamonds, saves, refreshes and shows a floating "+" message.
	/// </summary>
	public void addDiamond(int num)
	{
		var_diamond_int = var_diamond_int + num;
		SaveAll();
		RefreshData();
		open_xxk_piao("钻石+", num);
	}
	/// <summary>
	/// 关卡解锁奖励：钻石+6，体力+10
	/// </summary>
	public void AddDiamondAndTil_winbox()
	{
		// Unlock reward, called from PlayerLevelAndGuanqiaF5: 6 diamonds and 10 stamina, saved and
		// refreshed.
		var_diamond_int = var_diamond_int + 6;
		var_tili_int = var_tili_int + 10;
		SaveAll();
		RefreshData();
		//友盟接口今日关卡宝箱
		Umeng.GA.Bonus(0, Umeng.GA.BonusSource.Source2);
	}
	/// <summary>
	/// Each call creates a new dialog under DHK_Pos_prefab, so several messages can stack.
	/// </summary>
	public void open_ok_dhk(string content)
	{
		GameObject clone = Instantiate(dhk_ok_prefab);
		clone.transform.SetParent(DHK_Pos_prefab.transform, false);
		Text txt = clone.transform.Find("OkDhkText").GetComponent<Text>();
		txt.text = content;
	}
	/// <summary>
	/// Creates a titled info dialog under the active "DHK_Pos" object and names it "Dhk_ShuoMing".
	/// </summary>
	public void open_Dhk_ShuoMing(string title, string content)
	{
		GameObject DHK_Pos_Object = GameObject.Find("DHK_Pos");
		GameObject clone = Instantiate(Dhk_ShuoMing_prefab);
		clone.transform.SetParent(DHK_Pos_Object.transform, false);
		clone.name = "Dhk_ShuoMing";
		Text txtTitle = clone.transform.Find("TextTitle").GetComponent<Text>();
		Text txtContnet = clone.transform.Find("TextContnet").GetComponent<Text>();
		txtTitle.text = title;
		txtContnet.text = content;
	}
	/// <summary>
	/// Shows the existing network dialog under Canvas; transform.Find reaches it while it is
	/// inactive.
	/// </summary>
	public void open_ok_dhk_net()
	{
		GameObject var_Canvas_go = GameObject.Find("Canvas");
		GameObject var_dhk_ok = var_Canvas_go.transform.Find("dhk_ok_net").gameObject;
		var_dhk_ok.SetActive(true);
	}
	/// <summary>
	/// Shows a shortage message (1 stamina, 2 gold, 3 diamonds) and stores the item code in the
	/// PlayMaker global "dhk_ok_shop_this_goods".
	/// </summary>
	public void open_ok_dhk_pay(int goods)
	{
		string goodsName = null;
		if (goods == 1) { goodsName = "体力"; }
		if (goods == 2) { goodsName = "金币"; }
		if (goods == 3) { goodsName = "钻石"; }
		// Other codes leave goodsName null, and concatenating null gives an empty string, so only
		// the generic suffix is shown.
		if (goods == 1) { open_xxk_piao2("体力不足，一小时之后再来吧"); }
		else { open_xxk_piao2(goodsName + "数量不足"); }
		dhk_ok_shop_this_goods = HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("dhk_ok_shop_this_goods");
		dhk_ok_shop_this_goods.Value = goods;
	}
	/// <summary>
	/// Creates a floating label and amount under "gold_pos".
	/// </summary>
	public void open_xxk_piao(string a, int b)
	{
		GameObject instantiatedPrefab = (GameObject)Instantiate(piao_box_fab, new Vector3(0, 0, 0), transform.rotation);
		instantiatedPrefab.transform.parent = GameObject.Find("gold_pos").transform;//使金币特效作为某个物体的子化体

		// Moves the active scene objects named "Text_piao_box 1" and "Text_piao_box 2" into the
		// new clone, rather than using texts inside the prefab.
		Text Text_piao_box1 = GameObject.Find("Text_piao_box 1").GetComponent<Text>();
		Text Text_piao_box2 = GameObject.Find("Text_piao_box 2").GetComponent<Text>();
		Text_piao_box1.transform.parent = instantiatedPrefab.transform;//使金币特效作为某个物体的子化体
		Text_piao_box2.transform.parent = instantiatedPrefab.transform;//使金币特效作为某个物体的子化体
		Text_piao_box1.text = a;
		Text_piao_box2.text = b.ToString();
	}
	/// <summary>
	/// Same as open_xxk_piao but sets only the amount text.
	/// </summary>
	public void open_xxk_piao3(int b)
	{
		GameObject instantiatedPrefab = (GameObject)Instantiate(piao_box_fab, new Vector3(0, 0, 0), transform.rotation);
		instantiatedPrefab.transform.parent = GameObject.Find("gold_pos").transform;//使金币特效作为某个物体的子化体
		Text Text_piao_box2 = GameObject.Find("Text_piao_box 2").GetComponent<Text>();
		Text_piao_box2.transform.parent = instantiatedPrefab.transform;//使金币特效作为某个物体的子化体
		Text_piao_box2.text = b.ToString();
	}
	/// <summary>
	/// Creates a one-line floating message under "gold_pos", with its scale reset to 1 after
	/// reparenting.
	/// </summary>
	public void open_xxk_piao2(string a)
	{
		// A null message shows nothing.
		if (a == null) { return; }
		GameObject clone = Instantiate(piao_box_fab2);
		clone.transform.parent = GameObject.Find("gold_pos").transform;
		clone.transform.localScale = new Vector3(1, 1, 1);
		Text txt = clone.transform.Find("Text_piao_box2").GetComponent<Text>();
		txt.text = a;
	}

	/// <summary>
	/// Returns DateTime.Compare's result; tilihuifuNet handles -1, 0 and 1.
	/// </summary>
	private int DateCompare(DateTime DateTime1, DateTime DateTime2)
	{
		return DateTime.Compare(DateTime1, DateTime2);

	}
	/// <summary>
	/// 体力恢复执行体
	/// </summary>
	public void tilihuifuNet()
	{
		// Restores stamina from elapsed real time, at most once per session; a whole day fills it,
		// otherwise 10 per elapsed hour up to the cap.
		Debug.Log("进入tilihuifuNet");
		// The flag is set before any other check, so even an early return counts as this session's
		// attempt.
		if (Global.instance.IstTiLiHuifuED)
		{
			print("体力本次已恢复过，Global.instance.IstTiLiHuifuED:" + Global.instance.IstTiLiHuifuED);
			return;
		}
		else
		{
			// Scene build index 1 gets no recovery.
			Global.instance.IstTiLiHuifuED = true;
		}
		//第一关不需要奖体力
		if (SceneManager.GetActiveScene().buildIndex == 1) { return; }
		//可以计算VIP数值，
		BmobPayConsolevar.VipInit();//var_tilimax_int的计算函数

		// Both stored times use the "yyyy-MM-dd HH:mm:ss" format and are read back with
		// Convert.ToDateTime.
		DateTime now = System.DateTime.Now;
		DateTime oldDate;

		//反作弊
		DateTime oldDateFzb = System.DateTime.Now;
		// If the clock is now earlier than the last saved grant time, a warning shows, the grant
		// time resets to now and nothing is restored.
		if (PlayerPrefs.HasKey("GetTiliDateFZB"))
		{
			Debug.Log("反作弊时间存在，读取");
			oldDateFzb = Convert.ToDateTime(PlayerPrefs.GetString("GetTiliDateFZB"));

			int compareValue = DateCompare(now, oldDateFzb);
			switch (compareValue)
			{
				case -1:
					Debug.Log("当前时间，小于反作弊时间");
					open_ok_dhk("请不要使用辅助等修改手段，已记录行为,下次将封停处理。误报请加群20000000");
					fzbLog++;
					oldDateFzb = System.DateTime.Now; PlayerPrefs.SetString("GetTiliDateFZB", oldDateFzb.ToString("yyyy-MM-dd HH:mm:ss")); PlayerPrefs.Save();
					return;
				case 1:
					Debug.Log("当前时间，大于反作弊时间");
					break;
				case 0:
					Debug.Log("当前时间==反作弊时间");
					break;
				default:
					break;
			}
			//先判定反作弊时间再判定体力恢复时间
		}
		// Full or over-full stamina skips recovery and leaves the saved times as they were.
		if (var_tilimax_int <= var_tili_int)
		{
			Debug.Log("体力值满，或超出上限，返回");
			return;
		}
		//取本地时钟所保存的时间值，直接赋值
		if (PlayerPrefs.GetString("loaddatetime") != string.Empty)//之后所有计算
		{
			// loaddatetime is the start of the recovery interval; a missing key causes the first
			// call to store now and grant nothing.
			oldDate = Convert.ToDateTime(PlayerPrefs.GetString("loaddatetime"));
			Debug.Log("体力恢复，对比天数" + DateDiff_day(now, oldDate));
			// A span of one day or more in either direction fills stamina to the cap and restarts
			// the interval at now.
			if (DateDiff_day(now, oldDate) != "0")
			{
				if (var_tili_int < var_tilimax_int)
				{
					//体力直接加满
					var_tili_int = var_tilimax_int;
					//弹出对话框
					open_ok_dhk("恭喜，体力已满！");

					oldDateFzb = System.DateTime.Now;
					oldDate = now;
					PlayerPrefs.SetString("loaddatetime", now.ToString("yyyy-MM-dd HH:mm:ss"));
					SaveAll();
					//体力数据库
					bmob_convar.UpdateGame();
					Debug.Log("天不同，成功恢复体力后，会再上传一次数据update");
					RefreshData();
					return;
				}
				return;
			}
			if (DateDiff_hours(now, oldDate) != "0")
			{
				//判定小时后，给予体力值
				int huifuTili = int.Parse(DateDiff_hours(now, oldDate));
				// The hour count comes from an absolute span, so it is between 0 and 23.
				if (huifuTili<0)
				{
					huifuTili -= huifuTili;
				}
				// For example, 5 h 40 min gives 5 × 10 = 50 stamina, reduced to the room left
				// below the cap.
				huifuTili = huifuTili * var_tiliadd_int;
				if (var_tili_int < var_tilimax_int)
				{
					// When the grant fits it is added whole; otherwise only the gap to the cap is
					// added.
					if ((var_tilimax_int - var_tili_int) >= huifuTili)
					{
						var_tili_int += huifuTili;
						todayHuifuTili += huifuTili;//恢复体力
						if (huifuTili > 0) { open_ok_dhk("赠送体力+" + huifuTili); oldDateFzb = System.DateTime.Now;}
					}//体力小于上线
					else
					{
						int addTili = var_tilimax_int - var_tili_int;
						var_tili_int += addTili;//满
						todayHuifuTili += addTili;
						if (addTili > 0) { open_ok_dhk("赠送体力+" + addTili); oldDateFzb = System.DateTime.Now;}
					}
				}
				// The interval restarts at now, so leftover minutes are dropped: 5 h 40 min starts
				// the next count from zero. Under one hour nothing is written and the minutes keep
				// adding up.
				oldDate = now;
				PlayerPrefs.SetString("loaddatetime", oldDate.ToString("yyyy-MM-dd HH:mm:ss"));
				PlayerPrefs.SetString("GetTiliDateFZB", oldDateFzb.ToString("yyyy-MM-dd HH:mm:ss"));
				Debug.Log(" SaveAll()之前的体力为@" + var_tili_int);
				SaveAll();//体力服务器

				//体力数据库
				bmob_convar.UpdateGame();
				Debug.Log("小时不同，成功恢复体力后，会再上传一次数据update");
				RefreshData();
				return;
			}
		}
		else
		{
			Debug.Log("存储的有没有？否" + PlayerPrefs.GetString("loaddatetime"));
			// First call: records now as the interval start without granting stamina.
			oldDate = now;
			PlayerPrefs.SetString("loaddatetime", oldDate.ToString("yyyy-MM-dd HH:mm:ss"));
		}
		PlayerPrefs.Save();
	}
	/// <summary>
	/// Whole days of the absolute span as a string; tilihuifuNet tests it against "0".
	/// </summary>
	private string DateDiff_day(DateTime DateTime1, DateTime DateTime2)
	{
		TimeSpan ts = DateTime1.Subtract(DateTime2).Duration();
		return ts.Days.ToString();
	}
	/// <summary>
	/// The hours part of the absolute span, 0 to 23, not the total: 1 day 3 hours gives "3".
	/// </summary>
	private string DateDiff_hours(DateTime DateTime1, DateTime DateTime2)
	{
		TimeSpan ts = DateTime1.Subtract(DateTime2).Duration();
		return ts.Hours.ToString();
	}

	/// <summary>
	/// Opens the pay box only once the payment switch is on; all three options open the same
	/// "pay_box".
	/// </summary>
	public void PayButtonClick(int num)
	{
		// A missing key reads as 0, so the first condition alone already rejects it.
		if ((PlayerPrefs.GetInt("LoginPaySwitch") != 1) || (!PlayerPrefs.HasKey("LoginPaySwitch")))
		{
			open_ok_dhk("未解锁");
			return;
		}
		GameObject var_Canvas_go = GameObject.Find("Canvas");
		if (num == 1)
		{
			//充值
			GameObject gameobj = var_Canvas_go.transform.Find("pay_box").gameObject;
			SetActiveRecursively(gameobj, true);
		}
		if (num == 2)
		{
			//首充
			GameObject gameobj = var_Canvas_go.transform.Find("pay_box").gameObject;
			SetActiveRecursively(gameobj, true);
		}
		if (num == 3)
		{
			//vip
			GameObject gameobj = var_Canvas_go.transform.Find("pay_box").gameObject;
			SetActiveRecursively(gameobj, true);
		}
	}
	/// <summary>
	/// Sets the object and every descendant to the same state, depth first, so children switched
	/// off on their own also get the new state.
	/// </summary>
	public void SetActiveRecursively(GameObject go, bool state)
	{
		go.SetActive(state);

		foreach (Transform child in go.transform)
		{
			SetActiveRecursively(child.gameObject, state);
		}
	}
	/// <summary>
	/// Delegates to the active "OverMaxDhk" object's shop display.
	/// </summary>
	public void ShowShop()
	{
		GameObject.Find("OverMaxDhk").GetComponent<OverMaxDhk>().ShowShop();
	}



}
