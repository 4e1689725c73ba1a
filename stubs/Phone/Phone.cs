// Stand-in for the phone's side of the game, reached through AndroidJavaClass/AndroidJavaObject: the
// Android activity that UnityPlayer.currentActivity gives (the game's own Java code: its pay channel
// U2APay / OrderIsGet / U2AsaveorderIdinfo / SubmitOrders_Android, the banner ads, test1) and the Bmob
// pay SDK class c.b.Unity (init, pay, query, installPlugin). Every call is logged. Answers come as the
// Java side's UnitySendMessage would bring them: on the next frame, SendMessage(method, string) to the
// GameObject of that name. No payment service is behind it: orders are made, kept in the stand-ins'
// folder (phone.txt), and stay unpaid.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Phone
{
	// Test-only: a query of an order made then answers it paid. Nothing in the game or the host sets it.
	public static bool PaidForTests;
	public static bool BannerShown { get; private set; }

	private const string UnityPlayer = "com.unity3d.player.UnityPlayer";
	private const string Activity = "com.unity3d.player.UnityPlayerActivity";
	private const string PaySdk = "c.b.Unity";
	private const string ActivityAnswersTo = "BmobPayConsole";   // the object the activity's Java code answers
	private const string WxPlugin = "bp_wx.db";                  // WeChat pay needs it installed
	private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	private class Order { public string Id, Kind; public int Num; public bool Delivered; }
	private class State { public List<Order> Orders = new List<Order>(); public List<string> Plugins = new List<string>(); }

	internal static object GetStatic(string cls, string field)
	{
		Debug.Log("[phone] " + cls + "." + field);
		if (cls == UnityPlayer && field == "currentActivity") return new AndroidJavaObject(Activity);
		Debug.Log("[phone] no static field " + cls + "." + field);
		return null;
	}

	internal static object Receive(string cls, bool isStatic, string method, object[] args)
	{
		if (args == null) args = new object[] { null };
		Debug.Log("[phone] " + cls + (isStatic ? "::" : ".") + method + "(" + Show(args) + ")");
		if (cls == Activity) return ActivityCall(method, args);
		if (cls == PaySdk && isStatic) return PaySdkCall(method, args);
		Debug.Log("[phone] nothing answers " + cls + "." + method);
		return null;
	}

	private static object ActivityCall(string method, object[] a)
	{
		State s;
		Order o;
		switch (method) {
		case "U2APay":   // (product, money, WeChat?, diamonds, info): a new order on the game's pay channel
			s = Load();
			o = NewOrder(s, "u2a", Int(a, 3));
			Save(s);
			Answer(ActivityAnswersTo, "A2UorderId", o.Id);
			return null;
		case "OrderIsGet":   // status of the last order not yet delivered; with none, no answer
			o = Load().Orders.FindLast(x => x.Kind == "u2a" && !x.Delivered);
			if (o != null) Answer(ActivityAnswersTo, "A2Uquery", PaidForTests ? "SUCCESS|" + o.Num : o.Id + "|NOTPAY");
			return null;
		case "U2AsaveorderIdinfo":   // the game has given the order's diamonds: the order is done
			s = Load();
			o = s.Orders.FindLast(x => x.Kind == "u2a" && !x.Delivered);
			if (o != null) { o.Delivered = true; Save(s); }
			return null;
		case "SubmitOrders_Android":   // (merchant, game's order id, money, product, info, url, way): nobody pays it
			return null;
		case "ShowBannerAd":
		case "ShowBannerAdStatic":
			BannerShown = true;
			return null;
		case "CloseBannerAd":
			BannerShown = false;
			return null;
		case "kaiguan":   // the ads switch: logged only
			return null;
		case "test1":   // the sum of its numbers (0 when called with none)
			int sum = 0;
			foreach (object x in a) sum += Convert.ToInt32(x, Inv);
			return sum;
		}
		Debug.Log("[phone] the activity has no method " + method + ": no answer");
		return null;
	}

	private static object PaySdkCall(string method, object[] a)
	{
		State s;
		Order o;
		switch (method) {
		case "init":   // (app id)
			return null;
		case "installPlugin":   // (plugin file)
			s = Load();
			if (!s.Plugins.Contains(Str(a, 0))) s.Plugins.Add(Str(a, 0));
			Save(s);
			return null;
		case "pay": {   // (activity, name, description, price, alipay?, answer-to object, request code)
			string to = Str(a, 5);
			int req = Int(a, 6);
			s = Load();
			if (!Bool(a, 4) && !s.Plugins.Contains(WxPlugin)) {
				Answer(to, "Fail", Json(-3, "pay", req, "", "WeChat pay plugin not installed"));
				return null;
			}
			o = NewOrder(s, "bmob", 0);
			Save(s);
			Answer(to, "PayCallback", o.Id);
			if (!PaidForTests) Answer(to, "Fail", Json(-2, "pay", req, o.Id, "NOTPAY"));
			return null; }
		case "query": {   // (activity, order id, answer-to object, request code); unknown order, no answer
			string to = Str(a, 2);
			int req = Int(a, 3);
			o = Load().Orders.Find(x => x.Kind == "bmob" && x.Id == Str(a, 1));
			if (o == null) { Debug.Log("[phone] no order " + Str(a, 1) + ": no answer"); return null; }
			if (PaidForTests) Answer(to, "Succeed", Json(0, "query", req, o.Id, "SUCCESS"));
			else Answer(to, "Fail", Json(-2, "query", req, o.Id, "NOTPAY"));
			return null; }
		}
		Debug.Log("[phone] " + PaySdk + " has no method " + method + ": no answer");
		return null;
	}

	private static Order NewOrder(State s, string kind, int num)
	{
		Order o = new Order { Id = DateTime.Now.ToString("yyyyMMddHHmmss") + Guid.NewGuid().ToString("N").Substring(0, 8), Kind = kind, Num = num };
		s.Orders.Add(o);
		return o;
	}

	// {"code":N,"callback":"...","request":R,"orderId":"...","msg":"..."}: Fail reads N between code": and ,"callback
	private static string Json(int code, string callback, int request, string orderId, string msg)
	{
		return "{\"code\":" + code + ",\"callback\":\"" + callback + "\",\"request\":" + request
			+ ",\"orderId\":\"" + orderId + "\",\"msg\":\"" + msg + "\"}";
	}

	private static void Answer(string to, string method, string arg)
	{
		Debug.Log("[phone] answers " + to + "." + method + "(" + arg + ")");
		if (string.IsNullOrEmpty(to)) return;
		Engine.Post(() => { GameObject go = GameObject.Find(to); if (go) go.SendMessage(method, arg); });
	}

	private static string FilePath()
	{
		Directory.CreateDirectory(StubFolder.Path);
		return Path.Combine(StubFolder.Path, "phone.txt");
	}

	private static State Load()
	{
		State s = new State();
		string path = FilePath();
		if (!File.Exists(path)) return s;
		foreach (string line in File.ReadAllLines(path)) {
			string[] f = line.Split('|');
			if (f[0] == "plugin" && f.Length == 2) s.Plugins.Add(f[1]);
			if (f[0] == "order" && f.Length == 5)
				s.Orders.Add(new Order { Id = f[1], Kind = f[2], Num = int.Parse(f[3], Inv), Delivered = f[4] == "1" });
		}
		return s;
	}

	private static void Save(State s)
	{
		List<string> lines = new List<string>();
		foreach (string p in s.Plugins) lines.Add("plugin|" + p);
		foreach (Order o in s.Orders)
			lines.Add(string.Join("|", "order", o.Id, o.Kind, o.Num.ToString(Inv), o.Delivered ? "1" : "0"));
		File.WriteAllLines(FilePath(), lines);
	}

	private static string Str(object[] a, int i) { return i < a.Length && a[i] != null ? Convert.ToString(a[i], Inv) : null; }
	private static int Int(object[] a, int i) { return i < a.Length && a[i] != null ? Convert.ToInt32(a[i], Inv) : 0; }
	private static bool Bool(object[] a, int i) { return i < a.Length && a[i] != null && Convert.ToBoolean(a[i], Inv); }

	private static string Show(object[] args)
	{
		string[] s = new string[args.Length];
		for (int i = 0; i < args.Length; i++)
			s[i] = args[i] == null ? "null" : args[i] is string ? "\"" + args[i] + "\"" : Convert.ToString(args[i], Inv);
		return string.Join(", ", s);
	}
}
