/*
 * Choosing a diamond pack, the pay-method dialog, paying through the phone's side and querying
 * the order (unpaid always; paid only with Phone.PaidForTests), the phone's other answers, the VIP gifts
 * and the VIP perks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>A GameTest that keeps the lines the game and the stand-ins log.</summary>
public abstract class LoggingTest : GameTest, IDisposable
{
	/// <summary>
	/// Every line the game logs while this test runs, in order; assertions search it for expected
	/// entries or stray errors.
	/// </summary>
	protected readonly List<string> log = new List<string>();
	/// <summary>
	/// The handler added in the constructor, kept so Dispose removes that same handler.
	/// </summary>
	readonly Action<string> logged;

	/// <summary>
	/// Subscribing in the constructor captures lines from Boot onward.
	/// </summary>
	protected LoggingTest() { logged = log.Add; Debug.Logged += logged; }

	/// <summary>
	/// Debug.Logged is static, so without removing the handler a finished test's list would keep
	/// receiving later tests' lines. The class lists IDisposable itself, so a call through the
	/// interface reaches this method, which hides the base one and then calls it.
	/// </summary>
	public new void Dispose() { Debug.Logged -= logged; base.Dispose(); }
}

/// <summary>
/// Drives BmobPayConsole by messages and reads diamonds, spend, VIP state, PlayerPrefs and the
/// PayTable file after each step.
/// </summary>
public class PaymentTests : LoggingTest
{

	static BmobPayConsole Pay => Get<BmobPayConsole>("BmobPayConsole");
	static FishingGame Game => Get<FishingGame>("bj1");
	/// <summary>
	/// activeInHierarchy is false when the object or any parent is inactive, so a dialog under a
	/// hidden parent counts as closed.
	/// </summary>
	static bool IsOpen(string name) => Engine.FindAny(name).activeInHierarchy;

	// The pack chosen, paid by WeChat (1) or Alipay (2): the order id comes back on the next frame.
	static void Order(string pack, int way)
	{
		// The order matters: the pack sets price and count, payForProduct opens the method dialog,
		// and pay starts the order for that pack.
		Send("BmobPayConsole", "setvar_number_string", pack);
		Send("BmobPayConsole", "payForProduct");
		Send("BmobPayConsole", "pay", way);
		Engine.Frame();
	}

	/// <summary>
	/// Asks about the saved order and runs 0.2 s for the answer.
	/// </summary>
	static void Query() { Send("BmobPayConsole", "query2"); Engine.RunFor(0.2f); }

	[Theory]
	[InlineData("diamond1", "订单金额: ￥6    商品:  钻石×18", 18), InlineData("diamond2", "订单金额: ￥12    商品:  钻石×38", 38),
		InlineData("diamond3", "订单金额: ￥30    商品:  钻石×98", 98), InlineData("diamond4", "订单金额: ￥68    商品:  钻石×230", 230),
		InlineData("diamond5", "订单金额: ￥198    商品:  钻石×690", 690), InlineData("diamond6", "订单金额: ￥500    商品:  钻石×1800", 1800)]
	public void ChoosingAPackShowsItsPriceAndDiamonds(string pack, string shown, int diamonds)
	{
		Boot();
		// Choosing a pack alone sets the text and the diamond count; nothing is charged.
		Send("BmobPayConsole", "setvar_number_string", pack);
		Assert.Equal(shown, Engine.FindAny("dhk_pay_text").GetComponent<Text>().text);
		Assert.Equal(diamonds, Pay.var_num_int);
	}

	[Fact]
	public void PayForProductOpensThePayMethodDialogAndKeepsItOpen()
	{
		Boot();
		Assert.False(IsOpen("dhk_pay_zfborwx"));
		Send("BmobPayConsole", "payForProduct");
		Assert.True(IsOpen("dhk_pay_zfborwx"));
		// A second payForProduct leaves the dialog open rather than toggling it.
		Send("BmobPayConsole", "payForProduct");
		Assert.True(IsOpen("dhk_pay_zfborwx"));
	}

	[Fact]
	public void AnUnpaidOrderIsKeptAndItsQueryGrantsNothingAtEachStart()
	{
		Boot();
		Order("diamond1", 2);
		string id = PlayerPrefs.GetString("orderId");
		Assert.NotEqual("", id);
		// orderIdArr joins id, paid flag and diamonds with |; an unpaid diamond1 order reads
		// id|0|18.
		Assert.Equal(id + "|0|18", PlayerPrefs.GetString("orderIdArr"));
		Assert.Equal(18, PlayerPrefs.GetInt("orderIdDiamond"));
		Query();
		Assert.Equal("订单未支付", Toast());
		// Each start queries the kept order again, repeating the toast and granting nothing.
		Restart();
		Assert.Equal("订单未支付", Toast());
		Assert.Equal("0", TextOf("TextDiamond"));
		Assert.Equal(0, Game.vipAllBuyMoney);
	}

	[Fact]
	public void APaidOrderGrantsItsPackOnceAndIsRecordedInTheCloud()
	{
		Boot();
		PlayerPrefs.SetString("fishitemFZB", "1");
		PlayerPrefs.SetString("fzb_savedatetime", "2020-01-01");
		// With PaidForTests the query reports paid; the second Query shows the pack is granted
		// once, 98 diamonds rather than 196.
		Phone.PaidForTests = true;
		Order("diamond3", 1);
		string id = PlayerPrefs.GetString("orderId");
		Query();
		Query();
		Assert.Equal("98", TextOf("TextDiamond"));
		// Spend grows by the pack price, ￥30 for diamond3.
		Assert.Equal(30, Game.vipAllBuyMoney);
		Assert.Equal("当前累积充值：30￥", TextOf("Textinfo"));
		Assert.Contains("Umeng GA.Pay(30, 2, 98)", log);
		Assert.Equal("支付成功！钻石+98", Dialog());
		// The paid flag turns to 1, the two fzb keys set above are removed, the order is written
		// to PayTable.json and its object id is appended to orderIdObject.
		Assert.Equal(id + "|1|98", PlayerPrefs.GetString("orderIdArr"));
		Assert.False(PlayerPrefs.HasKey("fishitemFZB"));
		Assert.False(PlayerPrefs.HasKey("fzb_savedatetime"));
		Assert.Contains("\"orderId\": \"" + id + "\"", File.ReadAllText(Path.Combine(folder, "bmob", "PayTable.json")));
		Assert.EndsWith("|" + id, PlayerPrefs.GetString("orderIdObject"));
	}

	[Fact]
	public void ThePhonesOtherAnswersCancelErrorAndTheWeChatPluginDialog()
	{
		Boot();
		// Result "0" is a cancel and "1" an error; Fail with code -2 opens nothing while -3 opens
		// the WeChat plugin dialog.
		Send("BmobPayConsole", "Result", "0");
		Assert.Equal("支付取消", Toast());
		Send("BmobPayConsole", "Result", "1");
		Assert.Equal("对不起，发生错误，请联系客服", Dialog());
		Send("BmobPayConsole", "Fail", "{\"code\":-2,\"callback\":\"pay\"}");
		Assert.False(IsOpen("dhk_ok_installWXPlugin"));
		Send("BmobPayConsole", "Fail", "{\"code\":-3,\"callback\":\"pay\"}");
		Assert.True(IsOpen("dhk_ok_installWXPlugin"));
		// Installing closes the dialog and sends the plugin request for bp_wx.db, which phone.txt
		// records.
		Send("dhk_ok_installWXPlugin", "installWXPlugin");
		Assert.False(IsOpen("dhk_ok_installWXPlugin"));
		Assert.Contains("plugin|bp_wx.db", File.ReadAllText(Path.Combine(folder, "phone.txt")));
		Assert.DoesNotContain(log, l => l.StartsWith("Error"));
	}

	[Fact]
	public void ThePaySdksPaidAnswersGrantThePack()
	{
		Boot();
		Send("BmobPayConsole", "setvar_number_string", "diamond1");
		// Succeed grants whichever pack is chosen, here diamond1: 18 diamonds and ￥6 of spend.
		Send("BmobPayConsole", "Succeed", "{\"code\":0}");
		Assert.Equal("18", TextOf("TextDiamond"));
		Assert.Equal("钻石+18", TextOf("OkDhkTextshop"));
		Assert.Equal(6, Game.vipAllBuyMoney);
		// The AnySDK listener is only set in the anysdk pay mode; set it as that mode's Start does.
		typeof(BmobPayConsole).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.SetValue(Pay, anysdk.AnySDKIAP.getInstance());
		// code=1 fails; code=0 grants the still-chosen diamond1 again, so diamonds go 18 to 36 and
		// spend 6 to 12.
		Send("BmobPayConsole", "IAPExternalCall", "code=1&msg=not paid");
		Assert.Equal("支付失败", Toast());
		Send("BmobPayConsole", "IAPExternalCall", "code=0&msg=paid");
		Assert.Equal("36", TextOf("TextDiamond"));
		Assert.Equal(12, Game.vipAllBuyMoney);
		Assert.Equal("支付成功！", Dialog());
	}

	[Fact]
	public void AVipGiftIsClaimedOnceOnlineAndTheSpendShows()
	{
		// Spend is set before Boot so the game starts with it.
		PlayerPrefs.SetInt("vipAllBuyMoney", 28);
		Boot();
		Assert.Equal("当前累积充值：28￥", TextOf("Textinfo"));
		// Offline, a claim opens no dialog.
		Application.stubReachable = false;
		Send("BmobPayConsole", "Vipbuy", 2);
		Assert.False(IsOpen("dhk_vip_pay"));
		Application.stubReachable = true;
		Send("BmobPayConsole", "Vipbuy", 2);
		Assert.Equal("金额不足！", TextOf("OkTextVipTitle"));
		Assert.False(GamesManager.Instance.isVIP);
		// Tier 2 needs 29, so 28 was one short.
		Game.vipAllBuyMoney = 29;
		Send("BmobPayConsole", "Vipbuy", 2);
		Assert.Equal("恭喜，领取成功！", TextOf("OkTextVipTitle"));
		Assert.Equal("已领取", TextOf("TextbuyVip2"));
		Assert.False(Get<Button>("ButtonVip2").interactable);
		Assert.Equal("15000", TextOf("TextGold"));
		Assert.Equal("0", TextOf("TextDiamond"));
		Assert.Equal(100, Get<yushibuff>("yushibuff").shopGoods1.Count);
		Assert.True(GamesManager.Instance.isVIP);
		// A second claim of the same tier gives no more gold.
		Send("BmobPayConsole", "Vipbuy", 2);
		Assert.Equal("15000", TextOf("TextGold"));
	}

	[Fact]
	public void TheHighestClaimedTiersPerksHoldAfterARestart()
	{
		PlayerPrefs.SetInt("vipAllBuyMoney", 29);
		Boot();
		// Both tiers claimed; after the restart tier 2's perks hold and the max label shows 31
		// plus 24, /55.
		Send("BmobPayConsole", "Vipbuy", 1);
		Send("BmobPayConsole", "Vipbuy", 2);
		Restart();
		Assert.True(GamesManager.Instance.isVIP);
		Assert.Equal(24, Game.var_tilimaxvip_int);
		Assert.Equal(11, Game.var_tiliadd_int);
		Assert.Equal(18, Game.var_ShuiChiMaxCount_int);
		Assert.Equal("/55", TextOf("TexttiliMAX"));
	}

	[Theory]
	[InlineData(1, 6, 0, 0, 4, 7, 15), InlineData(3, 98, 190000, 89, 60, 16, 25), InlineData(4, 198, 380000, 198, 100, 20, 33),
		InlineData(5, 500, 600000, 400, 120, 23, 40)]
	public void EachTierNeedsItsSpendAndGivesItsGiftAndPerks(int tier, int spend, int gold, int diamonds, int extraMax, int perHour, int tank)
	{
		Boot();
		// One below the tier's spend is refused and the exact spend succeeds; tier 1 gives 200 of
		// good 1 and the others 100, and the label is 31 plus the extra max, so tier 3 shows /91.
		Game.vipAllBuyMoney = spend - 1;
		Send("BmobPayConsole", "Vipbuy", tier);
		Assert.Equal("金额不足！", TextOf("OkTextVipTitle"));
		Assert.False(GamesManager.Instance.isVIP);
		Game.vipAllBuyMoney = spend;
		Send("BmobPayConsole", "Vipbuy", tier);
		Assert.Equal("恭喜，领取成功！", TextOf("OkTextVipTitle"));
		Assert.Equal(gold, Game.var_gold_int);
		Assert.Equal(diamonds, Game.var_diamond_int);
		Assert.Equal(tier == 1 ? 200 : 100, Get<yushibuff>("yushibuff").shopGoods1.Count);
		Assert.True(GamesManager.Instance.isVIP);
		Assert.Equal(extraMax, Game.var_tilimaxvip_int);
		Assert.Equal(perHour, Game.var_tiliadd_int);
		Assert.Equal(tank, Game.var_ShuiChiMaxCount_int);
		Assert.Equal("/" + (31 + extraMax), TextOf("TexttiliMAX"));
	}
}
