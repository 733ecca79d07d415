/*
 * Drives the GamePlay scene through the host's tap, key, wait and trigger commands (enter, stay,
 * exit, hit), then checks scene objects, PlayerPrefs keys and the car's gear state. Each test
 * starts from the base class's reset, so the race is usually reached through Race or Launch. Gauge
 * values change with time, so they are polled with Until rather than read after a fixed wait.
 */
using UnityEngine;
using Xunit;

public class GamePlayTests : Game
{
	/// <summary>
	/// Reads only the Player rigidbody's z velocity, so sideways motion does not count; the boost
	/// and shift tests compare it before and after a wait.
	/// </summary>
	static float Speed { get { return Find<Rigidbody>("Player").velocity.z; } }

	[Fact]
	public void TheRaceIsSetUpFromTheMenusChoices()
	{
		// These prefs are set before the host restarts so the menu reads them at load: MaxLevelNo
		// 10 opens L7, and train2 lets PlayNow show after two next taps.
		PlayerPrefs.SetInt("MaxLevelNo", 10);
		PlayerPrefs.SetInt("train2", 1);
		Host.Start();
		Do("tap MenuPlay", "tap L7", "tap next1", "tap next2", "tap PlayNow", "wait 6.5");
		Assert.True(Shown("Level7") && !Shown("Level1"));
		// Button L7 is stored zero-based, so SelectLevel reads 6.
		Assert.Equal(6, Pref("SelectLevel"));
		Assert.Equal(10, Pref("MaxLevelNo"));
		Assert.Equal(0.7f, Find<Light>("Light").intensity);
		Assert.Equal("Sky7", RenderSettings.skybox.name);
		Assert.Equal("Engine3", Find<MeshRenderer>("Engine").materials[0].mainTexture.name);
		Assert.True(Shown("Train2") && !Shown("Train0"));
		Do("key escape");
		Assert.True(Engine.Quit);
		// Level 20 is one past the last button's zero-based index of 19; loading GamePlay directly
		// with it must print no exception and fall back to SelectLevel 0.
		PlayerPrefs.SetInt("Level", 20);
		Engine.Load("GamePlay");
		Assert.DoesNotContain("Exception", Printed("wait 6.5"));
		Assert.Equal(0, Pref("SelectLevel"));
	}

	[Fact]
	public void TheIntroFadesInTheGaugeAndTheFirstLevelsHints()
	{
		Race();
		Assert.True(Shown("IntroCam"));
		Assert.False(Shown("MainCam") || Shown("HUD"));
		Do("wait 6");
		Assert.True(Shown("MainCam") && Shown("HUD") && !Shown("IntroCam"));
		UISprite fade = Find<Fade>("Fade").FadeObj;
		float darkest = 0;
		// The loop keeps the peak alpha in darkest, because the fade goes dark and clears again
		// within the 420 polls and only its final alpha is left afterwards.
		for (int frame = 0; frame < 420; frame++) {
			Do("wait 0.02");
			darkest = System.Math.Max(darkest, fade.alpha);
		}
		Assert.True(darkest > 0.9f);
		Assert.Equal(0f, fade.alpha);
		Assert.True(Shown("Gauge") && Shown("GaugeDial"));
		Assert.Equal(1, Pref("Tut"));
		Assert.True(Shown("AccelTut"));
		Do("tap Method1");
		Assert.True(Shown("GearTut") && !Shown("AccelTut"));
		Do("tap Method2");
		Assert.False(Shown("GearTut") || Shown("AccelTut"));
	}

	[Fact]
	public void NoHintShowsOnOtherLevels()
	{
		Race("L2");
		Do("wait 13");
		Assert.Equal(1, Pref("Tut"));
		Assert.False(Shown("AccelTut"));
	}

	[Fact]
	public void TheLaunchNeedsTheGaugeInItsBand()
	{
		Race();
		Do("wait 13");
		float low = 1, high = 0;
		// The 180 polls span a full sweep, so low and high bracket the gauge's range. The needle's
		// z rotation tracks the gauge at -270 degrees per whole gauge.
		for (int frame = 0; frame < 180; frame++) {
			Do("wait 0.02");
			low = System.Math.Min(low, Gauge);
			high = System.Math.Max(high, Gauge);
		}
		Assert.InRange(low, 0.08f, 0.11f);
		Assert.InRange(high, 0.82f, 0.85f);
		Assert.Equal(-270 * Gauge, Find<Transform>("Needle").rotation.eulerAngles.z, 3);
		// A press below the band shifts into gear -1 and leaves CA off. Only a press inside 0.65
		// to 0.8 reaches gear 0 and turns CA on.
		Until(() => Gauge < 0.3f);
		Do("key o", "tap GeaarUp", "wait 0.3");
		Assert.Equal(-1, Car.m_GearNum);
		Assert.False(Gear.CA.enabled);
		Until(() => Gauge > 0.65f && Gauge < 0.8f);
		Do("key o", "wait 2");
		Assert.Equal(0, Car.m_GearNum);
		Assert.True(Gear.CA.enabled);
		Assert.True(int.Parse(Label("Speed")) > 10);
		Assert.True(Find<Rigidbody>("Enemy").velocity.z > 0);
	}

