/*
 * Plays through the fishing round of the booted game: cast, float wait, bite, fish set-up, reel,
 * lamp, landing, escape and the beginner buttons. Tests plant PlayerPrefs or GamesManager values,
 * then send the messages the animations and PlayMaker graphs would send to bj1, piao, gan and the
 * fish objects. Results are read from FishingGame fields, GamesManager.Instance, FSM events and
 * variables, and on-screen texts. Cast is the stamina-spending step (subtili) and Catch the
 * FishInit step, so a test can run a round without the animations themselves.
 */
using System.Linq;
using HutongGames.PlayMaker;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Fishing: cast, float, bite, fish, reel, lamp, landing, escape, beginner buttons.</summary>
public class FishingTests : GameTest
{
	static FishingGame Game => Get<FishingGame>("bj1");
	/// <summary>
	/// The PlayMaker Fsm behind the named object's PlayMakerFSM, used to read its bools, event
	/// history and last event.
	/// </summary>
	static Fsm Fsm(string name) => Get<PlayMakerFSM>(name).Fsm;
	/// <summary>
	/// True while the rod is locked, as open dialogs and GanFalse set it.
	/// </summary>
	static bool RodLocked => Fsm("gan").GetFsmBool("click_gan_is").Value;
	static Deng Lamp => Engine.FindAny("Deng").GetComponent<Deng>();
	/// <summary>
	/// A child of the OverMaxDhk dialog found under llt_max_dhk, reachable through FindAny even
	/// while the dialog is hidden.
	/// </summary>
	static GameObject Dialog(string child) => Engine.FindAny("OverMaxDhk").transform.Find("llt_max_dhk/" + child).gameObject;
	static string DialogText(string child) => Dialog(child).GetComponent<Text>().text;
	/// <summary>
	/// How many times the named FSM received the event, so a wait can be shown to have fired
	/// exactly once per cast.
	/// </summary>
	static int Count(string fsm, string e) => Fsm(fsm).Events.Count(x => x == e);
	static void Cast() => Send("bj1", "subtili");
	static void Catch(string fish) => Send("bj1", "FishInit", Engine.FindAny(fish));
	/// <summary>
	/// Advances one frame after the click, so changes made on the next update are visible to the
	/// asserts.
	/// </summary>
	static void Click(GameObject button) { button.GetComponent<Button>().onClick.Invoke(); Engine.Frame(); }

	static void Prefs(params (string key, object value)[] prefs)
	{
		// Floats go to SetFloat, and every other value is unboxed as int, so only int and float
		// values fit here.
		foreach (var (key, value) in prefs)
			if (value is float f) PlayerPrefs.SetFloat(key, f); else PlayerPrefs.SetInt(key, (int)value);
	}

	/// <summary>
	/// Deselects bait 1, selects bait 3 with 5 uses, and sets its big, huge and waiting values.
	/// </summary>
	static void SelectBait3(float big = 0, float huge = 0, int waiting = 0) => Prefs(("shopGoods1_IsSelect", 0), ("shopGoods3_IsSelect", 1),
		("shopGoods3_Count", 5), ("YuerDaoJu_big", big), ("YuerDaoJu_huge", huge), ("YuerDaoJu_waiting", waiting));

	[Theory]
	[InlineData(5, 50, 49, null), InlineData(120, 50, 48, null), InlineData(5, 0, 0, "tili over"), InlineData(120, 1, 1, "tili over")]
	public void StaminaPerCastFollowsTheLevel(int level, int stamina, int left, string rodEvent)
	{
		// A cast costs 1 stamina at level 5 and 2 at level 120; too little stamina leaves the
		// value, sends tili over to the rod FSM and shows the stamina toast.
		GamesManager.Instance.NowLevel = level;
		Boot();
		Game.var_tili_int = stamina;
		Cast();
		Assert.Equal(left, Game.var_tili_int);
		Assert.Equal(rodEvent, Fsm("gan").LastEvent);
		if (rodEvent != null) Assert.Equal("体力不足，一小时之后再来吧", Toast());
	}

