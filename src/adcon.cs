/*
 * Bridges to Android by fetching the current Unity activity from UnityPlayer on every call and
 * invoking Java methods on it by name. These cover showing and closing the banner, a toggle called
 * with 100, and tests that write an int returned from Java into the Texttest1 text. test2 appends
 * a given string to that same text.
 */
using UnityEngine;
using UnityEngine.UI;

public class adcon : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}

	public void ShowBannerAd(){
		AndroidJavaClass _class = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject _activity = _class.GetStatic<AndroidJavaObject>("currentActivity");
		_activity.Call("ShowBannerAd",string.Empty);
	}
	public void ShowBannerAdStatic()
	{
		AndroidJavaClass _class = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject _activity = _class.GetStatic<AndroidJavaObject>("currentActivity");
		// CallStatic invokes a static Java method on the activity, unlike the instance calls that
		// Call makes in the other methods.
		_activity.CallStatic ("ShowBannerAdStatic");
	}
	public void kaiguan()
	{
		AndroidJavaClass _class = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject _activity = _class.GetStatic<AndroidJavaObject>("currentActivity");
		_activity.Call ("kaiguan", 100);
	}

	public void CloseBannerAd(){
		AndroidJavaClass _class = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject _activity = _class.GetStatic<AndroidJavaObject>("currentActivity");
		_activity.Call("CloseBannerAd");
	}

//两个整形变量 传到android中然后计算结果返回给U3D的text
		public void test1()
	{
		AndroidJavaClass _class = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject _activity = _class.GetStatic<AndroidJavaObject>("currentActivity");
		int result = _activity.Call<int>("test1", 56,90);
		print(result.ToString() + "get result");
		Text t = GameObject.Find ("Texttest1").GetComponent<Text> ();
		t.text = result.ToString ();
	}
	//unity直接调用带返回参数的方法
	public void test3()
	{
		AndroidJavaClass _class = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject _activity = _class.GetStatic<AndroidJavaObject >("currentActivity");
		// Calls test1 with no arguments, so this needs a Java overload of test1 that takes no
		// parameters and returns an int.
		int result = _activity.Call<int>("test1");
		Text t = GameObject.Find ("Texttest1").GetComponent<Text> ();
		t.text =  result.ToString ();
	}
	//传递字符串过来并显示
	public void test2(string s)
	{
		Text t = GameObject.Find ("Texttest1").GetComponent<Text> ();
		// Appends rather than replaces, so repeated calls accumulate text.
		t.text = t.text + s;
	}
 
}
