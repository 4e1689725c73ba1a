/*
 * Test support: each test class gets a fresh stand-ins' folder and a fresh engine, and a test boots
 * the game through its start as the host does.
 */
using System;
using System.IO;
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
	protected void Restart() { Fresh(); Boot(); }

	protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
	protected static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;
	protected static void Send(string name, string method, object arg = null)
	{
		if (arg == null) GameObject.Find(name).SendMessage(method); else GameObject.Find(name).SendMessage(method, arg);
		Engine.Frame();
	}

	public void Dispose()
	{
		Engine.Reset();
		try { Directory.Delete(folder, true); } catch (IOException) { }
	}
}