	[Fact]
	public void FloatWaitsTheBaitsSecondsEachCastThenHandsTheOddsToTheFishFsm()
	{
		Boot();
		// With a waiting value of 2, each cast's random fish event is still absent at 1.5 s and
		// has fired by 2.5 s.
		SelectBait3(waiting: 2);
		for (int cast = 0; cast < 2; cast++)
		{
			Cast();
			Send("piao", "test1");
			Engine.RunFor(1.5f);
			Assert.Equal(cast, Count("yu obj", "random fish"));
			Engine.RunFor(1f);
			Assert.Equal(cast + 1, Count("yu obj", "random fish"));
		}
		Assert.Equal(0.15f - 0.03f, Game.oddsfish2_0_15, 4);   // level 1's odds less bait 3's bonus
		Assert.Equal(Game.oddsfish2_0_15, Get<PlayMakerFSM>("yu obj").FsmVariables.FindFsmFloat("pmoddsfish2_0_15").Value);
	}

	[Fact]
	public void EachCastsRollFallsInOneOfTheSixOddsBands()
	{
		Boot();
		var seen = new System.Collections.Generic.HashSet<int>();
		// 3000 rolls of random_count(0) must land in all six odds bands and no others.
		for (int i = 0; i < 3000; i++) { Game.random_count(0); seen.Add(Game.var_odds_num); }
		Assert.Equal(new[] { 1, 3, 10, 20, 30, 40 }, seen.OrderBy(n => n));
	}

	[Fact]
	public void OnAPondBait2AndThePowerSodaLengthenTheWait()
	{
		GamesManager.Instance.NowLevel = 120;
		Boot();
		// At level 120 with bait 2 and goods 15 selected, the first random fish comes only between
		// 9.5 and 10.5 s.
		Prefs(("shopGoods1_IsSelect", 0), ("shopGoods2_IsSelect", 1), ("shopGoods2_Count", 5), ("shopGoods15_IsSelect", 1), ("shopGoods15_Count", 5));
		Cast();
		Send("piao", "test1");
		Engine.RunFor(9.5f);
		Assert.Equal(0, Count("yu obj", "random fish"));
		Engine.RunFor(1f);
		Assert.Equal(1, Count("yu obj", "random fish"));
	}

	[Fact]
	public void BiteWindowAndHookTimingAreRecorded()
	{
		Boot();
		var piao = Get<PiaoAnimaEvent>("piao");
		Send("piao", "yu_true");
		Assert.True(piao.shangyu);
		Assert.Equal("按住竿", TextOf("TextDeng"));
		Send("piao", "yu_false");
		Assert.False(piao.shangyu);
		Assert.Equal("鱼吐饵了，动作慢了", TextOf("TextDeng"));
		// Striking too early opens the dialog's too-early text and still sets isFishInit;
		// zt_is_zhao_false gives the too-late text.
		Send("piao", "zt_is_zhao_true");
		Assert.Equal("提竿过早", DialogText("OverMaxDhkText1"));
		Assert.True(GamesManager.Instance.isFishInit);
		Send("piao", "zt_is_zhao_false");
		Assert.Equal("提竿晚了", DialogText("OverMaxDhkText1"));
		Send("piao", "buoyu_win_true");
		Assert.True(Get<PiaoAnimaEvent2>("piao").buoyu_win);
	}

	[Fact]
	public void FishInitShowsTheFishOfItsRow()
	{
		Boot();
		Catch("fish_1_2");
		int w = Game.var_WinFishWeight_int;
		// The fish from fish_1_2 weighs 100 to 299 g and sells for 20 to 59 gold.
		Assert.InRange(w, 100, 299);
		Assert.Equal("鲫鱼", TextOf("TextFishName"));
		Assert.InRange(int.Parse(TextOf("TextSellGlod")), 20, 59);
		Assert.Equal("重:" + w + "g", TextOf("TextSellWight"));
		// The length is the weight times 0.3, truncated: 250 g shows 75mm.
		Assert.Equal("长:" + (int)(w * 0.3) + "mm", TextOf("TextSellLong"));
		Assert.Equal(w, GamesManager.Instance.FishWinWeigth);
		Assert.Equal(Game.fishZero[5].HongSpeed, Game.var_HongSpeed_float);
		Assert.False(GamesManager.Instance.IsRare);
		// fish_50_86 is a rare fish and sets IsRare, which stays false for fish_1_2.
		Catch("fish_50_86");
		Assert.True(GamesManager.Instance.IsRare);
	}