	[Fact]
	public void ShiftsAreGradedOnTheGearBeingLeft()
	{
		Launch();
		// GearDown shows during the 0.3 s shift, and then the label reads 2 for gear number 1.
		Do("wait 0.5", "tap GeaarUp");
		Assert.True(Shown("GearDown") && !Shown("GearUp"));
		Do("wait 0.3");
		Assert.True(Shown("GearUp") && !Shown("GearDown"));
		Assert.Equal("2", Label("Gear"));
		Do("tap GeaarUp");
		Assert.Equal("Bad Shift", Label("Display"));
		Do("wait 1.1");
		Assert.Equal("", Label("Display"));
		Shift("GeaarDown");
		// The gauge is curSpeed over 80, so the Good Shift band of 0.505 to 0.54 is a curSpeed of
		// about 40.4 to 43.2.
		Until(() => Gauge > 0.505f && Gauge < 0.54f);
		Assert.Equal(Car.curSpeed / 80f, Gauge, 4);
		Do("tap GeaarUp");
		Assert.Equal("Good Shift", Label("Display"));
		Do("wait 0.3");
		// 0.66 to 0.72 of 80 is a curSpeed of about 52.8 to 57.6. An up shift there should add
		// more than 9 to the forward speed within a second.
		Until(() => Gauge > 0.66f && Gauge < 0.72f);
		float before = Speed;
		Do("tap GeaarUp", "wait 1");
		Assert.Equal(3, Car.m_GearNum);
		Assert.True(Speed - before > 9, "a perfect shift at 90 or less boosts the train");
	}

	[Fact]
	public void EachPressShiftsOneGearWithinZeroToFive()
	{
		Race();
		Do("wait 13");
		Until(() => Gauge > 0.65f && Gauge < 0.8f);
		Shift("GeaarUp");
		Assert.Equal(0, Car.m_GearNum);
		Shift("GeaarDown");
		Assert.Equal(0, Car.m_GearNum);
		Shift("GeaarUp");
		Assert.Equal(1, Car.m_GearNum);
		// The gear goes 1 plus 5 presses, which would be 6, but it stops at 5. The earlier down
		// press at gear 0 also stayed at 0.
		for (int press = 0; press < 5; press++) Shift("GeaarUp");
		Assert.Equal(5, Car.m_GearNum);
	}

	[Fact]
	public void OverRevBrakesAndTakesInputAway()
	{
		Launch();
		Shift("GeaarUp");
		Until(() => Label("Display") == "Over Rev");
		Assert.True(Shown("w1"));
		Assert.False(Gear.Con.can);
		float before = Speed;
		Do("wait 0.5");
		Assert.True(Speed < before);
		Until(() => Gear.Con.can);
		Assert.Equal("", Label("Display"));
	}

	[Fact]
	public void RedOverRevStopsBoostsAndAHighShiftGivesInputBack()
	{
		Launch();
		Shift("GeaarUp");
		// Each up shift waits for a higher speed. The down shift above 110 then sets overrev and
		// takes control away. An up tap gives control back at once.
		Until(() => Car.CurrentSpeed > 50);
		Shift("GeaarUp");
		Until(() => Car.CurrentSpeed > 80);
		Shift("GeaarUp");
		Until(() => Car.CurrentSpeed > 110);
		Shift("GeaarDown");
		Assert.True(Gear.overrev);
		Assert.False(Gear.Con.can);
		Do("tap GeaarUp");
		Assert.True(Gear.Con.can);
		Do("wait 3.1");
		Assert.False(Gear.overrev);
	}

	[Fact]
	public void BoostZonesPushThePlayerEveryFrame()
	{
		Race();
		// Entering the zone pushes once, which gives 0.02. The next second adds 60 more pushes,
		// for 0.02 times 61.
		Do("wait 1", "enter Boost Player");
		Assert.Equal(0.02f, Speed, 3);
		Do("wait 1");
		Assert.Equal(0.02f * 61, Speed, 2);
		Do("enter Boost Enemy");
		Assert.False(GameObject.Find("Enemy").GetComponentInChildren<HingeJoint>().useLimits);
		float before = Speed;
		Do("wait 1");
		Assert.Equal(before + 0.05f * 60, Speed, 2);
	}

	[Fact]
	public void JumpAndTunnelSwitchCameras()
	{
		Race();
		// The jump runs time at half speed with the Cube's hinge limits off. Both return after 2.1
		// s, when JumpCam2 takes over.
		Do("wait 6.5", "enter Jump Player");
		Assert.True(Shown("JumpCam") && !Shown("MainCam"));
		Assert.False(Find<HingeJoint>("Cube").useLimits);
		Assert.Equal(0.5f, Time.timeScale);
		Do("wait 2.1");
		Assert.True(Shown("JumpCam2") && !Shown("JumpCam"));
		Assert.True(Find<HingeJoint>("Cube").useLimits);
		Assert.Equal(1f, Time.timeScale);
		Do("wait 1");
		Assert.True(Shown("MainCam") && !Shown("JumpCam2"));
		Do("enter Tunnel Player");
		Assert.True(Shown("TunnelCam") && !Shown("MainCam"));
		Do("exit Tunnel Player");
		Assert.True(Shown("MainCam") && !Shown("TunnelCam"));
	}

