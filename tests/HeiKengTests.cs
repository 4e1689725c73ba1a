/*
 * The pond competition (heikeng): the pond list, the pay box, paying and entering the pond's fishing
 * scene, the 50-fish count and its upload, the ranking from the cloud's "HeiKengTop" and the prize.
 * Ranking rows are written into the cloud replacement's store dated yesterday (the function ranks
 * only the rows uploaded yesterday); a new day is the saved day of year set back by one.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts from Player or Boot, steps the game by sending messages to named objects and
/// running frames, then checks visible texts, PlayerPrefs, the active scene and the HeiKengTable
/// JSON file that the upload, the claim and the ranking read and write.
/// </summary>
public class HeiKengTests : GameTest
{
	/// <summary>
	/// Looked up afresh on every read and never cached, so each use after a Restart does a new
	/// lookup.
	/// </summary>
	static FishingGame Game => Get<FishingGame>("bj1");
	/// <summary>
	/// Day of year for yesterday; on 1 January this is 365 or 366, last year's final day, not 0.
	/// Writing it to a saved day key makes saved progress look one day old.
	/// </summary>
	static int Yesterday => DateTime.Today.AddDays(-1).DayOfYear;

	/// <summary>
	/// Reads a label inside the pay box under the heikeng object; if heikeng or the path is
	/// missing, Find returns null and the call throws instead of returning a value.
	/// </summary>
	static Text PayText(string path) => GameObject.Find("heikeng").transform.Find("HeikengPayBox/dhk_oknot_gold/" + path).GetComponent<Text>();

	// A player (signed up if given an account) who has landed enough weight for level 5, with the shop's choice of bait and rod.
	void Player(int weight = 1300, int gold = 0, int rod = 4, string account = null)
	{
		Boot();
		if (account != null) SignUp(account);
		// SaveAll follows the two assignments so PlayerPrefs holds them; tests that Restart later,
		// such as the next-day one that sets gold to 5000 and expects 0 after the fee, get these
		// values back.
		Game.var_fishweight_int = weight;
		Game.var_gold_int = gold;
		Game.SaveAll();
		Send("bj1", "guanQiaJieShuosuo");
		// Basic bait (good 1) and the auto fisher (good 10) are unticked and good 2 is ticked,
		// which the rod theory shows passes every pond's bait and auto-fisher rules; a test that
		// ticks good 1 or 10 afterwards meets those refusals.
		PlayerPrefs.SetInt("shopGoods1_IsSelect", 0);
		PlayerPrefs.SetInt("shopGoods2_IsSelect", 1);
		PlayerPrefs.SetInt("shopGoods10_IsSelect", 0);
		// Exactly one of these twelve rods ends up ticked, the one equal to rod: rod 7 sets
		// shopGoods7_IsSelect to 1 and the other eleven to 0. A rod not in the list leaves all
		// twelve unticked.
		foreach (int g in new[] { 4, 5, 6, 7, 8, 9, 16, 17, 18, 19, 20, 21 }) PlayerPrefs.SetInt("shopGoods" + g + "_IsSelect", g == rod ? 1 : 0);
	}

	/// <summary>
	/// The 0.2 s of frames lets work started by the click run before the caller looks for the list.
	/// </summary>
	static void OpenList() { Send("heikeng_pos", "ButtonClick"); Engine.RunFor(0.2f); }

	static void Enter(int level)
	{
		// The list is opened first so the pond button named HeiKengyuanChild_ plus the level (120
		// to 124) can be found; the half second after buying is what the tests wait for before
		// checking the scene switch to build index 1.
		OpenList();
		Send("HeiKengyuanChild_" + level, "buttonclick");
		Send("heikeng", "BuyButtonClick");
		Engine.RunFor(0.5f);
	}

	static int Fish(int count)
	{
		int weight = 0;
		for (int i = 0; i < count; i++)
		{
			// Each pass hands fish_1_3 to FishInit and reads the weight it set before the next
			// fish replaces it, then bumps the pond's count; the returned sum lets the upload test
			// compare weight_HK. Fish(49) then Fish(1) adds up all fifty weights.
			GameObject.Find("bj1").SendMessage("FishInit", Engine.FindAny("fish_1_3"));
			weight += Game.var_WinFishWeight_int;
			Send("HeiKengTable", "HeiKengFishNumAdd");
		}
		return weight;
	}

	/// <summary>
	/// The JSON array of HeiKengTable rows under the test folder; uploads, claims and the ranking
	/// read and change it.
	/// </summary>
	string Store => Path.Combine(folder, "bmob", "HeiKengTable.json");
	/// <summary>
	/// A missing file counts as no rows, so Cloud() is empty before the first upload.
	/// </summary>
	JObject[] Cloud() => File.Exists(Store) ? JArray.Parse(File.ReadAllText(Store)).Cast<JObject>().ToArray() : new JObject[0];

	void Rows(params (string id, string name, int pond, int weight, int time, string gc, int bonus)[] rows)
	{
		// The bmob folder may not exist yet if nothing has written to it.
		Directory.CreateDirectory(Path.GetDirectoryName(Store));
		// Yesterday at the current clock time, in the store's yyyy-MM-dd HH:mm:ss form; every row
		// gets it for both createdAt and updatedAt.
		string yesterday = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss");
		// Replaces the whole file rather than adding to it; each row gets fishnum_HK 50, and the
		// tuple maps id to objectId, pond to level_HK, gc to GCObject and bonus to IsGetBonus.
		File.WriteAllText(Store, new JArray(rows.Select(r => new JObject {
			["objectId"] = r.id, ["createdAt"] = yesterday, ["updatedAt"] = yesterday, ["playerName"] = r.name, ["fishnum_HK"] = 50,
			["level_HK"] = r.pond, ["weight_HK"] = r.weight, ["timeSpend_HK"] = r.time, ["GCObject"] = r.gc, ["IsGetBonus"] = r.bonus })).ToString());
	}

	/// <summary>
	/// Runs a whole second of frames before any row is read.
	/// </summary>
	static void OpenRanking() { Send("heikeng_pos", "IndexHeiKengTopButtonClick"); Engine.RunFor(1); }

	/// <summary>
	/// Pond is 1 to 5, as in level_HK, not the level 120 to 124; rank is 1-based, so rank 1 is
	/// child 0.
	/// </summary>
	static Transform Row(int pond, int rank) => GameObject.Find("HeiKengTopprent" + pond).transform.GetChild(rank - 1);
	/// <summary>
	/// Fields 1 to 5 hold rank, name, weight, time and prize, as the ranking test shows.
	/// </summary>
	static string RowText(int pond, int rank, int field) => Row(pond, rank).Find("TextTopData" + field).GetComponent<Text>().text;

	[Fact]
	public void PondListShowsFeesLocksAndTodaysTicket()
	{
		Player();
		// Today's day plus IsBuyList_0 = 122 record a ticket bought today for pond 122, which then
		// shows 开放中 in place of its fee.
		PlayerPrefs.SetInt("savedateday_hk_int", DateTime.Today.DayOfYear);
		PlayerPrefs.SetInt("IsBuyList_0", 122);
		Game.vipAllBuyMoney = 98;
		OpenList();
		Assert.Equal(5, GameObject.Find("heikeng/Panel/list").transform.childCount);
		Assert.Equal("5000", TextOf("HeiKengyuanChild_120/yuan_bg/KengFeiText"));
		Assert.Equal("1号坑", TextOf("HeiKengyuanChild_120/yuan_bg/Text"));
		Assert.Equal("10000", TextOf("HeiKengyuanChild_121/yuan_bg/KengFeiText"));
		// Pond 123 shows no fee, only its unlock line.
		Assert.Equal("", TextOf("HeiKengyuanChild_123/yuan_bg/KengFeiText"));
		Assert.Equal("30级或VIP4解锁", TextOf("HeiKengyuanChild_123/shuo/shuoImage/HeiKengClildVIPText"));
		Assert.Equal("开放中", TextOf("HeiKengyuanChild_122/yuan_bg/KengFeiText"));
		Assert.Equal("40级或VIP5解锁", TextOf("HeiKengyuanChild_124/shuo/shuoImage/HeiKengClildVIPText"));
	}

	[Theory]
	[InlineData(61, 1, false, "5级开放")]
	[InlineData(1300, 0, false, "5级开放")]
	[InlineData(61, 0, true, null)]
	public void ListOpensFromLevelFiveWithPaymentsOpenOrForVip(int weight, int paySwitch, bool vip, string refusal)
	{
		// Weight 61 is below level 5 and is refused even with payments open; weight 1300 reaches
		// level 5 but the pay switch is off; VIP opens the list at weight 61 with the switch off.
		Player(weight);
		PlayerPrefs.SetInt("LoginPaySwitch", paySwitch);
		GamesManager.Instance.isVIP = vip;
		OpenList();
		if (refusal == null) Assert.NotNull(GameObject.Find("heikeng"));
		else { Assert.Null(GameObject.Find("heikeng")); Assert.Equal(refusal, Toast()); }
	}

	[Fact]
	public void ListNeedsTheLoginAndTheNetwork()
	{
		Player(account: "carp01");
		// With no network the toast asks to check it, ahead of any login check.
		Application.stubReachable = false;
		OpenList();
		Assert.Equal("请检测网络,再重试", Toast());
		// After Restart(false) the toast becomes the login refusal, so the network check no longer
		// stops it, and the list is still not built.
		Restart(false);
		OpenList();
		Assert.Equal("需要登陆", Toast());
		Assert.Null(GameObject.Find("heikeng"));
	}

	[Fact]
	public void ChoosingAPondShowsThePayBoxOrRefusesALockedOne()
	{
		// Rod 7 and a ticked auto fisher break pond 120's rules; the pay box marks the rod line in
		// red.
		Player(rod: 7);
		PlayerPrefs.SetInt("shopGoods10_IsSelect", 1);
		OpenList();
		// Pond 121 is locked for this player, so no pay box appears.
		Send("HeiKengyuanChild_121", "buttonclick");
		Assert.Equal("未达到解锁条件", Toast());
		Assert.Null(GameObject.Find("HeikengPayBox"));
		Send("HeiKengyuanChild_120", "buttonclick");
		// Choosing a pond stores its level as NowLevel before any payment.
		Assert.Equal(120, GamesManager.Instance.NowLevel);
		Assert.Equal("碳素竿及以下竿", PayText("glodimg/XianGanText").text);
		Assert.Equal(Color.red, PayText("glodimg/XianGanText").color);
		Assert.Equal(Color.red, PayText("glodimg/jingzhi").color);
		Assert.Equal(Color.white, PayText("glodimg/shangpinger").color);
		Assert.Equal("鲫鱼、鲤鱼", PayText("glodimg/YuZhongText").text);
		Assert.Equal("5000", PayText("glodimg/KengFeiText").text);
		Assert.Equal("购买", PayText("Button/Text").text);
	}

	[Fact]
	public void PayingTakesTheFeeOnceADayAndEntersThePond()
	{
		// 6000 gold minus pond 120's 5000 fee leaves 1000.
		Player(gold: 6000);
		Enter(120);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(1000, Game.var_gold_int);
		Assert.Equal("bg7(Clone)", GameObject.Find("bg_pos").transform.GetChild(0).name);
		// The pond timer starts from zero on first entry.
		Assert.StartsWith("00:00:00.", TextOf("DateTimerText"));
		// Same day after a restart: the ticket is remembered, the button says 进入, and no fee is
		// taken again.
		Restart();
		OpenList();
		Assert.Equal("开放中", TextOf("HeiKengyuanChild_120/yuan_bg/KengFeiText"));
		Send("HeiKengyuanChild_120", "buttonclick");
		Assert.Equal("进入", PayText("Button/Text").text);
		Assert.Equal("已买票", PayText("glodimg/KengFeiText").text);
		Send("heikeng", "BuyButtonClick");
		Engine.RunFor(0.5f);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(1000, Game.var_gold_int);
	}

	[Fact]
	public void YesterdaysTicketIsGoneAndShortGoldIsRefused()
	{
		// 4999 is one short of the 5000 fee; the ticket saved for yesterday is discarded, key and
		// all, so the fee is asked again and refused.
		Player(gold: 4999);
		PlayerPrefs.SetInt("savedateday_hk_int", Yesterday);
		PlayerPrefs.SetInt("IsBuyList_0", 120);
		Enter(120);
		Assert.Equal("金币不足", Toast());
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(4999, Game.var_gold_int);
		Assert.False(PlayerPrefs.HasKey("IsBuyList_0"));
	}

	[Theory]
	[InlineData(120, 6, 0, 0, null)]
	[InlineData(120, 7, 0, 0, "请换竿：碳素竿(及以下竿)")]
	[InlineData(121, 9, 0, 0, "请换竿：纳米硼竿(及以下竿)")]
	[InlineData(122, 16, 0, 0, "请换竿：钛金竿(及以下竿)")]
	[InlineData(123, 17, 0, 0, "请换竿：大物师 (及以下竿)")]
	[InlineData(124, 17, 0, 0, null)]
	[InlineData(124, 18, 0, 0, "请换竿：水乡鲤 (及以下竿)")]
	[InlineData(124, 4, 1, 0, "限饵：中级鱼饵、商品饵")]
	[InlineData(124, 4, 0, 1, "不能使用：自动钓鱼器")]
	public void BaitAutoFisherAndRodAboveThePondsLimitAreRefused(int level, int rod, int basicBait, int autoFisher, string refusal)
	{
		// Ample gold and a spend of 500 keep the fee and the locks from deciding, so only rod,
		// bait and auto fisher do. Rod 17 passes pond 124 but not 123, and rod 18 fails 124.
		Player(gold: 200000, rod: rod);
		Game.vipAllBuyMoney = 500;
		PlayerPrefs.SetInt("shopGoods1_IsSelect", basicBait);
		PlayerPrefs.SetInt("shopGoods10_IsSelect", autoFisher);
		Enter(level);
		Assert.Equal(refusal == null ? 1 : 0, SceneManager.GetActiveScene().buildIndex);
		if (refusal != null) Assert.Equal(refusal, Toast());
	}

	[Fact]
	public void FiftiethFishUploadsTheDaysResult()
	{
		Player(gold: 6000, account: "carp02");
		Enter(120);
		int weight = Fish(49);
		// Forty-nine fish only count; nothing reaches the store until the fiftieth.
		Assert.Equal("49", TextOf("FishNum50Text"));
		Assert.Empty(Cloud());
		Engine.RunFor(6);
		weight += Fish(1);
		Engine.RunFor(0.2f);
		JObject row = Cloud().Single();
		Assert.Equal(50, (int)row["fishnum_HK"]);
		Assert.Equal(weight, (int)row["weight_HK"]);
		// level_HK holds the pond number: pond level 120 is stored as 1.
		Assert.Equal(1, (int)row["level_HK"]);
		Assert.Equal((int)Get<HeiKengTable>("HeiKengTable").timeSpend, (int)row["timeSpend_HK"]);
		Assert.Equal("carp02", (string)row["playerName"]);
		Assert.Equal(PlayerPrefs.GetString("GCObjectNet"), (string)row["GCObject"]);
		Assert.StartsWith("坑冠赛数据上传成功，请明天在排行榜查看。", Dialog());
		// A fifty-first fish does not upload a second row.
		Fish(1);
		Engine.RunFor(0.2f);
		Assert.Single(Cloud());
	}

	[Fact]
	public void CountAndTimerAreKeptTodayAndStartAfreshNextDay()
	{
		Player(gold: 6000);
		Enter(120);
		Fish(3);
		// Four seconds after three fish; a restart on the same day keeps both the count and more
		// than three seconds of time.
		Engine.RunFor(4);
		Restart();
		Enter(120);
		Assert.Equal("3", TextOf("FishNum50Text"));
		Assert.True(Get<HeiKengTable>("HeiKengTable").timeSpend > 3, "" + Get<HeiKengTable>("HeiKengTable").timeSpend);
		// Moving the pond's saved day and the ticket day to yesterday makes the next entry a new
		// day: time and count restart and the 5000 fee is charged again, 5000 to 0.
		PlayerPrefs.SetInt("HeiKengTables1_saveDateDayForYear", Yesterday);
		PlayerPrefs.SetInt("savedateday_hk_int", Yesterday);
		Game.var_gold_int = 5000;
		Game.SaveAll();
		Restart();
		Enter(120);
		Assert.True(Get<HeiKengTable>("HeiKengTable").timeSpend < 1);
		Fish(1);
		Assert.Equal("1", TextOf("FishNum50Text"));
		Assert.Equal(0, Game.var_gold_int);
	}

	[Fact]
	public void RankingShowsEachPondsTopFive()
	{
		Player();
		// Pond 1 has bob at 1200 and ann at 900, so bob ranks first though listed second; 95 s
		// shows as 1分35秒 and 3725 s as 1时2分5秒 (3600 + 120 + 5).
		Rows(("a1", "ann", 1, 900, 3725, "g1", 0), ("b1", "bob", 1, 1200, 95, "g2", 0), ("c1", "cid", 3, 500, 60, "g3", 0), ("d1", "dan", 2, 800, 60, "g4", 0));
		JObject[] stored = Cloud();
		// dan's row, the fourth, is moved to two days ago, so pond 2 ranks nothing.
		stored[3]["createdAt"] = DateTime.Now.AddDays(-2).ToString("yyyy-MM-dd HH:mm:ss");
		File.WriteAllText(Store, new JArray(stored).ToString());
		OpenRanking();
		Assert.Equal(new[] { "1", "bob", "1200", "1分35秒", "50钻" }, Enumerable.Range(1, 5).Select(f => RowText(1, 1, f)));
		Assert.Equal(new[] { "2", "ann", "900", "1时2分5秒", "40钻" }, Enumerable.Range(1, 5).Select(f => RowText(1, 2, f)));
		Assert.True(Row(1, 1).Find("TextTopData1/ImageHuangGuan").gameObject.activeSelf);
		// Row objects are named objectId, GCObject, IsGetBonus and prize joined by underscores;
		// b1_g2_0_50 is bob's row with the 50-diamond first prize.
		Assert.Equal("b1_g2_0_50", Row(1, 1).name);
		Assert.Equal("cid", RowText(3, 1, 2));
		Assert.Equal(0, GameObject.Find("HeiKengTopprent2").transform.childCount);
	}

	[Fact]
	public void PrizeTableGivesEachPondsFivePlaces()
	{
		// Prize per pond (row) and place (column): pond 1 pays 50 down to 10, pond 5 pays 150 down
		// to 80.
		int[][] prizes = { new[] { 50, 40, 30, 20, 10 }, new[] { 75, 50, 40, 30, 20 }, new[] { 100, 70, 60, 50, 40 },
			new[] { 125, 90, 80, 70, 60 }, new[] { 150, 110, 100, 90, 80 } };
		Player();
		// Six rows per pond with weights 999 down to 994, so r1 is heaviest and r6 falls outside
		// the top five.
		Rows(Enumerable.Range(1, 5).SelectMany(p => Enumerable.Range(1, 6).Select(r => ("p" + p + "r" + r, "n", p, 1000 - r, 60, "g", 0))).ToArray());
		OpenRanking();
		for (int p = 1; p <= 5; p++)
		{
			Assert.Equal(5, GameObject.Find("HeiKengTopprent" + p).transform.childCount);
			for (int r = 1; r <= 5; r++)
			{
				Assert.Equal("p" + p + "r" + r + "_g_0_" + prizes[p - 1][r - 1], Row(p, r).name);
				Assert.Equal(prizes[p - 1][r - 1] + "钻", RowText(p, r, 5));
			}
		}
	}

	[Fact]
	public void TooFewResultsRetryThenSayComeBackAfterMidnight()
	{
		Player();
		// One row is too few to rank: the dialog appears, no ranking object is built and the retry
		// counter ends back at 0.
		Rows(("a1", "ann", 1, 900, 60, "g1", 0));
		OpenRanking();
		Assert.Equal("无法拉取排行，请24点后再来查看", Dialog());
		Assert.Null(GameObject.Find("HeiKengTop"));
		Assert.Equal(0, Get<bmob_con>("bmob_con").RetryCount);
	}

	[Fact]
	public void ChampionClaimsTheirPrizeOnce()
	{
		Player(account: "carp03");
		// The player's own GCObjectNet goes into the winning row so the click counts as theirs.
		string me = PlayerPrefs.GetString("GCObjectNet");
		Rows(("a1", "carp03", 1, 1200, 60, me, 0), ("b1", "bob", 1, 900, 60, "other", 0));
		int diamonds = Game.var_diamond_int;
		OpenRanking();
		// Bob's row, with the 40 prize, belongs to someone else, so clicking it only toasts.
		Send("b1_other_0_40", "userClick");
		Assert.Equal("点击自已名次，领取奖励", Toast());
		Assert.Equal(diamonds, Game.var_diamond_int);
		// Kept so the rows can be restored after the failed claim.
		string rows = File.ReadAllText(Store);
		File.WriteAllText(Store, "[]");   // the cloud refuses the claim: the row is gone
		Send("a1_" + me + "_0_50", "userClick");
		Engine.RunFor(0.5f);
		Assert.Equal(diamonds, Game.var_diamond_int);
		Assert.True(Get<Button>("a1_" + me + "_0_50").interactable);
		File.WriteAllText(Store, rows);
		// With the rows back the claim adds the 50 diamonds, disables the button and sets
		// IsGetBonus to 1 in the store.
		Send("a1_" + me + "_0_50", "userClick");
		Engine.RunFor(0.5f);
		Assert.Equal(diamonds + 50, Game.var_diamond_int);
		Assert.Equal("恭喜！ 50钻石,领取成功！", Dialog());
		Assert.False(Get<Button>("a1_" + me + "_0_50").interactable);
		Assert.Equal(1, (int)Cloud().Single(r => (string)r["objectId"] == "a1")["IsGetBonus"]);
		// After a restart the row's name carries bonus 1, and clicking it shows 已领取 in a floating
		// text under gold_pos without paying again.
		Restart();
		OpenRanking();
		Send("a1_" + me + "_1_50", "userClick");
		Transform piao = GameObject.Find("gold_pos").transform;
		Assert.Contains("已领取", Enumerable.Range(0, piao.childCount).Select(i => piao.GetChild(i).Find("Text_piao_box2").GetComponent<Text>().text));
		Assert.Equal(diamonds + 50, Game.var_diamond_int);
	}
}