	[Theory]
	[InlineData("fish_1_3", -1, false, 0, false)]   // at most 800 g: never big
	[InlineData("fish_7_10", -1, true, 3, false)]
	[InlineData("fish_7_10", 30, true, 5, true)]
	public void BigAndHugeModeMultiplyWeightGoldAndExperience(string fish, float huge, bool big, int upLevel, bool isHuge)
	{
		Boot();
		// Bait 3 with a big value of 30 makes fish_7_10 big but not fish_1_3; the huge value 30
		// adds huge mode, while -1 leaves it off.
		SelectBait3(big: 30, huge: huge);
		Cast();
		Catch(fish);
		Assert.Equal(big, GamesManager.Instance.BigMode);
		Assert.Equal(isHuge, GamesManager.Instance.HugeMode);
		// In big mode the weight and gold are multiples of k = upLevel + 1 (4 when upLevel is 3, 6
		// when it is 5), and the weight before multiplying stays within the row's range.
		int k = big ? upLevel + 1 : 1, w = Game.var_WinFishWeight_int;
		// The row index is the third part of the object name: fish_7_10 reads fishObjs[10].
		FishObjectInfo row = Game.fishObjs[int.Parse(fish.Split('_')[2])];
		Assert.Equal(0, w % k);
		Assert.InRange(w / k, row.WinFishWeightMini, row.WinFishWeightMax - 1);
		Assert.Equal(0, Game.var_WinGlod_int % k);
		Assert.Equal(w, Game.var_WinExp_int);
		Assert.Equal(w, GamesManager.Instance.FishWinWeigth);
		// The speed entry moves up by upLevel from the fish's own size when big mode is on.
		Assert.Equal(Game.fishZero[row.FishSize + (big ? upLevel : 0)].HongSpeed, Game.var_HongSpeed_float);
	}

	[Theory]
	[InlineData(4, 0.11f, 0), InlineData(9, 0.35f, 100), InlineData(17, 0.43f, 100), InlineData(19, 0.49f, 100)]
	public void StrongRodsCatchSmallFishAtOnce(int rod, float ganBuff, float miaosha)
	{
		Boot();
		PlayerPrefs.SetInt("shopGoods" + rod + "_IsSelect", 1);
		Catch("fish_1_2");   // under 300 g: within every strong rod's limit
		Assert.Equal(miaosha, Game.miaosha);
		// Reel speed is level times 0.001 plus the size speed plus the rod's buff; rods 9, 17 and
		// 19 also set miaosha 100, which multiplies it.
		float speed = Game.var_level_num * 0.001f + Game.SizeLvSpeed + ganBuff;
		Assert.Equal(miaosha == 0 ? speed : speed * miaosha, Game.var_LvSpeed_float, 3);
	}

