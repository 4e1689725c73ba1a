/*
 * The banner ads, the phone-bridge demo adcon, the click sound, the analytics calls and the
 * small scripts of the scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Xunit;

public class AdsAndSmallScriptsTests : LoggingTest
{
	/// <summary>
	/// Counts exact matches in the log, so repeated calls can be told apart by number.
	/// </summary>
	int Count(string line) => log.FindAll(l => l == line).Count;

	/// <summary>
	/// The log line written each time the banner is shown.
	/// </summary>
	const string Shown = "AnySDKAds.showAds(AD_TYPE_BANNER, 1)";

	[Fact]
	public void TheBannerIsPreloadedThenShownAfterFiveSecondsAndWhenReceived()
	{
		Boot();
		Assert.Equal(1, Count("AnySDKAds.setListener(AdsController, AdsExternalCall)"));
		Assert.Equal(1, Count("AnySDKAds.preloadAds(AD_TYPE_BANNER, 1)"));
		// No banner show at 4.3 s after boot, exactly one by 4.6 s.
		Engine.RunFor(4.3f);
		Assert.Equal(0, Count(Shown));
		Engine.RunFor(0.3f);
		Assert.Equal(1, Count(Shown));
		// A callback with code=0 shows the banner again; code=3 leaves the count at two.
		Send("AdsController", "AdsExternalCall", "code=0&msg=received");
		Assert.Equal(2, Count(Shown));
		Send("AdsController", "AdsExternalCall", "code=3&msg=other");
		Assert.Equal(2, Count(Shown));
	}

	[Fact]
	public void ThePhoneBridgeReachesThePhoneAndShowsItsAnswers()
	{
		Boot();
		Send("adcon", "ShowBannerAd");
		Assert.True(Phone.BannerShown);
		Send("adcon", "CloseBannerAd");
		Assert.False(Phone.BannerShown);
		Send("adcon", "ShowBannerAdStatic");
		Assert.True(Phone.BannerShown);
		Send("adcon", "kaiguan");
		// kaiguan reaches the phone activity with the argument 100.
		Assert.Contains("[phone] com.unity3d.player.UnityPlayerActivity.kaiguan(100)", log);
		Send("adcon", "test1");
		// test1 writes 146, test2 appends its argument to that text, and test3 resets it to 0.
		Assert.Equal("146", TextOf("Texttest1"));
		Send("adcon", "test2", "ok");
		Assert.Equal("146ok", TextOf("Texttest1"));
		Send("adcon", "test3");
		Assert.Equal("0", TextOf("Texttest1"));
	}

	[Fact]
	public void AButtonTapPlaysTheClickSoundAndDisablesTheButtonForHalfASecond()
	{
		Boot();
		Button button = Get<Button>("shopbutton");
		button.onClick.Invoke();
		// The click plays the anniu sound once.
		Assert.Equal(1, Count("Sound: anniu"));
		Assert.False(button.interactable);
		// Still disabled at 0.4 s, enabled again by 0.55 s.
		Engine.RunFor(0.4f);
		Assert.False(button.interactable);
		Engine.RunFor(0.15f);
		Assert.True(button.interactable);
	}

	[Fact]
	public void TheAnalyticsCallsOfTheOtherPartsReachTheirStandIns()
	{
		// Set before Boot, so the game starts with 98 as the total VIP spend.
		PlayerPrefs.SetInt("vipAllBuyMoney", 98);
		Boot();
		Assert.Equal(1, Count("AnySDKAnalytics.startSession()"));
		SignUp("player1");
		Assert.Contains("Umeng GA.Event(register, 1)", log);
		Assert.Contains("Umeng GA.ProfileSignIn(player1)", log);
		// With that total, Vipbuy 3 logs Bonus(0, Source6).
		Send("BmobPayConsole", "Vipbuy", 3);
		Assert.Contains("Umeng GA.Bonus(0, Source6)", log);
		FishingGame game = Get<FishingGame>("bj1");
		// One over the experience threshold at index 2, so the saved level-up reports level 2.
		game.var_WinFishWeight_int = game.var_level_num_exp[2] + 1;
		Send("bj1", "addfishweight");
		Send("bj1", "SaveAll");
		Send("bj1", "guanQiaJieShuosuo");
		Assert.Contains("Umeng GA.SetUserLevel(2)", log);
	}

	[Fact]
	public void TheSmallScriptsOfTheSceneStartWithoutError()
	{
		Boot();
		Assert.Equal(Get<bianshetest>("bianshe").player, GameObject.Find("player"));
		Assert.NotNull(GameObject.Find("shuichi_pos").transform.Find("fishitem(Clone)"));
		Assert.NotNull(Get<cloud>("cloud"));
		Assert.NotNull(Get<bird>("bird"));
		Assert.Same(Get<BmobPayConsole>("BmobPayConsole"), Get<PayButtonClick1>("PayButton").bmobpayvar);
		Assert.Contains("PlayMakerFSM jiacheng: event \"event\"", log);
		Send("heikeng_pos", "CreateHeiKengTop");
		Assert.NotNull(GameObject.Find("topHeiKeng_pos").transform.Find("HeiKengTop"));
		// The next scene's player is red until its scripts start: bianshetest whitens it.
		UnityEngine.SceneManagement.SceneManager.sceneLoaded += (scene, mode) => Get<SpriteRenderer>("player").color = Color.red;
		Send("LoadingObject", "LoadNextLevel");
		Assert.Equal(Color.white, Get<SpriteRenderer>("player").color);
		// No error line may appear anywhere in the run, from boot through the level load.
		Assert.DoesNotContain(log, l => l.StartsWith("Error"));
	}

	[Theory]
	[InlineData(typeof(MonoBehaviour), true), InlineData(typeof(FishingGame), true), InlineData(typeof(GameObject), false)]
	public void IsSameOrSubclassOfAnswersForTheTypeItsSubclassAndAnUnrelatedType(Type t, bool answer)
	{
		// True for the type itself and for a subclass, false for an unrelated type.
		Assert.Equal(answer, t.IsSameOrSubclassOf(typeof(MonoBehaviour)));
	}
}
