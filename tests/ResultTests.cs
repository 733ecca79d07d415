/*
 * Plays a race to its end and checks the Result scene: the panels shown for a pass or a fail, the
 * coins paid and the buttons that lead onward. A win on L1 pays 150 coins once, and Retry and Play
 * choose the level that is loaded next.
 */
using UnityEngine;
using Xunit;

public class ResultTests : Game
{
	[Fact]
	public void AWinPaysTheLevelsCoinsOnce()
	{
		PlayerPrefs.SetInt("COINS", 200);
		Race();
		Do("enter Finish Player", "wait 4");
		Assert.Equal("Result", Engine.Scene);
		Assert.True(Shown("Pass") && Shown("Play") && !Shown("Fail") && !Shown("Retry"));
		// 200 plus L1's 150 gives 350. The extra second checks that the pay is not added again.
		Assert.Equal(350, Pref("COINS"));
		Assert.Equal("350", Label("TotalCoins"));
		Assert.Equal("150", Label("EarnedCoins"));
		Do("wait 1");
		Assert.Equal(350, Pref("COINS"));
	}

	[Fact]
	public void ALossEarnsNothing()
	{
		PlayerPrefs.SetInt("AdNet", 1);
		PlayerPrefs.SetInt("Sound", 1);
		Race();
		Do("enter Finish Enemy", "wait 3");
		Assert.True(Shown("Fail") && Shown("Retry") && !Shown("Pass") && !Shown("Play"));
		Assert.Equal("0", Label("EarnedCoins"));
		Assert.False(Shown("Ad"));
		Assert.False(Find<AudioSource>("Fail").enabled);
		Do("key escape");
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void RetryReplaysTheLevelJustLost()
	{
		Race("L2");
		Do("enter Finish Enemy", "wait 3", "tap Retry", "wait 0.02");
		// L2 is stored as the zero-based index 1, and Retry keeps it, so Level2 loads again.
		Assert.Equal(1, Pref("Level"));
		Assert.Equal(1, Pref("MaxLevelNo"));
		Assert.True(Shown("Level2") && !Shown("Level1"));
	}

	[Fact]
	public void PlayGoesOnHomeGoesBackAndShareSwitches()
	{
		Race();
		Do("enter Finish Player", "wait 4", "tap Sharemnuu");
		Assert.True(Shown("ShareMenu") && !Shown("Status"));
		Do("tap ShareBack");
		Assert.True(Shown("Status") && !Shown("ShareMenu"));
		Do("tap Play", "wait 0.02");
		Assert.True(Shown("Level2"));
		Do("enter Finish Enemy", "wait 3", "tap Home");
		Assert.Equal("MainMenu", Engine.Scene);
	}
}