	[Fact]
	public void ReelCountsRoundsSetsTheLampAndLocksTheRod()
	{
		Boot();
		GamesManager.Instance.BigMode = true;
		// Big mode is on, so the first huiheadd already shows popxxk, and the thirtieth round is
		// the first to send Over_Max_huihe.
		Send("gan", "huiheinit");
		Send("gan", "huiheadd");
		Assert.True(Engine.FindAny("popxxk").activeSelf);
		for (int i = 2; i < 30; i++) Send("gan", "huiheadd");
		Assert.Equal(0, Count("gan", "Over_Max_huihe"));
		Send("gan", "huiheadd");
		Assert.Equal("Over_Max_huihe", Fsm("gan").LastEvent);
		// The high band shows the release-the-rod text on both the lamp and the image, middle
		// shows safe, and low hides the lamp.
		Send("gan", "high");
		Assert.Equal("松开竿！", TextOf("TextDeng"));
		Assert.Equal("松开竿！", TextOf("TextImageMM"));
		Send("gan", "middle");
		Assert.Equal("安全！", TextOf("TextDeng"));
		Send("gan", "low");
		Assert.False(Engine.FindAny("Deng").activeSelf);
		Send("gan", "GanFalse");
		Assert.True(RodLocked);
		Assert.True(Engine.FindAny("Deng").activeSelf);
		Send("gan", "GanTrue");
		Assert.False(RodLocked);
		Send("bj1", "open_ok_dhk", "ok");
		Assert.True(RodLocked);
		// Removing the dialog directly needs one frame before the rod is unlocked.
		GameObject.Find("DHK_Pos").transform.GetChild(0).GetComponent<DHK_OK>().DeleteChild();
		Engine.Frame();
		Assert.False(RodLocked);
	}

	[Fact]
	public void RodAnimationsSetTheirBoolsAndRods20And21SwapTheirTextures()
	{
		Boot();
		var anima = Get<Animator>("gan");
		foreach (var (method, flag) in new[] { ("paogan_anima", "paogan anima"), ("paogan_zb_clip", "paogan zb clip"), ("shougan_clip", "shougan clip"),
			("PlayFloatUp", "buoyu up"), ("shougan_buoyu", "shougan buoyu"), ("shangyu_xiao_zd", "shangyu xiao zd"), ("buoyu_down", "buoyu down") })
		{
			Send("gan", method);
			Assert.True(anima.GetBool(flag));
		}
		Send("gan", "shugan");
		// shugan clears the cast, reel and float-up bools that the earlier messages set.
		Assert.False(anima.GetBool("paogan anima") || anima.GetBool("shougan clip") || anima.GetBool("buoyu up"));
		var rod = Get<FishingRod>("gan");
		var renderer = Get<Renderer>("gan");
		// Texture swaps take effect on the next frame: isGan20 with isGan2021 gives shugan_honghu,
		// and isGan21 without isGan20 gives shugan_he.
		GamesManager.Instance.isGan20 = GamesManager.Instance.isGan2021 = true;
		Engine.Frame();
		Assert.Same(rod.shugan_honghu, renderer.material.mainTexture);
		GamesManager.Instance.isGan20 = false;
		GamesManager.Instance.isGan21 = true;
		Engine.Frame();
		Assert.Same(rod.shugan_he, renderer.material.mainTexture);
	}

	[Fact]
	public void LampSwitchesItsPictureAndTextsAndGoesOutWhenTheItemIsUsedUp()
	{
		GamesManager.Instance.NowLevel = 50;
		Boot();
		Prefs(("shopGoods10_IsSelect", 1), ("shopGoods10_Count", 1));
		// Mode 1 shows Deng1 with both texts; mode 2 shows Deng0 and hides ImageMM.
		Lamp.DengSwitch(1, "看漂", "一条");
		Assert.Same(Lamp.Deng1, Lamp.ImageDeng.sprite);
		Assert.Equal("看漂", TextOf("TextDeng"));
		Assert.Equal("一条", TextOf("TextImageMM"));
		Lamp.DengSwitch(2, "上鱼！", "");
		Assert.Same(Lamp.Deng0, Lamp.ImageDeng.sprite);
		Assert.False(Lamp.ImageMM.activeSelf);
		Cast();
		// The single lamp item is used up by the second cast, which shows the toast and hides the
		// lamp.
		Cast();
		Assert.Equal("自动钓鱼器用完了", Toast());
		Assert.False(Lamp.DengShow());
		Assert.False(Engine.FindAny("Deng").activeSelf);
	}

