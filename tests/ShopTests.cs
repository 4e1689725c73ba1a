/*
 * Tests the shop and its goods: opening the shop canvas under shop_pos, ticking goods, buying with
 * gold or diamonds, using goods on each cast, upgrading rods 20 and 21, mixing bait in the tray,
 * refills, and help and closing. Each good n is kept in PlayerPrefs as shopGoodsn_Count and
 * shopGoodsn_IsSelect, which tests set before opening the shop or casting and read afterwards. The
 * shop canvas and the scene each carry a yushibuff: purchases and ticks are checked on the
 * canvas's, cast buffs on the scene's. Tray rows are objects named by number.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
	/// <summary>
	/// The name Unity gives the instantiated shop prefab; Send and Get target the canvas by it.
	/// </summary>
	const string Shop = "Canvas_shop(Clone)";

	static void Open(int gold = 0, int diamonds = 0)
	{
		Send("bj1", "addGold", gold);
		Send("bj1", "addDiamond", diamonds);
		Send("bj1", "ShowShop");
	}

	static yushibuff ShopBuff => Get<yushibuff>(Shop);
	/// <summary>
	/// The scene's yushibuff, separate from the shop canvas's own; cast buffs are read here.
	/// </summary>
	static yushibuff SceneBuff => Get<yushibuff>("yushibuff");
	static FishingGame Game => Get<FishingGame>("bj1");

	/// <summary>
	/// Flips the toggle and runs one frame so anything the change starts has run before the test
	/// reads state.
	/// </summary>
	static void Tick(int n) { Get<Toggle>("ListToggle" + n).isOn = !Get<Toggle>("ListToggle" + n).isOn; Engine.Frame(); }
	/// <summary>
	/// The confirm is sent even when the click was refused, so a test can check that the refusal
	/// held through it.
	/// </summary>
	static void Buy(int n) { Send(Shop, "BuyButtonClick", n); Send(Shop, "buyconfirm"); }
	/// <summary>A cast as the rod's graph plays it: subtili uses the goods, FishInit reads the buffs.</summary>
	static void Cast() { Send("bj1", "subtili"); Send("bj1", "FishInit", Engine.FindAny("fish_1_1")); }
	/// <summary>
	/// Row(5, "click", 2) sends click to the object named 5 twice.
	/// </summary>
	static void Row(int limit, string method, int times = 1) { for (int i = 0; i < times; i++) Send(limit.ToString(), method); }

	[Fact]
	public void OpeningShowsCountsTicksOwnedRodsAndUpgradeLabels()
	{
		Boot();
		// Owning rod 5 hides its buy button while unowned rod 6 keeps one; rod 20 at level 2 shows
		// its upgrade price 9000 and +2.
		PlayerPrefs.SetInt("shopGoods5_Count", 1);
		PlayerPrefs.SetInt("shopGoods20_Count", 2);
		Send("bj1", "ShowShop");
		Assert.Equal(Shop, GameObject.Find("shop_pos").transform.GetChild(0).name);
		// Goods 1 and 10 show counts the test never set, 100 and 20, so they come from the start
		// state.
		Assert.Equal("100", TextOf("shopGoodcountText1"));
		Assert.Equal("20", TextOf("shopGoodcountText10"));
		Assert.True(Get<Toggle>("ListToggle1").isOn);
		Assert.False(Get<Toggle>("ListToggle2").interactable);
		Assert.Null(GameObject.Find("ButtonList5"));
		Assert.NotNull(GameObject.Find("ButtonList6"));
		Assert.Equal("9000", TextOf("ButtonList20/Text"));
		Assert.Equal("升级", TextOf("ButtonList20/Text (1)"));
		Assert.Equal("+2", TextOf("ButtonList20/TextUp"));
	}

	[Fact]
	public void TickingFollowsTheGroupsAndSurvivesARestart()
	{
		Boot();
		PlayerPrefs.SetInt("shopGoods2_Count", 20);
		PlayerPrefs.SetInt("shopGoods11_Count", 50);
		Send("bj1", "ShowShop");
		// Ticking good 2 unticks good 1; good 11 sets coke_gold to 1.5 and unticking it returns it
		// to 0.
		Tick(2);
		Tick(11);
		Assert.False(Get<Toggle>("ListToggle1").isOn);
		Assert.Equal(1, ShopBuff.shopGoods2.IsSelect);
		Assert.Equal(0, ShopBuff.shopGoods1.IsSelect);
		Assert.Equal(1.5f, ShopBuff.shopbuff.coke_gold);
		Tick(11);
		Assert.Equal(0f, ShopBuff.shopbuff.coke_gold);
		// Ticks come back from PlayerPrefs after a restart; good 11 was unticked before it.
		Restart();
		Send("bj1", "ShowShop");
		Assert.True(Get<Toggle>("ListToggle2").isOn);
		Assert.False(Get<Toggle>("ListToggle1").isOn);
		Assert.False(Get<Toggle>("ListToggle11").isOn);
		Assert.Equal(1, PlayerPrefs.GetInt("shopGoods2_IsSelect"));
	}

	[Fact]
	public void BuyingAsksThenChargesAddsTicksAndSaves()
	{
		Boot();
		// 7199 is one short of good 2's 7200, so no confirm box opens.
		Open(gold: 7199);
		Send(Shop, "BuyButtonClick", 2);
		Assert.Equal("金币不足。", Toast());
		Assert.Null(GameObject.Find("shopyesnodhk"));
		Send("bj1", "addGold", 1);
		Send(Shop, "BuyButtonClick", 2);
		Assert.Equal("中级鱼饵×20", TextOf("goodsTitle"));
		Send(Shop, "buyconfirm");
		Assert.Equal("0", TextOf("TextGold"));
		Assert.Equal("20", TextOf("shopGoodcountText2"));
		Assert.True(Get<Toggle>("ListToggle2").isOn);
		Assert.Equal(20, PlayerPrefs.GetInt("shopGoods2_Count"));
		Assert.Equal(1, PlayerPrefs.GetInt("shopGoods2_IsSelect"));
		Assert.Equal(0, PlayerPrefs.GetInt("var_gold_int"));
		Assert.Equal(0, Game.var_diamond_int);
	}

	[Theory]
	[InlineData(9, 0, 89, "钛金鱼竿×1", 1), InlineData(17, 0, 198, "水乡鲤×1", 1), InlineData(20, 2715000, 0, "红虎•樱花×1", 1),
		InlineData(21, 0, 905, "纪州和竿×1", 1), InlineData(10, 0, 18, "自动钓鱼器×20", 20), InlineData(12, 0, 15, "稀有度汽水×50", 50)]
	public void EachItemCostsItsPriceAndAddsItsAmount(int n, int gold, int diamonds, string title, int amount)
	{
		Boot();
		// Each case starts one short of the price, is refused, gets the missing 1 and buys, ending
		// at zero of both currencies.
		Open(System.Math.Max(gold - 1, 0), System.Math.Max(diamonds - 1, 0));
		int before = PlayerPrefs.GetInt("shopGoods" + n + "_Count");
		Send(Shop, "BuyButtonClick", n);
		// Messages differ in a trailing 。, so it is trimmed before comparing.
		Assert.Equal(gold > 0 ? "金币不足" : "钻石不足", Toast().TrimEnd('。'));
		Send("bj1", gold > 0 ? "addGold" : "addDiamond", 1);
		Buy(n);
		Assert.Equal(title, TextOf("goodsTitle"));
		Assert.Equal(0, Game.var_gold_int);
		Assert.Equal(0, Game.var_diamond_int);
		Assert.Equal(before + amount, PlayerPrefs.GetInt("shopGoods" + n + "_Count"));
		Assert.Equal(1, PlayerPrefs.GetInt("shopGoods" + n + "_IsSelect"));
	}

	[Theory]
	[InlineData(10), InlineData(15)]
	public void SodasAndTheAutoFisherStopSellingAt200(int n)
	{
		Boot();
		// At the cap of 200 the purchase is refused and the 100 diamonds stay.
		PlayerPrefs.SetInt("shopGoods" + n + "_Count", 200);
		Open(diamonds: 100);
		Buy(n);
		Assert.Equal("买的够多了,上限200", Toast());
		Assert.Equal(100, Game.var_diamond_int);
		Assert.Equal(200, PlayerPrefs.GetInt("shopGoods" + n + "_Count"));
	}

	[Fact]
	public void UpgradingRods20And21RaisesPriceLabelAndBuff()
	{
		Boot();
		PlayerPrefs.SetInt("shopGoods20_Count", 2);
		PlayerPrefs.SetInt("shopGoods21_Count", 3);
		Open(gold: 9000, diamonds: 23);
		// Rod 20 at level 2 costs 9000 gold; after the upgrade the price is 13500, 1.5 times, and
		// the label +3.
		Send(Shop, "BuyButtonClick", 20);
		Assert.Equal("红虎•樱花+1   花费9000金币", TextOf("goodsTitle"));
		Send(Shop, "buyconfirm");
		Assert.Equal(0, Game.var_gold_int);
		Assert.Equal("13500", TextOf("ButtonList20/Text"));
		Assert.Equal("+3", TextOf("ButtonList20/TextUp"));
		Cast();
		// Rod 20 at level 3 gives 0.61, the same value as the buff theory's count-3 case.
		Assert.Equal(0.52f + 0.09f, SceneBuff.shopbuff.GanBuff, 5);
		// Buying rod 21 for 23 diamonds ticks it, unticks rod 20, and raises its price to 24; at
		// level 4 it gives 0.562, 0.003 above the theory's level-3 value 0.559.
		Buy(21);
		Assert.Equal("纪州和竿+1  花费23钻", TextOf("goodsTitle"));
		Assert.Equal(0, Game.var_diamond_int);
		Assert.Equal("24", TextOf("ButtonList21/Text"));
		Assert.False(Get<Toggle>("ListToggle20").isOn);
		Cast();
		Assert.Equal(0.55f + 0.012f, SceneBuff.shopbuff.GanBuff, 5);
	}

	[Fact]
	public void ACastUsesOneOfEachSelectedGoodAndUntiksAnEmptySoda()
	{
		Boot();
		PlayerPrefs.SetInt("shopGoods11_Count", 1);
		PlayerPrefs.SetInt("shopGoods11_IsSelect", 1);
		// One cast uses one of each ticked good: bait 100 to 99 and soda 1 to 0; the auto fisher
		// stays at 20 on Boot's stage.
		Send("bj1", "subtili");
		Assert.Equal(99, PlayerPrefs.GetInt("shopGoods1_Count"));
		Assert.Equal(0, PlayerPrefs.GetInt("shopGoods11_Count"));
		Assert.Equal(20, PlayerPrefs.GetInt("shopGoods10_Count"));
		// The next cast finds the soda empty, unticks it and still uses a bait.
		Send("bj1", "subtili");
		Assert.Equal("金币汽水用完啦！", Toast());
		Assert.Equal(0, PlayerPrefs.GetInt("shopGoods11_IsSelect"));
		Assert.Equal(98, PlayerPrefs.GetInt("shopGoods1_Count"));
	}

	[Fact]
	public void AUsedUpBaitStopsTheCast()
	{
		Boot();
		PlayerPrefs.SetInt("shopGoods1_Count", 0);
		PlayerPrefs.SetInt("shopGoods11_Count", 5);
		PlayerPrefs.SetInt("shopGoods11_IsSelect", 1);
		// With no bait the cast stops with the goods over event, and the soda is not used.
		Send("bj1", "subtili");
		Assert.Equal("普通鱼饵不足，请更换饵料。", Toast());
		Assert.Equal("goods over", Get<PlayMakerFSM>("gan").Fsm.LastEvent);
		Assert.Equal(5, PlayerPrefs.GetInt("shopGoods11_Count"));
	}

	[Theory]
	[InlineData(false, 5, 19), InlineData(false, 1, 20), InlineData(true, 5, 20)]
	public void TheAutoFisherCountsDownOnlyForNonVip5AboveLevel2OfTheChosenStage(bool vip5, int stage, int left)
	{
		Boot();
		Global.instance.IsVip5 = vip5;
		// Only a non-VIP5 player at stage 5 loses an auto fisher, 20 to 19; stage 1 or VIP5 keep
		// 20.
		Send("bj1", "levelbuttonclick", stage);
		Send("bj1", "subtili");
		Assert.Equal(left, PlayerPrefs.GetInt("shopGoods10_Count"));
	}

	[Fact]
	public void AnEmptyAutoFisherIsUnticked()
	{
		Boot();
		PlayerPrefs.SetInt("shopGoods10_Count", 0);
		// At pond level 120 with none left: the toast, the untick and isDengcount0 set.
		GamesManager.Instance.NowLevel = 120;
		Send("bj1", "subtili");
		Assert.Equal("自动钓鱼器用完了", Toast());
		Assert.Equal(0, PlayerPrefs.GetInt("shopGoods10_IsSelect"));
		Assert.True(GamesManager.Instance.isDengcount0);
	}

	[Theory]
	[InlineData(2, 5, "YuerBuff", 0.01f), InlineData(3, 5, "YuerBuff", 0.03f), InlineData(9, 1, "GanBuff", 0.35f),
		InlineData(20, 3, "GanBuff", 0.61f), InlineData(21, 3, "GanBuff", 0.559f), InlineData(11, 5, "coke_gold", 1.3f),
		InlineData(12, 5, "coke_xiyou", 0.02f)]
	public void ACastReadsTheBuffsOfWhatIsTicked(int n, int count, string field, float value)
	{
		Boot();
		// Good 1 is unticked so only good n feeds the buff; the field is then read by name through
		// reflection.
		PlayerPrefs.SetInt("shopGoods1_IsSelect", 0);
		PlayerPrefs.SetInt("shopGoods" + n + "_IsSelect", 1);
		PlayerPrefs.SetInt("shopGoods" + n + "_Count", count);
		Cast();
		object buffs = SceneBuff.shopbuff;
		Assert.Equal(value, (float)buffs.GetType().GetField(field).GetValue(buffs), 5);
	}

	[Fact]
	public void MixingBaitInTheTray()
	{
		Boot();
		Open(gold: 100000, diamonds: 100);
		Send(Shop, "Yuer4ButtonClick");
		foreach (var (list, rows) in new[] { ("shangpinger", 11), ("zhiwudanbai", 11), ("dongwudanbai", 7), ("tianjiaji", 16) })
			Assert.Equal(rows, GameObject.Find(list).transform.childCount);
		// Row 5 twice then once back leaves 1; with rows 1, 21×3, 41, 42×2, 49 and 62 the mix
		// totals 1+1+3+1+2+1+1 = 10 parts.
		Row(5, "click", 2);
		Row(5, "subclick");
		Assert.Equal("1", TextOf("YuerCount5"));
		Row(1, "click");
		Row(21, "click", 3);
		Row(41, "click");
		Row(42, "click", 2);
		Row(49, "click");
		Row(62, "click");
		Assert.Equal("10", TextOf("YuerNowCounText"));
		Assert.Equal("螺丝青：0.70", TextOf("luoshiqingYuerText"));
		Row(63, "IconClick");
		Assert.Equal("添加剂，少量添加即可改变饵料风味。效果：稀有+0.1", TextOf("dhk_shopIconInfoText"));
		// The mask covers the tray for a moment and is gone within 0.35 s.
		Send("1/Button", "OnButtonClick");
		Assert.NotNull(GameObject.Find("PanelYuerMask"));
		Engine.RunFor(0.35f);
		Assert.Null(GameObject.Find("PanelYuerMask"));
		// The mix costs 8 diamonds and 8500 gold; while it blends, rows cannot be removed.
		Send(Shop, "BuyBoxButtonClick");
		Assert.Equal("8", TextOf("DiamondCounText1"));
		Assert.Equal("8500", TextOf("GoldCounText1"));
		Row(1, "subclick");
		Assert.Equal("饵料融合中，重配请重新开饵。", Toast());
		// Confirming takes diamonds 100 to 92 and gold 100000 to 91500, stocks 20 of good 3 and
		// saves luoshiqing 0.7.
		Send(Shop, "BuyYuerConfirm");
		Assert.Equal("开饵成功，库存20份", Toast());
		Assert.Equal(92, Game.var_diamond_int);
		Assert.Equal(91500, Game.var_gold_int);
		Assert.Equal("20", TextOf("shopGoodcountText3"));
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("YuerDaoJu_luoshiqing"), 5);
		Send(Shop, "Yuer4CloseButtonClick");
		Assert.Null(GameObject.Find("box_yuer"));
		// Reopening the tray with a mix in stock asks first; agreeing empties it and good 3 goes
		// to 0.
		Send(Shop, "Yuer4ButtonClick");
		Assert.NotNull(GameObject.Find("Yuer3ClickinfoBox"));
		Send(Shop, "Yuer3ClickinfoBoxYes");
		Assert.Equal("饵盘已清空！", Toast());
		Assert.Null(GameObject.Find("Yuer3ClickinfoBox"));
		Assert.Equal(0, PlayerPrefs.GetInt("shopGoods3_Count"));
	}

	[Theory]
	[InlineData(1, 2, "商品饵太多了"), InlineData(21, 3, "植物蛋白太多了"), InlineData(37, 3, "动物蛋白太多了"), InlineData(49, 2, "添加剂太多了")]
	public void EachListOfTheTrayHasItsCap(int limit, int cap, string message)
	{
		Boot();
		Open();
		Send(Shop, "Yuer4ButtonClick");
		// One click past the cap is refused, and the count stays at the cap both in its row and in
		// the total.
		Row(limit, "click", cap + 1);
		Assert.Equal(message, Toast());
		Assert.Equal(cap.ToString(), TextOf("YuerCount" + limit));
		Assert.Equal(cap.ToString(), TextOf("YuerNowCounText"));
	}

	[Fact]
	public void TheMixNeedsTenPartsAndCleaningEmptiesIt()
	{
		Boot();
		Open(diamonds: 100);
		Send(Shop, "Yuer4ButtonClick");
		// Row 42 three times minus one leaves 2, worth 0.30; the parts total 2+2+3+2 = 9, one
		// short of 10, so no buy box opens.
		Row(42, "click", 3);
		Row(42, "subclick");
		Assert.Equal("螺丝青：0.30", TextOf("luoshiqingYuerText"));
		Row(1, "click", 2);
		Row(21, "click", 3);
		Row(49, "click", 2);
		Send(Shop, "BuyBoxButtonClick");
		Assert.Equal("份数不满10", Toast());
		Assert.Null(GameObject.Find("BuyBox"));
		// Cleaning zeroes the value and the diamond price.
		Send(Shop, "YuerClean");
		Assert.Equal("螺丝青：0.00", TextOf("luoshiqingYuerText"));
		Assert.Equal("0", TextOf("DiamondCounText"));
	}

	[Fact]
	public void BuyingTheRecommendedBait()
	{
		Boot();
		// The recommended bait costs 35000 gold and 10 diamonds; 34999 is refused.
		Open(gold: 34999, diamonds: 10);
		Send(Shop, "OnTuiJianButtonClick");
		Assert.Equal("金额不足", Toast());
		Send("bj1", "addGold", 1);
		Send(Shop, "OnTuiJianButtonClick");
		Assert.Equal("购买成功！库存20份", Toast());
		Assert.Equal(0, Game.var_gold_int);
		Assert.Equal(0, Game.var_diamond_int);
		Assert.True(Get<Toggle>("ListToggle3").isOn);
		// The purchase ticks good 3 and saves big at 1.75.
		Assert.Equal(1.75f, PlayerPrefs.GetFloat("YuerDaoJu_big"));
		Send(Shop, "Yuer4ButtonClick");
		// After clearing the tray, YuerTuiJian fills it with the recommended parts; row 6 gets 1
		// of its list's cap of 2.
		Send(Shop, "Yuer3ClickinfoBoxYes");
		Send(Shop, "Yuer4ButtonClick");
		Send(Shop, "YuerTuiJian");
		Assert.Equal("1", TextOf("YuerCount6"));
		Assert.Equal("1/2", TextOf("shangpingernum1"));
	}

	[Fact]
	public void RefillsSetBaitAndAutoFishersAndRedrawTheShop()
	{
		Boot();
		Send("bj1", "ShowShop");
		// onerun_addfood1 sets good 1 to 50 and good 10 to 20, and the open shop shows the new
		// count.
		Send("yushibuff", "onerun_addfood1");
		Assert.Equal("50", TextOf("shopGoodcountText1"));
		Assert.Equal(20, PlayerPrefs.GetInt("shopGoods10_Count"));
		SceneBuff.shopGoods1.Count = 7;
		// subGoodsReturn writes the scene buff's count back to PlayerPrefs and the shop label.
		Send("yushibuff", "subGoodsReturn");
		Assert.Equal(7, PlayerPrefs.GetInt("shopGoods1_Count"));
		Assert.Equal("7", TextOf("shopGoodcountText1"));
	}

	[Fact]
	public void HelpAndClosingInTheFishingScene()
	{
		Boot();
		// In the fishing scene the shop button hides while the shop is open and returns when it
		// closes.
		Send("LoadingObject", "LoadNextLevel");
		Engine.RunFor(0.5f);
		Assert.NotNull(GameObject.Find("shopbutton"));
		Send("bj1", "ShowShop");
		Assert.Null(GameObject.Find("shopbutton"));
		Send(Shop, "HelpButtonClick");
		Assert.Equal("说明", TextOf("Dhk_ShuoMing/TextTitle"));
		Assert.StartsWith("鱼饵：", TextOf("Dhk_ShuoMing/TextContnet"));
		Send("Dhk_ShuoMing", "Close_Dhk_ShuoMing");
		Assert.Null(GameObject.Find("TextTitle"));
		Send(Shop, "CloseCanvas_shop");
		Assert.Null(GameObject.Find(Shop));
		Assert.NotNull(GameObject.Find("shopbutton"));
	}
}