	[Fact]
	public void JumpSparkPutsTheSparksOutBelowFifty()
	{
		Launch();
		Until(() => Shown("w1"));
		Do("wait 1.5", "stay JumpSpark Player");
		Assert.False(Shown("w1"));
		Shift("GeaarUp");
		Until(() => Car.CurrentSpeed > 51);
		Do("stay JumpSpark Player", "wait 0.02");
		Assert.True(Shown("w1"));
	}

	[Fact]
	public void ADerailLosesOnce()
	{
		Race();
		// Lev 2 marks a loss. Writing 5 before the second hit shows that the second hit writes
		// nothing. Lev is then set back to 2, so the Result scene, loaded 1.4 to 1.6 s after the
		// hit, shows Fail.
		Do("hit Derail Player");
		Assert.Equal(2, Pref("Lev"));
		Assert.Equal("Train DeRailed", PlayerPrefs.GetString("Result"));
		PlayerPrefs.SetInt("Lev", 5);
		Do("hit Derail Player");
		Assert.Equal(5, Pref("Lev"));
		Do("wait 1.4");
		Assert.Equal("GamePlay", Engine.Scene);
		PlayerPrefs.SetInt("Lev", 2);
		Do("wait 0.2");
		Assert.Equal("Result", Engine.Scene);
		Assert.True(Shown("Fail") && Shown("Retry"));
	}

	[Fact]
	public void ThePlayerFinishingFirstWins()
	{
		Race();
		// The expected switch to Result falls between 3.32 s (0.02 + 0.6 + 2.7) and 3.82 s after
		// the finish.
		Do("enter Finish Player");
		Assert.Equal(1, Pref("Lev"));
		Assert.Equal(1, Pref("Level"));
		Assert.Equal(0.4f, Time.timeScale);
		Do("wait 0.02");
		Assert.Equal("FinishcamAnim", Find<Animator>("FinishCam").state);
		Do("wait 0.6");
		Assert.Equal(1f, Time.timeScale);
		Do("wait 2.7");
		Assert.Equal("GamePlay", Engine.Scene);
		Do("wait 0.5");
		Assert.Equal("Result", Engine.Scene);
	}

	[Fact]
	public void TheEnemyFinishingFirstWinsAndTheSecondChangesNothing()
	{
		Race();
		Do("enter Finish Enemy");
		Assert.Equal(0, Pref("Lev"));
		Do("wait 2.4");
		Assert.Equal("GamePlay", Engine.Scene);
		Do("enter Finish Player");
		Assert.Equal(0, Pref("Lev"));
		Assert.Equal(0, Pref("Level"));
		Do("wait 0.3");
		Assert.Equal("Result", Engine.Scene);
	}

	[Fact]
	public void PauseFreezesTheRace()
	{
		Race();
		// At time scale 0 the MainCam animator stays in its start state through 5 s of waiting.
		Do("wait 6.5", "tap pausebtn");
		Assert.True(Shown("PauseMenu"));
		Assert.Equal(0f, Time.timeScale);
		Do("wait 5");
		Assert.Equal("MainCamAnimStartState", Find<Animator>("MainCam").state);
		Do("tap Share");
		Assert.True(Shown("PauseShare") && !Shown("PauseMenu"));
		Do("tap ShareBack", "tap PlayBtn");
		Assert.True(!Shown("PauseMenu") && Time.timeScale == 1);
		Do("tap pausebtn", "tap PauseBack");
		Assert.True(!Shown("PauseMenu") && Time.timeScale == 1);
		Assert.Contains("OpenURL https://", Printed("tap pausebtn", "tap MoreGames"));
	}

	[Fact]
	public void MuteStopsTheAudioAndTheListener()
	{
		Race();
		// Sound 1 means muted, which both stops the Player's audio and disables its listener.
		Do("wait 6.5", "tap pausebtn", "tap Mute");
		Assert.Equal(1, Pref("Sound"));
		Assert.False(Find<AudioSource>("Player").isPlaying);
		Assert.False(Find<AudioListener>("Player").enabled);
		Do("tap Mutee");
		Assert.Equal(0, Pref("Sound"));
		Assert.True(Find<AudioListener>("Player").enabled);
	}

	[Fact]
	public void RestartAndLoadReloadTheRace()
	{
		Race();
		Do("wait 6.5", "tap pausebtn", "tap Restart", "wait 0.02");
		Assert.True(Shown("IntroCam"));
		Assert.Equal(1f, Time.timeScale);
		Do("wait 6.5", "tap Load", "wait 0.02");
		Assert.True(Shown("IntroCam"));
	}
}
