/*
 * Manages banner ads through the anysdk ads singleton. Start registers this component as the
 * listener, preloads a banner and schedules test5 to show it after five seconds. AdsExternalCall
 * shows the banner again whenever the SDK reports kAdsReceived.
 */
using UnityEngine;
using System.Collections.Generic;

public class AdsController : MonoBehaviour {

	private anysdk.AnySDKAds _instance;

	// Use this for initialization
	void Start () {
		_instance = anysdk.AnySDKAds.getInstance ();
		// The callback is given as a method name string, so renaming AdsExternalCall must be
		// matched here.
		_instance.setListener (this,"AdsExternalCall");   
		preloadAds ();
		Invoke ("test5", 5);
	}

	public void test5(){
		showAds ();
	}
    //广告完成状态回调
	private void AdsExternalCall(string msg)
	{
		Debug.Log ("============================================AdsExternalCall("+msg+")");
		Dictionary<string, string> mdict = anysdk.AnySDKUtil.stringToDictionary (msg);
		// Throws if the message lacks a code key or the code is not numeric.
		int code = System.Convert.ToInt32(mdict["code"]);
		string _msg = mdict["msg"];
		switch (code)
		{
		case (int)anysdk.AdsResultCode.kAdsReceived:
			showAds ();
			break;
		}
	}
	void OnDestroy()
	{
		
	}
	private void showAds()
	{
	
		Debug.Log ("进入showAds");
		if (_instance.isAdTypeSupported(anysdk.AdsType.AD_TYPE_BANNER))
		{
			_instance.showAds(anysdk.AdsType.AD_TYPE_BANNER, 1);
		}
	}
	private void hideAds()
	{
		if (_instance.isAdTypeSupported(anysdk.AdsType.AD_TYPE_BANNER))
		{
			_instance.hideAds(anysdk.AdsType.AD_TYPE_BANNER, 1);
		}
	}
	private void preloadAds()
	{
		if (_instance.isAdTypeSupported(anysdk.AdsType.AD_TYPE_BANNER))
		{
			_instance.preloadAds(anysdk.AdsType.AD_TYPE_BANNER, 1);
		}
	}
	// Update is called once per frame
	void Update () {

	}
}
