using System;
using System.IO;
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the example in MainMenu on empty PlayerPrefs, and plays it by its commands.</summary>
public abstract class Game
{
	protected Game()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AndroidInAppPurchaseManager.Client.AnswerPaid = false;
		Host.Start();
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands) Host.Command(command);
	}

	protected static string Printed(params string[] commands)
	{
		TextWriter console = Console.Out;
		var printed = new StringWriter();
		Console.SetOut(printed);
		try {
			Do(commands);
		} finally {
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	/// <summary>Frame by frame until it holds, for at most a minute of play.</summary>
	protected static void Until(Func<bool> holds)
	{
		for (int frame = 0; frame < 3600 && !holds(); frame++) Do("wait 0.02");
		Assert.True(holds());
	}

	protected static bool Shown(string name) { return GameObject.Find(name) != null; }
	protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
	protected static string Label(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }
	protected static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	protected static GearTest Gear { get { return Find<GearTest>("GameController"); } }
	protected static CarController Car { get { return Gear.cc; } }
	protected static float Gauge { get { return Gear.GearObj.GetComponent<UISlider>().value; } }

	/// <summary>Into GamePlay from the menu, through the race's first frame.</summary>
	protected static void Race(string level = "L1") { Do("tap MenuPlay", "tap " + level, "tap PlayNow", "wait 0.02"); }

	/// <summary>Through the intro, then out of neutral with the gauge in the launch band.</summary>
	protected static void Launch()
	{
		Race();
		Do("wait 13");
		Until(() => Gauge > 0.65f && Gauge < 0.8f);
		Do("key o");
		Assert.Equal(0, Car.m_GearNum);
	}

	protected static void Shift(string button) { Do("tap " + button, "wait 0.3"); }
}
