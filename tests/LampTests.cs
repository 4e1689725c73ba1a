using UnityEngine;
using Xunit;

public class LampTests : GameTest
{
	[Fact]
	public void LampShowsOnLevelTwoAndHidesOnPondLevelWithoutTheItem()
	{
		var go = new GameObject("Deng");
		var deng = go.AddComponent<Deng>();
		GamesManager.Instance.NowLevel = 2;
		Assert.True(deng.DengShow());
		Assert.True(go.activeSelf);
		GamesManager.Instance.NowLevel = 150;
		Assert.False(deng.DengShow());
		Assert.False(go.activeSelf);
		Assert.False(GamesManager.Instance.isDengShow);
	}
}
