/*
 * Test support: each test gets a fresh stand-ins' folder and a fresh engine, and a test boots
 * the game through its start as the host does.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected readonly string folder = Path.Combine(Path.GetTempPath(), "fishing-tests-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		StubFolder.Path = folder;
		Fresh();
	}

	/// <summary>A new run of the player over the same stand-ins' folder.</summary>
	protected void Fresh()
	{
		Engine.Reset();
		cn.bmob.io.BmobUser.LogOut();
		GamesManager.Instance = new GamesManager();
		Global.instance = new Global();
		Application.stubReachable = true;
		Phone.PaidForTests = false;
	}

	protected void Boot() { Engine.Boot(); Engine.RunFor(0.5f); }
	/// <summary>A new run of the player (the SDK's session lives in memory only), offline if told so.</summary>
	protected void Restart(bool online = true) { Fresh(); Application.stubReachable = online; Boot(); }

	protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
	protected static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;
	protected static void Send(string name, string method, object arg = null)
	{
		if (arg == null) GameObject.Find(name).SendMessage(method); else GameObject.Find(name).SendMessage(method, arg);
		Engine.Frame();
	}

	/// <summary>The text of that name in the newest child of a holder (DHK_Pos, gold_pos).</summary>
	protected static string Last(string parent, string text)
	{
		Transform t = GameObject.Find(parent).transform;
		return t.GetChild(t.childCount - 1).Find(text).GetComponent<Text>().text;
	}
	/// <summary>The newest toast (open_xxk_piao2) under gold_pos, or null.</summary>
	protected static string Toast() =>
		GameObject.Find("gold_pos").transform.Cast<Transform>().LastOrDefault(t => t.name == "piao_box2(Clone)")?.Find("Text_piao_box2").GetComponent<Text>().text;
	protected static string Dialog() => Last("DHK_Pos", "OkDhkText");

	protected static void Type(string field, string value) => (GameObject.Find(field) ?? Engine.FindAny(field)).GetComponent<Text>().text = value;
	protected static void SignUp(string name = "alice", string password = "secret1", string mail = "alice@example.com")
	{
		Type("Text_signup_user", name);
		Type("Text_signup_password", password);
		Type("Text_signup_email", mail);
		Send("bmob_con", "Signup");
		Engine.RunFor(3);
	}

	public void Dispose()
	{
		Engine.Reset();
		try { Directory.Delete(folder, true); } catch (IOException) { }
	}
}