	[Theory]
	[InlineData(2, false, 0, false, true), InlineData(50, false, 1, false, true), InlineData(50, false, 1, true, false),
		InlineData(120, true, 1, false, true), InlineData(120, false, 1, false, false)]
	public void LampShowsByLevelVipAndItem(int level, bool vip5, int item, bool usedUp, bool shown)
	{
		// Rows: level 2 shows the lamp without the item; level 50 needs the item and hides it once
		// used up; level 120 shows it only for a VIP5 player.
		GamesManager.Instance.NowLevel = level;
		Boot();
		Global.instance.IsVip5 = vip5;
		PlayerPrefs.SetInt("shopGoods10_IsSelect", item);
		GamesManager.Instance.isDengcount0 = usedUp;
		Assert.Equal(shown, Lamp.DengShow());
		Assert.Equal(shown, GamesManager.Instance.isDengShow);
		Assert.Equal(shown, Engine.FindAny("Deng").activeSelf);
	}

	[Fact]
	public void LandedFishIsShownCountedAndLevelsThePlayerUp()
	{
		// The saved weight of 270 g plus the caught fish pushes the player to level 3, which opens
		// both win panels.
		PlayerPrefs.SetInt("var_fishweight_int", 270);   // level 2
		Boot();
		Cast();
		Catch("fish_2_5");   // 白条, kind 2, 50–149 g
		int w = Game.var_WinFishWeight_int;
		GameObject fish = Engine.FindAny("fish_2_5");
		fish.SetActive(true);
		Engine.Frame();
		Assert.Equal("上鱼！", TextOf("TextDeng"));
		// The reveal scale depends on the weight: under 70 g 0.5, under 100 g 0.25, otherwise 0.3.
		Assert.Equal(w < 70 ? 0.5f : w < 100 ? 0.25f : 0.3f, fish.transform.localScale.x);
		Send("fish_2_5", "FishAnimaOverEvent");
		Assert.Equal("PopupRightUI", Fsm("yu obj").LastEvent);
		Assert.Equal("topbox_popup", Fsm("top_tanchu").LastEvent);
		Send("bj1", "addfishnum");
		// addfishnum and the refresh must both run before the stage check, so the weight and count
		// are saved by then.
		Send("bj1", "RefreshData");   // the graph refreshed the panel after a catch, which saves
		Send("bj1", "guanQiaJieShuosuo");
		Assert.Equal(270 + w, Game.var_fishweight_int);
		Assert.Equal(1, Game.var_fishnum_int);
		// The catch is counted under fish kind 2, while kind 1 stays at 0.
		Assert.Equal(1, PlayerPrefs.GetInt("fish[2].Count"));
		Assert.Equal(0, PlayerPrefs.GetInt("fish[1].Count"));
		Assert.Equal(3, Game.var_level_num);
		Assert.Equal("3", TextOf("LevelText"));
		Assert.True(Engine.FindAny("leve up Panel").activeSelf);
		Assert.True(Engine.FindAny("guanqia win Panel").activeSelf);
		Assert.Equal("6", TextOf("TextDiamond"));
		Assert.Equal("109", TextOf("Texttili"));
		Assert.Equal("gan back", Fsm("gan").LastEvent);
	}

	[Theory]
	[InlineData(69, 0.5f), InlineData(70, 0.25f), InlineData(100, 0.3f), InlineData(25000, 0.8f), InlineData(80000, 1.4f)]
	public void RevealSizeFollowsTheWeightBand(int weight, float size)
	{
		Boot();
		// Weight bands set the reveal scale: 69 g gives 0.5, 70 g 0.25, 100 g 0.3, 25000 g 0.8 and
		// 80000 g 1.4.
		GamesManager.Instance.FishWinWeigth = weight;
		GameObject fish = Engine.FindAny("fish_3_6");
		fish.SetActive(true);
		Engine.Frame();
		Assert.Equal(size, fish.transform.localScale.x);
	}

