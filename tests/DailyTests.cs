/*
 * Checks the economy of the booted game: the seven-day reward, stamina refill and its cheat
 * checks, buying stamina and gold, the fish market, stage selection, pay buttons and dialogs. Most
 * tests plant PlayerPrefs values, boot or restart so the game loads them, send messages to bj1
 * (FishingGame), and read the results from HUD texts, prefs and toasts. Clock tampering is faked
 * by writing saved times from TankTests.Ago into the future.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The daily reward, stamina, buying stamina and gold, the fish market, stages, pay buttons, dialogs.</summary>
public class DailyTests : GameTest
{
	static FishingGame Game => Get<FishingGame>("bj1");
	static int Today => DateTime.Today.DayOfYear;
	/// <summary>
	/// Reads a text through Engine.FindAny, so the text of a panel that has been hidden can still
	/// be checked.
	/// </summary>
	static string Hidden(string name) => Engine.FindAny(name).GetComponent<Text>().text;
	static int Pref(string key) => PlayerPrefs.GetInt(key);

	// A first run, then the saved values a later run starts from.
	void BootWith(int tili = 100, int gold = 0, int diamond = 0)
	{
		// The first Boot runs first, and only then are the three values written, so the Restart
		// loads them.
		Boot();
		PlayerPrefs.SetInt("var_tili_int", tili);
		PlayerPrefs.SetInt("var_gold_int", gold);
		PlayerPrefs.SetInt("var_diamond_int", diamond);
		Restart();
	}

	[Fact]
	public void DailyRewardIsReadyOnTheFirstOpenAndClaimedOncePerDay()
	{
		BootWith(gold: 0);
		Game.goldBuyTiliNum = 3;
		// CheckSevenDaySignIn must run first: it readies the button that AddGold_7day then claims.
		Send("bj1", "CheckSevenDaySignIn");
		Assert.Equal("领取奖励", TextOf("Text7dayButton"));
		Assert.True(Get<Button>("7dayButton").interactable);
		Send("bj1", "AddGold_7day");
		// The first claim gives 1800 gold and no diamonds, and hides the 7day panel.
		Assert.Equal("1800", TextOf("TextGold"));
		Assert.Equal("0", TextOf("TextDiamond"));
		Assert.Equal("今日已领取", Hidden("Text7dayButton"));
		Assert.False(Engine.FindAny("7day").activeSelf);
		// Claiming resets the gold-stamina purchase counter from 3 to 1, moves the day count to 2
		// and stamps today as the claim day.
		Assert.Equal(1, Game.goldBuyTiliNum);
		Assert.Equal(2, Pref("var_alladdday_int"));
		Assert.Equal(Today, Pref("var_savedateday_int"));
		Send("bj1", "CheckSevenDaySignIn");
		Assert.Equal("今日已领取", TextOf("Text7dayButton"));
		Send("bj1", "AddGold_7day");
		// A second claim on the same day only shows the come-back-tomorrow toast, and gold stays
		// at 1800.
		Assert.Equal("今天已领，请明天再来领取", Toast());
		Assert.Equal("1800", TextOf("TextGold"));
	}

	[Theory]
	[InlineData(2, 4000, 0, 3), InlineData(3, 7000, 0, 4), InlineData(4, 9000, 0, 5), InlineData(5, 12000, 0, 6),
		InlineData(6, 14000, 0, 7), InlineData(7, 0, 10, 1)]
	public void TheRewardFollowsTheDayCount(int day, int gold, int diamond, int next)
	{
		PlayerPrefs.SetInt("var_alladdday_int", day);
		// A claim day of yesterday makes the reward due today.
		PlayerPrefs.SetInt("var_savedateday_int", Today - 1);
		Boot();
		Send("bj1", "CheckSevenDaySignIn");
		Send("bj1", "AddGold_7day");
		Assert.Equal(gold.ToString(), TextOf("TextGold"));
		Assert.Equal(diamond.ToString(), TextOf("TextDiamond"));
		// Days 2 to 6 give 4000, 7000, 9000, 12000 and 14000 gold and step the count up by one;
		// day 7 gives 10 diamonds and wraps the count to 1.
		Assert.Equal(next, Pref("var_alladdday_int"));
	}

	[Fact]
	public void AClockSetBackLocksTheRewardOrRestartsTheCount()
	{
		Boot();
		// Ago(-60) gives a saved time an hour ahead of the clock, which locks the reward with the
		// cheat dialog.
		PlayerPrefs.SetString("fzb_savedatetime", TankTests.Ago(-60));
		Send("bj1", "CheckSevenDaySignIn");
		Assert.StartsWith("请勿作弊,已锁定", Dialog());
		Assert.False(Engine.FindAny("7day").activeSelf);
		PlayerPrefs.DeleteKey("fzb_savedatetime");
		PlayerPrefs.SetInt("var_alladdday_int", 5);
		// A claim day after today restarts the count at 1, counts one cheat in fzbLog and marks
		// the day as claimed.
		PlayerPrefs.SetInt("var_savedateday_int", Today + 1);
		Send("bj1", "CheckSevenDaySignIn");
		Assert.Equal(1, Pref("var_alladdday_int"));
		Assert.Equal(1, Game.fzbLog);
		Assert.Equal("今日已领取", TextOf("Text7dayButton"));
	}

	[Theory]
	[InlineData(20, 0.5, null, 20, null)]
	[InlineData(20, 60.5, null, 30, "赠送体力+10")]
	[InlineData(20, 180.5, null, 31, "赠送体力+11")]
	[InlineData(20, 1500, null, 31, "恭喜，体力已满！")]
	[InlineData(40, 180.5, null, 40, null)]
	[InlineData(20, 120.5, "0=0|1=0|2=1|3=0|4=0|5=0|6=0", 42, "赠送体力+22")]
	public void StaminaComesBackByTheHourUpToTheMaximum(int tili, double minutesAgo, string vip, int after, string dialog)
	{
		// Row by row: half a minute adds nothing; an hour adds 10 (20 to 30); three hours stop at
		// 31, as do 25 hours with the full message; 40 is already past that and stays; with the
		// vip string two hours add 22 (to 42).
		Boot();
		PlayerPrefs.SetInt("var_tili_int", tili);
		PlayerPrefs.SetString("loaddatetime", TankTests.Ago(minutesAgo));
		if (vip != null) PlayerPrefs.SetString("vipinfo", vip);
		Restart();
		Assert.Equal(after.ToString(), TextOf("Texttili"));
		Assert.Equal(dialog, dialog == null ? null : Dialog());
		// Exactly one dialog sits under DHK_Pos when a refill was reported, none otherwise.
		Assert.Equal(dialog == null ? 0 : 1, GameObject.Find("DHK_Pos").transform.childCount);
		// A refill moves loaddatetime to now, so the same hours are not counted again.
		if (dialog != null) Assert.True(DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("loaddatetime")) < TimeSpan.FromMinutes(1));
	}

	[Fact]
	public void StaminaClockSetBackWarnsAndCountsTheCheat()
	{
		Boot();
		PlayerPrefs.SetInt("var_tili_int", 20);
		PlayerPrefs.SetString("loaddatetime", TankTests.Ago(180));
		// A refill time an hour in the future triggers the warning and one counted cheat, and the
		// three hours of refill are not given (stamina stays 20).
		PlayerPrefs.SetString("GetTiliDateFZB", TankTests.Ago(-60));
		Restart();
		Assert.StartsWith("请不要使用辅助等修改手段", Dialog());
		Assert.Equal(1, Game.fzbLog);
		Assert.Equal("20", TextOf("Texttili"));
	}

	[Theory]
	[InlineData(1, 6, 0, 120, 0, 0, "体力+")]
	[InlineData(2, 12, 0, 188, 0, 0, "体力+")]
	[InlineData(4, 60, 0, 351, 0, 0, "体力+")]
	[InlineData(3, 0, 20000, 120, 0, 0, "成功！花费20000金币")]
	[InlineData(1, 5, 0, 100, 5, 0, "钻石不足")]
	[InlineData(3, 0, 19999, 100, 0, 19999, "金币不足")]
	public void BuyingStaminaCostsItsPriceOrIsRefused(int pack, int diamond, int gold, int tili, int diamondAfter, int goldAfter, string toast)
	{
		// Pack 1 costs 6 diamonds for +20, pack 2 12 for +88, pack 4 60 for +251, and pack 3 20000
		// gold for +20; 5 diamonds or 19999 gold is refused with nothing spent.
		BootWith(diamond: diamond, gold: gold);
		Send("bj1", "buyTili", pack);
		Assert.Equal(tili.ToString(), TextOf("Texttili"));
		Assert.Equal(diamondAfter.ToString(), TextOf("TextDiamond"));
		Assert.Equal(goldAfter.ToString(), TextOf("TextGold"));
		// When no toast is shown, the message is read from the floating text under gold_pos.
		Assert.Equal(toast, Toast() ?? Last("gold_pos", "Text_piao_box 1"));
	}

	[Fact]
	public void TheGoldPriceOfStaminaRisesWithEachPurchaseAndTooMuchStaminaIsRefused()
	{
		BootWith(gold: 100000);
		Assert.Equal("20000", TextOf("Textgoldbuytili"));
		// The first gold purchase costs 20000 and the second 40000, so 100000 falls to 40000 and
		// the price shown becomes 60000.
		Send("bj1", "buyTili", 3);
		Send("bj1", "buyTili", 3);
		Assert.Equal("60000", TextOf("Textgoldbuytili"));
		Assert.Equal("40000", TextOf("TextGold"));
		Assert.Equal("成功！花费40000金币", Toast());
		Restart();
		// The raised price survives a restart.
		Assert.Equal("60000", TextOf("Textgoldbuytili"));
		Send("bj1", "addtiliPay", 200);
		Send("bj1", "buyTili", 3);
		// At 340 stamina (100 + 20 + 20 + 200) the purchase is refused as too much stamina.
		Assert.Equal("不能购买，体力过多", Toast());
		Assert.Equal("340", TextOf("Texttili"));
	}

	[Theory]
	[InlineData(1, 19, "41000"), InlineData(2, 30, "108000"), InlineData(3, 60, "231000"), InlineData(3, 59, "0")]
	public void BuyingGoldCostsDiamonds(int pack, int diamond, string gold)
	{
		BootWith(diamond: diamond);
		// Pack 1 turns 19 diamonds into 41000 gold, pack 2 30 into 108000, pack 3 60 into 231000;
		// every diamond is spent, and 59 is too few for pack 3.
		Send("bj1", "buyGold", pack);
		Assert.Equal(gold, TextOf("TextGold"));
		if (gold == "0") Assert.Equal("钻石不足", Toast());
		else Assert.Equal("0", TextOf("TextDiamond"));
	}

	[Fact]
	public void TheMarketPricesWhatIsHeldAndSellsIt()
	{
		Boot();
		Send("bj1", "scbutton", 3);
		Assert.Equal("没有这种鱼，快点去钓吧！", TextOf("OkDhkText"));
		Send("bj1", "scbutton", 1);
		// Fewer than 10 of kind 1 sell at 240 gold with no multiplier, and the same amount is held
		// in var_addgoldint for mallsell.
		Assert.Equal("不足10条，不能享受倍率，当前一共可售240金币，确认出售吗？", TextOf("OkNotText"));
		Assert.Equal(240, Game.var_addgoldint);
		Send("bj1", "mallsell");
		Send("bj1", "scload");
		Assert.Equal("10", TextOf("scyu7Text 1"));
		Send("bj1", "scbutton", 7);
		// Ten of kind 7 earn the multiplier, for 2520 gold; selling them leaves 0, and the 0 is
		// still there after Restart.
		Assert.Equal("满10条，享受倍率，当前一共可售2520金币，确认出售吗？", TextOf("OkNotText"));
		Send("bj1", "mallsell");
		Assert.Equal(0, Game.var_sc_yunum[7]);
		Restart();
		Send("bj1", "scload");
		Assert.Equal("0", TextOf("scyu7Text 1"));
		Send("bj1", "scbutton", 7);
		Assert.Equal("没有这种鱼，快点去钓吧！", TextOf("OkDhkText"));
		Send("bj1", "scbutton", 1);
		Assert.Equal("", TextOf("OkNotText"));
	}

	[Fact]
	public void StagesUpToThePlayersAreOpenAndChoosingOneTakesItsOdds()
	{
		Boot();
		PlayerPrefs.SetInt("var_fishweight_int", 3000);
		Restart();
		Engine.FindAny("levelpanel").SetActive(true);
		Send("bj1", "levelrefresh");
		// A saved weight of 3000 puts the player on stage 3.
		Assert.Equal(3, Game.var_levelnow_int);
		// A passed stage gets anniu3, the current stage anniu1 and a locked stage anniu2; the
		// locked button is not interactable.
		Assert.Equal("anniu3", Get<Image>("guanqia2").sprite.name);
		Assert.Equal("anniu1", Get<Image>("guanqia3").sprite.name);
		Assert.Equal("anniu2", Get<Image>("guanqia4").sprite.name);
		Assert.True(Get<Button>("guanqia3").interactable);
		Assert.False(Get<Button>("guanqia4").interactable);
		Send("bj1", "levelbuttonclick", 2);
		// Choosing stage 2 copies its odds into the game and fills the texts from GuanQia[2] and
		// GuanQia[3].
		Assert.Equal(Game.GuanQia[2].oddsfish3_0_5, Game.oddsfish3_0_5);
		Assert.Equal("【本关新增】：" + Game.GuanQia[2].levelcontent, TextOf("levelcontentText"));
		Assert.Equal("【下关解锁】：" + Game.GuanQia[3].levelcontent, TextOf("levelcontentText2"));
		Assert.Equal("第2关", TextOf("levelcontentText (1)"));
		Assert.Equal("【通关条件】：已达成", TextOf("levelcontentText4"));
		// The completion text is the saved weight over var_level_num_exp[5].
		Assert.Equal("完成度：3000/" + Game.var_level_num_exp[5], TextOf("levelcontentText5"));
	}

	[Fact]
	public void PayButtonsSayLockedUntilPaymentsOpen()
	{
		Boot();
		// With the pay switch missing, the button shows the locked dialog and the pay box stays
		// hidden.
		PlayerPrefs.DeleteKey("LoginPaySwitch");
		Send("bj1", "PayButtonClick", 1);
		Assert.Equal("未解锁", Dialog());
		Assert.False(Engine.FindAny("pay_box").activeSelf);
		PlayerPrefs.SetInt("LoginPaySwitch", 1);
		Send("bj1", "PayButtonClick", 2);
		Assert.True(GameObject.Find("pay_box").activeSelf);
	}

	[Fact]
	public void DialogsLockTheRodUntilClearedAndToastsShowTheirTexts()
	{
		Boot();
		var rod = Get<PlayMakerFSM>("gan").Fsm.GetFsmBool("click_gan_is");
		Send("bj1", "open_ok_dhk", "你好");
		Assert.Equal("你好", Dialog());
		// An open dialog sets the rod FSM's click_gan_is, which stays set until DeleteChild
		// removes the dialog.
		Assert.True(rod.Value);
		Send("dhk_ok(Clone)", "DeleteChild");
		Assert.Equal(0, GameObject.Find("DHK_Pos").transform.childCount);
		Assert.False(rod.Value);
		Game.open_Dhk_ShuoMing("说明", "内容");
		Assert.Equal("说明", TextOf("TextTitle"));
		Assert.Equal("内容", TextOf("TextContnet"));
		Send("Dhk_ShuoMing", "Close_Dhk_ShuoMing");
		Assert.Equal(0, GameObject.Find("DHK_Pos").transform.childCount);
		Send("bj1", "open_ok_dhk_net");
		Assert.True(GameObject.Find("dhk_ok_net").activeSelf);
		Send("bj1", "open_xxk_piao3", 7);
		Assert.Equal("7", Last("gold_pos", "Text_piao_box 2"));
	}

	[Theory]
	[InlineData(1, "体力不足，一小时之后再来吧"), InlineData(2, "金币数量不足"), InlineData(3, "钻石数量不足")]
	public void ShortageToasts(int goods, string toast)
	{
		Boot();
		Send("bj1", "open_ok_dhk_pay", goods);
		Assert.Equal(toast, Toast());
		// Goods 1, 2 and 3 give the stamina, gold and diamond shortage toasts and store the goods
		// number in the global FSM int.
		Assert.Equal(goods, HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("dhk_ok_shop_this_goods").Value);
	}

	[Fact]
	public void RewardsChangeTheSavedValuesAndShowToasts()
	{
		Boot();
		Send("bj1", "addGold", 500);
		Assert.Equal("500", Last("gold_pos", "Text_piao_box 2"));
		Send("bj1", "addDiamond", 30);
		Send("bj1", "subGold", 100);
		Send("bj1", "subDiamond", 10);
		Send("bj1", "adddiamendPay", 60);
		Assert.Equal("钻石+60", TextOf("OkDhkTextshop"));
		Send("bj1", "addgoldPay", 1000);
		Send("bj1", "addtiliPay", 5);
		// Gold is 500 - 100 + 1000 = 1400, diamonds 30 - 10 + 60 = 80, and stamina 100 + 5 = 105,
		// saved as well as shown.
		Assert.Equal(1400, Pref("var_gold_int"));
		Assert.Equal(80, Pref("var_diamond_int"));
		Assert.Equal(105, Pref("var_tili_int"));
		Assert.Equal("1400", TextOf("TextGold"));
	}
}
