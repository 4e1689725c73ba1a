// Stand-in for the AnySDK framework for Unity (namespace anysdk): ads and analytics log what they are
// asked; billing (AnySDKIAP) has no payment service behind it, so every purchase ends unpaid and the
// listener the game set is told so ("code=1&msg=..." as AnySDK's listeners receive it).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace anysdk
{
	public enum AdsType { AD_TYPE_BANNER = 0 }
	public enum AdsResultCode { kAdsReceived = 0 }

	public class AnySDK
	{
		private static readonly AnySDK instance = new AnySDK();
		public static AnySDK getInstance() { return instance; }
	}

	public class AnySDKAnalytics
	{
		private static readonly AnySDKAnalytics instance = new AnySDKAnalytics();
		public static AnySDKAnalytics getInstance() { return instance; }
		public void startSession() { Debug.Log("AnySDKAnalytics.startSession()"); }
	}

	public class AnySDKAds
	{
		private static readonly AnySDKAds instance = new AnySDKAds();
		public static AnySDKAds getInstance() { return instance; }

		public void setListener(MonoBehaviour gameObject, string functionName)
		{
			Debug.Log("AnySDKAds.setListener(" + (gameObject ? gameObject.name : "null") + ", " + functionName + ")");
		}
		public bool isAdTypeSupported(AdsType adType) { return adType == AdsType.AD_TYPE_BANNER; }
		public void showAds(AdsType adType, int idx) { Debug.Log("AnySDKAds.showAds(" + adType + ", " + idx + ")"); }
		public void hideAds(AdsType adType, int idx) { Debug.Log("AnySDKAds.hideAds(" + adType + ", " + idx + ")"); }
		public void preloadAds(AdsType adType, int idx) { Debug.Log("AnySDKAds.preloadAds(" + adType + ", " + idx + ")"); }
	}

	public class AnySDKIAP
	{
		private const string PluginId = "iap_stub";   // the one payment plugin of this stand-in
		private const int kPayFail = 1;
		private static readonly AnySDKIAP instance = new AnySDKIAP();
		private MonoBehaviour listener;
		private string listenerMethod;
		private readonly Dictionary<string, string> orderIds = new Dictionary<string, string>();
		public static AnySDKIAP getInstance() { return instance; }

		public void setListener(MonoBehaviour gameObject, string functionName)
		{
			listener = gameObject; listenerMethod = functionName;
			Debug.Log("AnySDKIAP.setListener(" + (gameObject ? gameObject.name : "null") + ", " + functionName + ")");
		}

		public List<string> getPluginId() { return new List<string> { PluginId }; }

		public string getOrderId(string pluginId)
		{
			string id;
			return orderIds.TryGetValue(pluginId ?? "", out id) ? id : "";
		}

		public void payForProduct(Dictionary<string, string> info, string pluginId)
		{
			List<string> fields = new List<string>();
			foreach (KeyValuePair<string, string> kv in info) fields.Add(kv.Key + "=" + kv.Value);
			Debug.Log("AnySDKIAP.payForProduct({" + string.Join(", ", fields) + "}, " + pluginId + ")");
			string msg;
			if (pluginId != PluginId) msg = "unknown plugin " + pluginId;
			else {
				orderIds[pluginId] = DateTime.Now.ToString("yyyyMMddHHmmss") + Guid.NewGuid().ToString("N").Substring(0, 8);
				msg = "order " + orderIds[pluginId] + " not paid";
			}
			// Even a valid plugin always gets code 1 at once, posted to a later frame. AnySDK's
			// billing would open a payment and could answer with success.
			Answer(kPayFail, msg);
		}

		private void Answer(int code, string msg)
		{
			if (!listener) return;
			MonoBehaviour to = listener; string method = listenerMethod;
			string arg = "code=" + code + "&msg=" + msg;
			Debug.Log("AnySDKIAP answers " + method + "(" + arg + ")");
			Engine.Post(() => { if (to) to.gameObject.SendMessage(method, arg); });
		}
	}

	public static class AnySDKUtil
	{
		// "key=value&key=value" (the form of the listeners' messages) into a dictionary
		public static Dictionary<string, string> stringToDictionary(string msg)
		{
			Dictionary<string, string> dict = new Dictionary<string, string>();
			if (string.IsNullOrEmpty(msg)) return dict;
			foreach (string pair in msg.Split('&')) {
				int eq = pair.IndexOf('=');
				if (eq > 0) dict[pair.Substring(0, eq)] = pair.Substring(eq + 1);
				else if (pair.Length > 0) dict[pair] = "";
			}
			return dict;
		}
	}
}