	[Fact]
	public void EmptyHookDialogTakesClicksAfterTwoSeconds()
	{
		Boot();
		Send("OverMaxDhk", "ShowOverMaxDhk", 1);
		Assert.Equal("空竿", TextOf("OverMaxDhkText"));
		Assert.Equal("放弃后抛竿", TextOf("OverMaxDhkText1"));
		Assert.Equal("浮漂猛的下顿，或者上顶，此时应立即刺鱼！淡水鱼有数十种漂相哦。", TextOf("OverMaxDhkText2"));
		Assert.Equal("前2关免费使用自动钓鱼器，可以练习看漂。", TextOf("OverMaxDhkText3"));
		// The empty-hook dialog has no retry button, locks the rod, and ignores clicks on its
		// panel for the first 2 s.
		Assert.False(Dialog("Button").activeSelf);
		Assert.True(RodLocked);
		Assert.False(Dialog("OverMaxDhkPanel").GetComponent<Button>().interactable);
		Engine.RunFor(2.1f);
		// After 2.1 s a click closes the dialog, unlocks the rod and sends gan popup.
		Click(Dialog("OverMaxDhkPanel"));
		Assert.False(Dialog("OverMaxDhkPanel").transform.parent.gameObject.activeSelf);
		Assert.False(RodLocked);
		Assert.Equal("gan popup", Fsm("gan").LastEvent);
	}

	[Theory]
	[InlineData(1, "鱼溜走了！", "提竿过早"), InlineData(2, "鱼溜了", "提升技巧"), InlineData(3, "鱼溜了", "提升鱼竿吧"), InlineData(4, "鱼暴走了", "发力>30次")]
	public void EscapeDialogTellsWhy(int num, string title, string reason)
	{
		Boot();
		Catch("fish_1_2");
		Send("piao", "zt_is_zhao_true");
		// Numbers 1 to 4 give the title and reason texts for each escape kind, and all of them
		// offer the retry button.
		Send("OverMaxDhk", "ShowOverMaxDhk", num);
		Assert.Equal(title, TextOf("OverMaxDhkText"));
		Assert.Equal(reason, TextOf("OverMaxDhkText1"));
		Assert.Equal("连顿：浮漂连续小顿，第二顿时提竿", TextOf("OverMaxDhkText2"));
		Assert.True(Dialog("Button").activeSelf);
	}

	[Theory]
	[InlineData(true), InlineData(false)]
	public void PaidRetryBringsTheSameFishBackOnceGivingUpDropsIt(bool retry)
	{
		Boot();
		Cast();
		Catch("fish_1_2");
		int w = Game.var_WinFishWeight_int;
		Send("piao", "zt_is_zhao_true");
		Send("OverMaxDhk", "ShowOverMaxDhk", 4);
		if (retry)
		{
			// The retry costs one diamond: with none the toast shows and the button stays, and
			// with one it goes through and leaves 0.
			Click(Dialog("Button"));
			Assert.Equal("钻石不足", Toast());
			Assert.True(Dialog("Button").activeInHierarchy);
			Send("bj1", "addDiamond", 1);
			Click(Dialog("Button"));
			Assert.Equal("0", TextOf("TextDiamond"));
		}
		else
		{
			Engine.RunFor(2.1f);
			Click(Dialog("OverMaxDhkPanel"));
		}
		Assert.False(Dialog("Button").activeInHierarchy);
		Assert.False(RodLocked);
		Cast();
		Catch("fish_2_5");
		// A paid retry makes the next catch the escaped fish with its old weight, whatever fish is
		// sent; giving up lets fish_2_5 through at once.
		Assert.Equal(retry ? "重:" + w + "g" : "重:" + Game.var_WinFishWeight_int + "g", TextOf("TextSellWight"));
		Assert.Equal(retry ? "鲫鱼" : "白条", TextOf("TextFishName"));
		Cast();
		Catch("fish_2_5");
		// The retry holds for one catch only; the cast after it gives fish_2_5 again.
		Assert.Equal("白条", TextOf("TextFishName"));
	}

	[Fact]
	public void BeginnerButtonsLeaveTheSecondAndJiachengGetsItsEvent()
	{
		Boot();
		Send("piao", "XingshouShowButton");
		// Of beginner buttons 1 to 4 only the second is shown, and jiacheng receives only the
		// event named event.
		Assert.Equal(new[] { 2 }, Enumerable.Range(1, 4).Where(i => Engine.FindAny("xingshouButton" + i).activeSelf));
		Assert.Equal(new[] { "event" }, Fsm("jiacheng").Events);
	}
}
