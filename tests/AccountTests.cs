/*
 * Drives the account, save and version features of the booted game through messages, then checks
 * the results in on-screen texts, PlayerPrefs and the JSON tables kept under folder/bmob. Most
 * tests boot, register the default account with SignUp, and act through Send, Type and direct
 * calls on bj1 (FishingGame) and bmob_con. Rows are read straight from the .json files, so the
 * asserts see exactly what the save code wrote. Tests can also plant rows (Player, Write) before
 * the game reads them. Restart and PlayerPrefs.DeleteAll split one run into earlier and later
 * sessions, or into a second device.
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AccountTests : GameTest
{
	/// <summary>
	/// A string.Format template for the version response: {0} fills NetNewVersion, {1} QZGXStart
	/// and {2} PayOpen1, and each doubled brace comes out as a single JSON brace. For example,
	/// BootWith("2.0", "2", "1") stores ...NetNewVersion=2.0NetNewVersionEnd ... QZGXStart=2QZGXEnd
	/// ... PayOpen1Start=1PayOpen1End.
	/// </summary>
	const string Settings = "{{\"data\":{{\"results\":\"VresionStart=1.0VresionEnd NetNewVersion={0}NetNewVersionEnd UpdateStart=https://x/a.apkUpdateEnd QZGXStart={1}QZGXEnd " +
		"GongGaoStart=0|t|cGongGaoEnd PayOpen1Start={2}PayOpen1End\"}}";

	static FishingGame Game => Get<FishingGame>("bj1");
	static bmob_con Bmob => Get<bmob_con>("bmob_con");
	/// <summary>
	/// Goes through Engine.FindAny rather than GameObject.Find, so a hidden object is still found
	/// and reports activeSelf false instead of not being found at all.
	/// </summary>
	static bool Shown(string name) => Engine.FindAny(name).activeSelf;
	static void Open(params string[] panels) { foreach (string p in panels) Engine.FindAny(p).SetActive(true); }

	string Table(string table) => Path.Combine(folder, "bmob", table + ".json");
	/// <summary>
	/// A table whose file does not exist yet reads as an empty array, so
	/// Assert.Empty(Rows("_User")) holds before anyone has registered.
	/// </summary>
	JArray Rows(string table) => File.Exists(Table(table)) ? JArray.Parse(File.ReadAllText(Table(table))) : new JArray();
	/// <summary>
	/// First has no default here, so this throws unless a GameScore row for alice exists, which
	/// SignUp or a Write must have created.
	/// </summary>
	JObject MyRow() => (JObject)Rows("GameScore").First(r => (string)r["playerName"] == "alice");
	void Write(string table, JArray rows)
	{
		// File.WriteAllText throws when the folder is missing, so the bmob folder is created first
		// for the very first write.
		Directory.CreateDirectory(Path.GetDirectoryName(Table(table)));
		File.WriteAllText(Table(table), rows.ToString());
	}

	void Player(string name, int weight, int count)
	{
		JArray rows = Rows("GameScore");
		// The objectId is the name plus "id" (bob gives bobid); FindQueryWithCount later expects
		// demo_playerid from this.
		rows.Add(new JObject { ["objectId"] = name + "id", ["playerName"] = name, ["var_fishweight_int"] = weight, ["var_fishnum_int"] = count });
		Write("GameScore", rows);
	}

	void BootWith(string net, string qzgx, string payOpen)
	{
		// The response is planted in the respstring pref before Boot, so the version check at
		// start reads these three values.
		PlayerPrefs.SetString("respstring", string.Format(Settings, net, qzgx, payOpen));
		Global.instance.IsVersion = true;
		Boot();
	}

	[Fact]
	public void StartWithoutAccountPlaysLocallyAndChecksTheVersion()
	{
		Boot();
		Assert.Equal("100", TextOf("Texttili"));
		Assert.True(Shown("RedPion"));
		Assert.True(Global.instance.IsVersion);
		// With no planted response the boot still reports latest V1.0 and leaves the forced-update
		// button hidden.
		Assert.Equal("当前V1, 最新V1.0", TextOf("TextVersion"));
		Assert.Equal("公告", TextOf("GongGaoTitleText"));
		Assert.False(Shown("QZGXButton"));
		Assert.Equal(1, PlayerPrefs.GetInt("LoginPaySwitch"));
	}

	[Fact]
	public void SignUpRegistersCreatesTheBonusRowAndLoadsIt()
	{
		Boot();
		SignUp("alice", "alice");
		// A nickname equal to the password is refused before any _User row is written.
		Assert.Equal("昵称密码不能相同，请重试", Dialog());
		Assert.Empty(Rows("_User"));
		SignUp();
		Assert.StartsWith("恭喜！注册成功", Dialog());
		JObject row = MyRow();
		// The new GameScore row carries the sign-up bonus of 2000 gold, 150 stamina and 6
		// diamonds, and the HUD shows the same numbers.
		Assert.Equal(new[] { 2000, 150, 6 }, new[] { (int)row["var_gold_int"], (int)row["var_tili_int"], (int)row["var_diamond_int"] });
		Assert.Equal("2000", TextOf("TextGold"));
		Assert.Equal("150", TextOf("Texttili"));
		Assert.Equal("6", TextOf("TextDiamond"));
		Assert.True(PlayerPrefs.HasKey("objectid_local"));
		// The second sign-up runs on panels made visible again, and it reuses the name alice; it
		// must fail and leave a single user.
		Open("bmob_login", "Signup");
		SignUp("alice", "other12", "other@example.com");
		Assert.StartsWith("注册失败", Dialog());
		Assert.Single(Rows("_User"));
	}

	[Fact]
	public void LoginLoadsTheSaveAndAutoLoginFollowsTheSavedAccount()
	{
		Boot();
		SignUp();
		// DeleteAll drops the saved login, so after Restart the game is logged out and shows 0
		// gold until the password login.
		PlayerPrefs.DeleteAll();
		Restart();
		Assert.Equal("0", TextOf("TextGold"));
		Type("Text_login_user", "alice");
		Type("Text_login_password", "wrong12");
		Send("bmob_con", "Login");
		Assert.StartsWith("登录失败!请重试。", Dialog());
		Assert.False(Global.instance.isLogin);
		Type("Text_login_password", "secret1");
		Send("bmob_con", "Login");
		// The successful login needs game time to finish before its dialog and the loaded 2000
		// gold appear.
		Engine.RunFor(2);
		Assert.Equal("登录成功!", Dialog());
		Assert.Equal("2000", TextOf("TextGold"));
		// With prefs intact, Restart logs in again from the saved account; a changed
		// password_string makes that automatic login fail.
		Restart();
		Assert.True(Global.instance.isLogin);
		Assert.Equal("2000", TextOf("TextGold"));
		PlayerPrefs.SetString("password_string", "changed");
		Restart();
		Assert.StartsWith("登录失败,请输出正确的帐号与密码", Dialog());
		Assert.False(Global.instance.isLogin);
	}

	[Fact]
	public void ResetPasswordMailsAKnownAddressOnly()
	{
		Boot();
		SignUp();
		Open("bmob_login", "ResetPassword");
		Type("Text_ResetPassword_email", "nobody@example.com");
		Send("bmob_con", "ResetPassword");
		Assert.StartsWith("重置密码请求失败，请输入正确邮箱！", Dialog());
		Type("Text_ResetPassword_email", "alice@example.com");
		Send("bmob_con", "ResetPassword");
		Assert.Equal("重置密码邮件已发送，请进入邮箱收取，并重新登陆。", Dialog());
		// A successful reset records the mail in bmob/mail.txt; the unknown address above must not
		// get that far.
		Assert.Contains("to alice@example.com", File.ReadAllText(Path.Combine(folder, "bmob", "mail.txt")));
		Assert.False(Shown("bmob_login"));
	}

	[Fact]
	public void LogOutKeepsOnlyThePaySwitchAndTheCheatLockThenQuits()
	{
		Boot();
		SignUp();
		PlayerPrefs.SetString("fzb_savedatetime", "2024-05-01 00:00:00");
		PlayerPrefs.SetString("fishitemFZB", "true");
		Send("bmob_con", "logOut");
		Assert.Null(cn.bmob.io.BmobUser.CurrentUser);
		Assert.False(PlayerPrefs.HasKey("user_string"));
		// Logout overwrites the saved cheat-check time with 2020-01-01 instead of keeping the 2024
		// value, and keeps LoginPaySwitch at 1.
		Assert.Equal("2020-01-01 00:00:00", PlayerPrefs.GetString("fzb_savedatetime"));
		Assert.Equal(1, PlayerPrefs.GetInt("LoginPaySwitch"));
		// The quit request comes after the logout message: not yet after 0.3 s, but by 0.6 s.
		Engine.RunFor(0.3f);
		Assert.False(Engine.QuitRequested);
		Engine.RunFor(0.3f);
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void AccountPanelShowsThePlayerAndTheRightButtons()
	{
		Boot();
		// Before any sign-up the panel shows the not-logged-in name with only the login button.
		Send("bmob_con", "logingood");
		Assert.Equal("昵称：未登陆", TextOf("Text_logingoodname"));
		Assert.True(Shown("loginbutton"));
		Assert.False(Shown("logoutbutton"));
		SignUp();
		Open("bmob_login", "logingood");
		Send("bmob_con", "logingood");
		string[] texts = { "zt", "name", "mail", "wight", "level", "gold", "diamond", "tili", "fishnum" };
		// The expected texts come from the fresh bonus row: 2000 gold, 6 diamonds, stamina 150,
		// and zero catch weight and count.
		Assert.Equal(new[] { "当前：登陆成功", "昵称：alice", "邮箱：alice@example.com", "总渔获：0克", "等级：1", "金币：2000", "钻石：6", "体力：150/16", "总尾数：0条" },
			texts.Select(t => TextOf("Text_logingood" + t)));
		Assert.False(Shown("loginbutton"));
		Assert.False(Shown("btn_reg"));
		Assert.True(Shown("logoutbutton"));
	}

	[Fact]
	public void PurchaseSavesTheGameAndWritesTheLog()
	{
		Boot();
		SignUp();
		// Stamina pack 1 spends all 6 bonus diamonds for +20 stamina (150 to 170), saves the row
		// with LogUpdateNum 1, and writes one GameLog row with the same 170.
		Send("bj1", "buyTili", 1);
		JObject row = MyRow();
		Assert.Equal(new[] { 170, 0, 1 }, new[] { (int)row["var_tili_int"], (int)row["var_diamond_int"], (int)row["LogUpdateNum"] });
		Assert.Equal(170, (int)Rows("GameLog").Single()["var_tili_int"]);
	}

	[Fact]
	public void SaveIsRefusedWithoutAccountAllZeroOfflineOrRollingBack()
	{
		Boot();
		Game.addGold(10);
		// Without an account the save writes no GameLog row.
		Send("bmob_con", "UpdateGame");
		Assert.Empty(Rows("GameLog"));
		SignUp();
		// With gold set to 0 the save is refused with error 006.
		Game.var_gold_int = 0;
		Send("bmob_con", "UpdateGame");
		Assert.StartsWith("错误006", Dialog());
		Game.var_gold_int = 5;
		// Offline, the save only shows the upload-failed toast.
		Application.stubReachable = false;
		Send("bmob_con", "UpdateGame");
		Assert.Equal("数据上传失败，请重启游戏", Toast());
		Application.stubReachable = true;
		Send("bmob_con", "AutoLogin");
		Engine.RunFor(2);
		Game.var_fishnum_int = 10;
		// A count of 10 is saved, then a fresh session tries to save 5; that drop is refused with
		// the anomaly dialog, the row keeps 10, and GameLog keeps its single row.
		Send("bmob_con", "UpdateGame");
		Restart();
		Engine.RunFor(2);
		Game.var_fishnum_int = 5;
		Send("bmob_con", "UpdateGame");
		Assert.Equal("数据异常，请重启游戏，或联系客服5", Dialog());
		Assert.Equal(10, (int)MyRow()["var_fishnum_int"]);
		Assert.Single(Rows("GameLog"));
	}

	[Fact]
	public void LoginOnAnotherDeviceLoadsEveryValueAndShopItem()
	{
		Boot();
		SignUp();
		Game.var_fishnum_int = 7;
		Game.var_fishweight_int = 3300;
		Game.vipAllBuyMoney = 30;
		Game.vipinfo = "0=1|1=0|2=0|3=0|4=0|5=0|6=0";
		Game.fzbLog = 2;
		PlayerPrefs.SetInt("shopGoods5_Count", 3);
		PlayerPrefs.SetInt("shopGoods18_Count", 2);
		PlayerPrefs.SetInt("shopGoods18_IsSelect", 1);
		Send("bmob_con", "UpdateGame");
		// The cheat counter is pushed separately, and one frame lets the push finish before
		// DeleteAll wipes every local value.
		Bmob.UpdateFZBLog();
		Engine.Frame();
		PlayerPrefs.DeleteAll();
		Restart();
		Type("Text_login_user", "alice");
		Type("Text_login_password", "secret1");
		Send("bmob_con", "Login");
		Engine.RunFor(3);
		// Every value must have come back from the server row, because DeleteAll left nothing
		// local to load.
		Assert.Equal(new[] { 2000, 150, 6, 7, 3300, 30, 2 }, new[] { Game.var_gold_int, Game.var_tili_int, Game.var_diamond_int,
			Game.var_fishnum_int, Game.var_fishweight_int, Game.vipAllBuyMoney, Game.fzbLog });
		Assert.StartsWith("0=1|", PlayerPrefs.GetString("vipinfo"));
		var buff = Get<yushibuff>("yushibuff");
		Assert.Equal(new[] { 3, 2, 1 }, new[] { buff.shopGoods5.Count, buff.shopGoods18.Count, buff.shopGoods18.IsSelect });
		// Loading the shop items writes them back to PlayerPrefs as well as to the yushibuff
		// items.
		Assert.Equal(new[] { 3, 1 }, new[] { PlayerPrefs.GetInt("shopGoods5_Count"), PlayerPrefs.GetInt("shopGoods18_IsSelect") });
	}

	[Fact]
	public void ServerGiftBecomesDiamondsOnce()
	{
		Boot();
		SignUp();
		JArray rows = Rows("GameScore");
		// A score placed on the player's row becomes diamonds on the next start (6 + 30 = 36), and
		// the score is reset to 0 so it is not given twice.
		rows[0]["score"] = 30;
		Write("GameScore", rows);
		Restart();
		Engine.RunFor(2);
		Assert.Equal("恭喜！钻石+30", Dialog());
		Assert.Equal("36", TextOf("TextDiamond"));
		Assert.Equal(0, (int)MyRow()["score"]);
	}

	[Theory]
	[InlineData("2.0", "1", "1", true, false, 1)]
	[InlineData("1.0", "1", "1", false, false, 1)]
	[InlineData("2.0", "2", "1", false, true, 1)]
	[InlineData("1.0", "0", "2", false, true, 0)]
	[InlineData("1.0", "0", "0", false, false, 0)]
	public void VersionSettingsChooseUpdateButtonForcedDialogAndPaySwitch(string net, string qzgx, string payOpen, bool button, bool forced, int paySwitch)
	{
		// The rows pin each combination: 2.0/1/1 shows only the update button; 1.0/1/1 shows
		// nothing; 2.0/2 forces the dialog; 1.0/0/2 also forces it, with the pay switch at 0;
		// 1.0/0/0 shows nothing, with the switch at 0.
		BootWith(net, qzgx, payOpen);
		Assert.Equal(button, Shown("QZGXButton"));
		Assert.Equal(forced, Shown("dhk_oknot_Version"));
		// A forced dialog must not offer its close button.
		if (forced) Assert.False(Shown("oknotcloseButton"));
		Assert.Equal(paySwitch, PlayerPrefs.GetInt("LoginPaySwitch"));
		Assert.Equal("当前V1, 最新V" + net, TextOf("TextVersion"));
		Assert.False(Shown("gonggao"));
	}

	[Fact]
	public void VersionDownOpensTheUpdateAddress()
	{
		Boot();
		Send("bmob_con", "VersionDown");
		// The download address is taken from bmob_con's UpdateUrl, together with the install
		// toast.
		Assert.Equal("https://example.com/download/latest.apk", Bmob.UpdateUrl);
		Assert.Equal("请下载安装", Toast());
	}

	[Fact]
	public void LeaderboardsRankByWeightAndCountAmongBigCatchers()
	{
		BootWith("1.0", "0", "0");
		Send("bmob_con", "topf5");
		// Before any catch the leaderboard is refused with the level-4 message.
		Assert.Equal("4级解锁排行榜功能。", Dialog());
		Player("bob", 9000, 6000);
		Player("carl", 5000, 9000);
		// dan has by far the most weight but only 100 fish, and appears in neither list.
		Player("dan", 99999, 100);
		PlayerPrefs.SetString("respstring", string.Format(Settings, "1.0", "0", "1"));
		SignUp();
		Game.var_fishweight_int = 7000;
		Game.var_fishnum_int = 5500;
		// Saving 7000 g and 5500 fish puts alice above the level gate and onto both boards.
		Send("bmob_con", "UpdateGame");
		Send("bmob_con", "topf5");
		Engine.RunFor(2);
		Assert.Equal("我的排名:【3】，重量:7000，条数:5500", TextOf("Text_myscore"));
		string[] Names(string list) => Enumerable.Range(0, GameObject.Find(list).transform.childCount)
			.Select(i => GameObject.Find(list).transform.GetChild(i).Find("TextTopData2").GetComponent<Text>().text).ToArray();
		// By weight, bob (9000) leads alice (7000) and carl (5000); by count, carl (9000) leads
		// bob (6000) and alice (5500).
		Assert.Equal(new[] { "bob", "alice", "carl" }, Names("Panel_top_parent2"));
		Assert.Equal(new[] { "carl", "bob", "alice" }, Names("Panel_top_parent3"));
		Assert.False(Shown("Panel_loading"));
		Send("bmob_con", "CloseTop");
		Assert.Null(GameObject.Find("Panel_top(Clone)"));
	}

	[Fact]
	public void NetworkChecksStopPurchasesOfflineOrWhenNotLoggedIn()
	{
		Boot();
		SignUp();
		Application.stubReachable = false;
		// isNet reads Application.stubReachable, so this one flag turns the game offline.
		Assert.False(Bmob.isNet());
		Send("bj1", "buyTili", 1);
		Assert.Equal("请检测网络,再重试", Toast());
		// After Restart(false) the purchase is refused with the login toast, and the diamonds stay
		// at the bonus 6.
		Restart(false);
		Send("bj1", "buyTili", 1);
		Assert.Equal("需要登陆", Toast());
		Assert.Equal(6, Game.var_diamond_int);
	}

	[Fact]
	public void PanelButtonsCloseCheckTheUserWriteAndCount()
	{
		// demo_player's row is written before alice's exists.
		Player("demo_player", 1, 1);
		Boot();
		SignUp();
		cn.bmob.io.BmobUser.LogOut();
		// Called straight after LogOut this reports not logged in, while the message sent a second
		// later finds a logged-in user again.
		Bmob.gotCurrentUser();
		Assert.False(Global.instance.isLogin);
		Engine.RunFor(1);
		Send("bmob_con", "gotCurrentUser");
		Assert.True(Global.instance.isLogin);
		Send("bmob_con", "arraytest");
		// arraytest writes its ten-element array into a row of the top table.
		Assert.Equal("[0,2,0,3,0,0,0,0,0,0]", Rows("top").Single()["arraytest"].ToString(Newtonsoft.Json.Formatting.None));
		Send("bmob_con", "FindQueryWithCount");
		// The query stores demo_player's objectId in objid.
		Assert.Equal("demo_playerid", Bmob.objid);
		Open("bmob_login");
		Send("bmob_con", "CloseAllLoginBox");
		Assert.False(Shown("bmob_login"));
	}
}
