/*
 * Exercises the MainMenu scene by tapping its buttons and checking which panels are shown, which
 * PlayerPrefs keys are written and how the coins are charged. Some tests write prefs and then call
 * Host.Start again, so that the menu reads them when it loads. The store tests switch the stub
 * purchase client between unpaid and paid answers.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : Game
{
	[Fact]
	public void PanelsSwitchAndEscapeQuitsFromTheMainPanel()
	{
		Assert.True(Shown("MainSelection") && Shown("intro"));
		Assert.False(Shown("LevelSelection") || Shown("SettingsMenu") || Shown("StoreMenu") || Shown("ShareMenu") || Shown("TrainSel1") || Shown("Loading"));
		Do("tap MenuPlay");
		Assert.True(Shown("LevelSelection"));
		Assert.False(Shown("intro") || Shown("MainSelection"));
		Do("key escape");
		Assert.True(Shown("MainSelection") && Shown("intro"));
		Do("tap MenuPlay", "tap LevelSelBack");
		Assert.True(Shown("MainSelection") && !Shown("LevelSelection"));
		Do("tap SettingsButton");
		Assert.True(Shown("SettingsMenu") && !Shown("MainSelection"));
		Do("tap SettingsBack");
		Assert.True(Shown("MainSelection") && !Shown("SettingsMenu"));
		Do("tap SettingsButton", "tap Home");
		Assert.True(Shown("MainSelection") && !Shown("SettingsMenu"));
		Do("tap StoreBtn");
		Assert.True(Shown("StoreMenu") && !Shown("MainSelection"));
		Do("tap Storebackbtn");
		// The store's back button leads to LevelSelection, not to MainSelection. Escape then
		// returns to the main panel, and a second escape from there quits.
		Assert.True(Shown("LevelSelection") && !Shown("StoreMenu"));
		Do("key escape");
		Assert.Contains("OpenURL https://", Printed("tap MoreGames"));
		Do("key escape");
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void MuteStoresSoundAndSwapsTheButtons()
	{
		Do("tap SettingsButton", "tap MuteSound");
		Assert.Equal(1, Pref("Sound"));
		Assert.False(Shown("Audio") || Shown("MuteSound"));
		Assert.True(Shown("UnMute"));
		Do("tap UnMute");
		Assert.Equal(0, Pref("Sound"));
		Assert.True(Shown("Audio") && Shown("MuteSound") && !Shown("UnMute"));
	}

	[Fact]
	public void ShareStoresTheChosenNetwork()
	{
		Do("tap SettingsButton", "tap ShareBtn");
		string[] networks = { "Facebook", "Instagram", "Youtube", "Twitter" };
		for (int i = 0; i < networks.Length; i++) {
			Do("tap " + networks[i]);
			// The networks are numbered from 1 in tap order: Facebook 1 through Twitter 4.
			Assert.Equal(i + 1, Pref("Social"));
		}
		Do("tap ShareBtnBack");
		Assert.True(Shown("SettingsMenu") && !Shown("ShareMenu"));
	}

	[Fact]
	public void LevelsPastTheNextOneAreLocked()
	{
		Do("tap MenuPlay");
		// With MaxLevelNo 0, L2 is open and L3 is dimmed to 0.8 with its collider off, so the tap
		// finds nothing and the panel stays.
		Assert.Equal(1f, Find<UISprite>("L2").alpha);
		Assert.Equal(0.8f, Find<UISprite>("L3").alpha);
		Assert.False(Find<BoxCollider>("L20").enabled);
		Assert.Contains("nothing to tap", Printed("tap L3"));
		Assert.True(Shown("LevelSelection"));
		Do("tap L2");
		Assert.Equal(1, Pref("Level"));
		Assert.True(Shown("TrainSel1"));
	}

	[Fact]
	public void TheLockFollowsMaxLevelNoUpToTheLastButton()
	{
		// Levels up to MaxLevelNo plus 2 are open: 3 opens L5 but not L6. 19 would reach L21, so
		// the unlock stops at L20, the last button.
		PlayerPrefs.SetInt("MaxLevelNo", 3);
		Host.Start();
		Do("tap MenuPlay");
		Assert.True(Find<BoxCollider>("L5").enabled);
		Assert.False(Find<BoxCollider>("L6").enabled);
		PlayerPrefs.SetInt("MaxLevelNo", 19);
		Host.Start();
		Do("tap MenuPlay");
		Assert.True(Find<BoxCollider>("L20").enabled);
	}

	[Fact]
	public void TheCarouselShowsPricesOrPlay()
	{
		Do("tap MenuPlay", "tap L1", "tap next1");
		Assert.Equal(1, Pref("TrainSelect"));
		// Train 1 costs 500. The Buying test pays it from 600 and is left with 100, while 400 is
		// refused and keeps all 400.
		Assert.Equal("500", Label("Cost"));
		Assert.True(Shown("buy1") && !Shown("PlayNow"));
		Do("tap prev1");
		Assert.Equal(0, Pref("TrainSelect"));
		Assert.True(Shown("PlayNow") && !Shown("Cost"));
		PlayerPrefs.SetInt("train2", 1);
		Do("tap next1", "tap next2");
		Assert.Equal(2, Pref("TrainTex"));
		Assert.True(Shown("PlayNow") && !Shown("buy2"));
		// TrainTex follows the last owned train shown, while TrainSelect follows the carousel
		// position.
		Do("tap prev2", "tap next2");
		Assert.Equal(2, Pref("TrainSelect"));
		Do("key escape");
		Assert.True(Shown("LevelSelection") && !Shown("TrainSel1"));
		// Escape only walks back one panel at a time from train selection and never quits from
		// there.
		Do("tap L1", "key escape", "key escape", "key escape");
		Assert.True(Shown("LevelSelection") && !Engine.Quit);
		Do("tap L1", "tap TrainSelBack");
		Assert.True(Shown("LevelSelection"));
	}

	[Fact]
	public void BuyingATrainTakesItsCost()
	{
		PlayerPrefs.SetInt("COINS", 400);
		Do("tap MenuPlay", "tap L1", "tap next1");
		Assert.Contains("NOt Enough COins", Printed("tap buy1"));
		Assert.Equal(400, Pref("COINS"));
		Assert.Equal(0, Pref("train1"));
		PlayerPrefs.SetInt("COINS", 600);
		Do("tap buy1");
		Assert.Equal(100, Pref("COINS"));
		Assert.Equal(1, Pref("train1"));
		Assert.Equal(1, Pref("TrainTex"));
		Assert.True(Shown("PlayNow"));
	}

	[Fact]
	public void TheStoreAnswersUnpaid()
	{
		Do("tap MenuPlay", "tap L1", "tap UnlockAllTrainBtn");
		Assert.True(Shown("StoreMenu"));
		Do("tap Storebackbtn", "tap UnlockAllLevelBtn", "tap adspack", "tap levelspack", "tap trainspack", "tap coinspack");
		// With unpaid answers, every pack leaves its key at 0, so the sum is 0 and the Ad object
		// stays.
		Assert.Equal(0, Pref("AdNet") + Pref("MaxLevelNo") + Pref("train1") + Pref("COINS"));
		Assert.True(Shown("Ad"));
	}

	[Fact]
	public void PaidPacksUnlock()
	{
		AndroidInAppPurchaseManager.Client.AnswerPaid = true;
		Do("tap StoreBtn", "tap adspack", "tap levelspack", "tap trainspack", "tap coinspack");
		Assert.Equal(1, Pref("AdNet"));
		Assert.False(Shown("Ad"));
		Assert.Equal(20, Pref("MaxLevelNo"));
		Assert.Equal(3, Pref("train1") + Pref("train2") + Pref("train3"));
		Assert.Equal(10000, Pref("COINS"));
	}

	[Fact]
	public void TheCoinsLabelShowsCoins()
	{
		PlayerPrefs.SetInt("COINS", 250);
		// One frame is enough for the label to pick up the coin count written directly to prefs.
		Do("wait 0.02");
		Assert.Equal("250", Label("Coins"));
	}

	[Fact]
	public void PlayNowShowsLoadingThenLoadsTheRace()
	{
		Do("tap MenuPlay", "tap L1");
		// Calling PlayNow directly shows Loading at once. The scene change is applied only after
		// the next frame.
		Find<MainMenuController>("MainMenu").PlayNow();
		Assert.True(Shown("Loading"));
		Do("wait 0.02");
		Assert.Equal("GamePlay", Engine.Scene);
	}
}
