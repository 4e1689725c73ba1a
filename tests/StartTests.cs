/*
 * Boots the game through its start and checks the first screen: the first-run gift and hint, the
 * values a second run reads back from PlayerPrefs, the background picked by level, and the effects
 * switch removing scenery.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void FirstStartShowsTheGiftAndTheFirstHint()
	{
		Boot();
		Assert.Equal("100", TextOf("Texttili"));
		Assert.Equal("0", TextOf("TextGold"));
		Assert.Equal("0", TextOf("TextDiamond"));
		Assert.Equal("请点击任意位置抛竿", TextOf("TextDeng"));
		// The gift fills 100 of shopGoods1 and 20 of shopGoods10, and marks both as selected in
		// PlayerPrefs.
		var buff = Get<yushibuff>("yushibuff");
		Assert.Equal(100, buff.shopGoods1.Count);
		Assert.Equal(20, buff.shopGoods10.Count);
		Assert.Equal(1, PlayerPrefs.GetInt("shopGoods1_IsSelect"));
		Assert.Equal(1, PlayerPrefs.GetInt("shopGoods10_IsSelect"));
		Assert.Equal(1, Get<FishingGame>("bj1").var_level_num);
		Assert.Equal("1", TextOf("LevelText"));
		Assert.Equal("0%", TextOf("Text_expbfb"));
	}

	[Fact]
	public void SecondStartShowsWhatTheFirstSavedNotTheGiftAgain()
	{
		Boot();
		Send("bj1", "addGold", 500);
		// Written straight to PlayerPrefs, so the restart must read 40 back rather than grant the
		// gift of 100 again.
		PlayerPrefs.SetInt("shopGoods1_Count", 40);
		Restart();
		Assert.Equal("500", TextOf("TextGold"));
		Assert.Equal("100", TextOf("Texttili"));
		Assert.Equal(40, PlayerPrefs.GetInt("shopGoods1_Count"));
	}

	[Theory]
	[InlineData(1, "bg1"), InlineData(10, "bg2"), InlineData(15, "bg3"), InlineData(25, "bg4"), InlineData(35, "bg5"),
		InlineData(100, "bg6"), InlineData(120, "bg7"), InlineData(124, "bg11"), InlineData(110, null)]
	public void BackgroundFollowsTheLevelRange(int level, string background)
	{
		// Set before Boot so the start reads it; level 110 falls in none of the ranges and spawns
		// no background.
		GamesManager.Instance.NowLevel = level;
		Boot();
		var bg = GameObject.Find("bg_pos").transform;
		if (background == null) Assert.Equal(0, bg.childCount);
		else Assert.Equal(background + "(Clone)", bg.GetChild(0).name);
	}

	[Fact]
	public void EffectsOffRemovesCloudAndBird()
	{
		Global.instance.isTXOpen = false;
		Boot();
		Assert.Null(GameObject.Find("cloud"));
		Assert.Null(GameObject.Find("bird"));
	}
}
