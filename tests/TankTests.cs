/*
 * Drives the fish tank through the FishItem on FishItemvar and the FishingGame on bj1. A catch
 * prices the fish, and stocking stores it in PlayerPrefs keys per kind. Opening rebuilds the grid,
 * and inspecting then selling pays out. Time passing is faked by backdating a kind's
 * StoreStartDate rather than waiting, and a restart rebuilds the tank from what PlayerPrefs kept.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The fish tank: a caught fish goes into the tank, grows, is inspected and sold.</summary>
public class TankTests : GameTest
{
	static FishItem Tank => Get<FishItem>("FishItemvar");
	static FishingGame Game => Get<FishingGame>("bj1");

	// The fishing graph picks a fish and sends it to FishInit.
	static void Catch(string fish) { Game.FishInit(Engine.FindAny(fish)); Engine.Frame(); }
	static void Stock(string fish) { Catch(fish); Tank.shuixiangButton.onClick.Invoke(); Engine.Frame(); }
	/// <summary>
	/// Closing first empties the grid, so ShuichiInit builds it afresh from the current saves.
	/// </summary>
	static void Open() { Send("FishItemvar", "CloseShuichi_pos"); Engine.FindAny("shuichi_pos").SetActive(true); Send("FishItemvar", "ShuichiInit"); }
	static void Inspect(int kind) => Send("FishItemvar", "ButtonClick", "shuichi_item_clone[" + kind + "]");
	static string Item(int kind, string path) => GameObject.Find("shuichi_item_clone[" + kind + "]").transform.Find(path).GetComponent<Text>().text;
	/// <summary>
	/// A negative count gives a future time, which the clock-set-back test uses as the last sale
	/// time.
	/// </summary>
	internal static string Ago(double minutes) => DateTime.Now.AddMinutes(-minutes).ToString("yyyy-MM-dd HH:mm:ss");
	// Time passes: the kind was stocked that many minutes ago.
	static void StockedAgo(int kind, double minutes) => PlayerPrefs.SetString("fish[" + kind + "].StoreStartDate", Ago(minutes));

	[Fact]
	public void CatchShowsTheTankPriceHoursAndDiamonds()
	{
		Boot();
		Catch("fish_1_1");
		Assert.Equal("300", TextOf("r_shui_gold"));
		Assert.Equal("/2时", TextOf("r_shui_maxhours"));
		Assert.False(Tank.r_shui_diamond.gameObject.activeSelf);
		Assert.True(Tank.shuixiangButton.interactable);
		Catch("fish_14_17");
		Assert.Equal("2400", TextOf("r_shui_gold"));
		Assert.Equal("+1", TextOf("r_shui_diamond"));
		Assert.Equal("/16时", TextOf("r_shui_maxhours"));
	}

	[Fact]
	public void TankButtonFollowsKindLimitFullTankAndKeepableKinds()
	{
		Boot();
		Catch("fish_21_24");
		Assert.Equal("0", TextOf("r_shui_gold"));
		Assert.False(Tank.shuixiangButton.interactable);
		// Three of kind 1 fill that kind's limit (shown later as 1/3 for one fish), so another
		// kind 1 catch is refused while kind 2 is still allowed.
		for (int n = 0; n < 3; n++) Stock("fish_1_1");
		Catch("fish_1_2");
		Assert.False(Tank.shuixiangButton.interactable);
		Catch("fish_2_4");
		Assert.True(Tank.shuixiangButton.interactable);
		// Lowering the capacity to the three already stocked makes the tank full; the click then
		// shows a toast and stores nothing.
		Game.var_ShuiChiMaxCount_int = 3;
		Catch("fish_2_4");
		Assert.False(Tank.shuixiangButton.interactable);
		Send("FishItemvar", "ShuiChuiButtonClick");
		Assert.Equal("水池已满", Toast());
		Assert.Equal(0, PlayerPrefs.GetInt("fish[2].StoreCount"));
	}

	[Fact]
	public void PondLevelsNeverSwitchTheTankButtonOn()
	{
		GamesManager.Instance.NowLevel = 120;
		Boot();
		Tank.shuixiangButton.interactable = false;
		Catch("fish_1_1");
		Assert.False(Tank.shuixiangButton.interactable);
	}

	[Fact]
	public void StockingSavesCountStartTimeAndRecordWeight()
	{
		Boot();
		Stock("fish_1_1");
		Assert.Equal(1, Tank.NowAllStoreCount);
		Assert.Equal(1, PlayerPrefs.GetInt("fish[1].Count"));
		Assert.Equal(1, PlayerPrefs.GetInt("fish[1].StoreCount"));
		Assert.Equal(Game.var_WinFishWeight_int, PlayerPrefs.GetInt("fish[1].MaxWeight"));
		Assert.True(DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("fish[1].StoreStartDate")) < TimeSpan.FromMinutes(1));
		Assert.Contains("1|1|1|120|", PlayerPrefs.GetString("shuiChiData"));
	}

	[Fact]
	public void OpeningTheTankShowsEachKindByItsState()
	{
		Boot();
		Stock("fish_1_1");
		Stock("fish_14_17");
		// 1000 minutes is past the 16 × 60 = 960 minutes that kind 14 needs, so it shows full
		// growth.
		StockedAgo(14, 1000);
		// A count with no stock makes kind 2 unlocked but empty; kind 3, never caught, stays
		// hidden and locked.
		PlayerPrefs.SetInt("fish[2].Count", 1);
		Open();
		Assert.Equal("???", Item(3, "Button/Text"));
		Assert.Equal("未解锁", Item(3, "Slider/Text"));
		Assert.Equal("未放养", Item(2, "Slider/Text"));
		// Two hours less the seconds the test took, so 58 or 59 minutes remain.
		Assert.Matches("^剩余1小时5[89]分$", Item(1, "Slider/Text"));
		Assert.Equal("1/3", Item(1, "Button/Text (1)"));
		Assert.Equal("成长已满", Item(14, "Slider/Text"));
		Assert.Equal("2400", Item(14, "Texthoursgold"));
		Assert.Equal("1", Item(14, "Texthoursdiamond"));
		Assert.Equal("总容量2/15", TextOf("TextShuiChiMaxCount"));
	}

	[Fact]
	public void InspectingAKindOpensTheDetailBox()
	{
		Boot();
		Stock("fish_1_1");
		int weight = Game.var_WinFishWeight_int;
		Stock("fish_14_17");
		StockedAgo(14, 1000);
		Open();
		// Kind 1 isn't grown yet, so the box asks to confirm an early sale and shows the recorded
		// weight.
		Inspect(1);
		Assert.True(GameObject.Find("chuichimessagebox").activeSelf);
		Assert.Equal("鲫鱼×1", TextOf("TextName"));
		Assert.Equal("成长值未满，确定售出吗？", TextOf("TextTs"));
		Assert.Equal(weight + "克", TextOf("Textdwzz"));
		Inspect(14);
		Assert.Equal("恭喜！成长已满,出售获得：", TextOf("TextTs"));
		Assert.Equal("2400金币 ×1  1钻石", TextOf("TextGoldDiamond"));
		Assert.Equal("1", TextOf("Texthoursdiamond"));
	}

	[Fact]
	public void SellingAGrownLongGrowerPaysGoldAndDiamondsAndEmptiesTheKind()
	{
		Boot();
		Stock("fish_14_17");
		StockedAgo(14, 1000);
		Open();
		Inspect(14);
		// The sale pays both amounts, empties the kind, frees the capacity and closes the box.
		Send("FishItemvar", "SellButtonClick");
		Assert.Equal("2400", TextOf("TextGold"));
		Assert.Equal("1", TextOf("TextDiamond"));
		Assert.Equal("出售成功！", Toast());
		Assert.Equal(0, PlayerPrefs.GetInt("fish[14].StoreCount"));
		Assert.Equal("未放养", Item(14, "Slider/Text"));
		Assert.Equal("总容量0/15", TextOf("TextShuiChiMaxCount"));
		Assert.False(Engine.FindAny("chuichimessagebox").activeSelf);
	}

	[Fact]
	public void AnEarlySalePaysTheGoldGrownSoFar()
	{
		Boot();
		Stock("fish_1_1");
		// 59.5 of kind 1's 120 minutes shows and pays 150, half its 300 price, with no diamond.
		StockedAgo(1, 59.5);
		Open();
		Assert.Equal("150", Item(1, "Texthoursgold"));
		Inspect(1);
		Send("FishItemvar", "SellButtonClick");
		Assert.Equal("150", TextOf("TextGold"));
		Assert.Equal("0", TextOf("TextDiamond"));
	}

	[Fact]
	public void SellingWithNoKindChosenSellsNothing()
	{
		Boot();
		Send("bj1", "addGold", 5);
		// Nothing was inspected, so the sale is refused: gold stays 5 and no sale time is saved.
		Send("FishItemvar", "SellButtonClick");
		Assert.Equal("资料载入出错，请检查网络，并重新打开水池", Toast());
		Assert.Equal("5", TextOf("TextGold"));
		Assert.False(PlayerPrefs.HasKey("fzb_savedatetime"));
	}

	[Fact]
	public void ClosingTheTankAndTheCapacityVipRaises()
	{
		// With entry 2 set to 1 in vipinfo, the capacity is 18 instead of 15.
		PlayerPrefs.SetString("vipinfo", "0=0|1=0|2=1|3=0|4=0|5=0|6=0");
		Boot();
		Assert.Equal(55, GameObject.Find("Panel_chichi_grid").transform.childCount);
		Assert.Equal("总容量0/18", TextOf("TextShuiChiMaxCount"));
		Send("FishItemvar", "CloseShuichi_pos");
		Assert.False(Engine.FindAny("shuichi_pos").activeSelf);
		Assert.Equal(0, Engine.FindAny("Panel_chichi_grid").transform.childCount);
	}

	[Fact]
	public void ClockSetBackBeforeTheLastSaleLocksInspectionAndCountsOncePerSession()
	{
		Boot();
		Stock("fish_1_1");
		Open();
		// A last sale time an hour ahead looks like a clock set back, which locks inspection.
		PlayerPrefs.SetString("fzb_savedatetime", Ago(-60));
		Inspect(1);
		Inspect(1);
		Assert.StartsWith("请勿作弊,已锁定", Dialog());
		// Each inspection adds a dialog, but the log counts only once and the lock is saved.
		Assert.Equal(2, GameObject.Find("DHK_Pos").transform.childCount);
		Assert.Equal(1, Game.fzbLog);
		Assert.Equal("true", PlayerPrefs.GetString("fishitemFZB"));
		Assert.False(Engine.FindAny("chuichimessagebox").activeSelf);
	}

	[Fact]
	public void ARestartKeepsTheTankWithKindSeventyAndTheRecordWeight()
	{
		Boot();
		Stock("fish_70_79");
		int weight = Game.var_WinFishWeight_int;
		Stock("fish_1_1");
		// Restart resets the engine and singletons over the same folder, so only saved values come
		// back, including kind 70's slot and weight.
		Restart();
		Assert.Equal("总容量2/15", TextOf("TextShuiChiMaxCount"));
		Assert.Equal("1/3", Item(70, "Button/Text (1)"));
		Assert.Equal(weight, PlayerPrefs.GetInt("fish[70].MaxWeight"));
		Inspect(70);
		Assert.Equal("蝠鲼×1", TextOf("TextName"));
		Assert.Equal(weight + "克", TextOf("Textdwzz"));
	}
}
