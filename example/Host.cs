/*
 * Runs the game from text commands. Start registers the three scene builders with Engine, loads
 * MainMenu and runs one frame. Command turns each line into zero or more frames. Taps and contacts
 * are handed to Engine.Frame as that frame's input, so they land after Start and before Update.
 * Tap looks up its handler in the buttons list that Scenes fills, and Show prints the active
 * objects as an indented tree.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The host's part: starts in MainMenu and turns a player's commands into taps, keys, waits and the
/// physics' contacts, each with one frame, and prints the screen as text.
/// </summary>
public static class Host
{
	/// <summary>
	/// Scenes' Button helpers fill this in build order, and each scene build clears it. Tap acts on
	/// the first matching entry only.
	/// </summary>
	internal static readonly List<KeyValuePair<GameObject, Action>> buttons = new List<KeyValuePair<GameObject, Action>>();
	const string Usage = "commands: tap NAME, key NAME, wait SECONDS, enter|stay|exit TRIGGER OBJECT, hit OBJECT OTHER, show";

	public static void Start()
	{
		// Load looks the name up in Engine.Scenes, so every builder must be registered before the
		// first Load.
		Engine.Scenes["MainMenu"] = Scenes.MainMenu;
		Engine.Scenes["GamePlay"] = Scenes.GamePlay;
		Engine.Scenes["Result"] = Scenes.Result;
		Engine.Load("MainMenu");
		// Start runs only inside a frame, so this first frame starts the menu's scripts before any
		// command arrives.
		Engine.Frame();
	}

	public static void Command(string line)
	{
		// Empty entries are dropped so that repeated spaces don't shift the words. An empty line
		// gives no words and falls through to Usage.
		string[] word = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string verb = word.Length > 0 ? word[0] : "";
		if (verb == "show" && word.Length == 1) {
			Show();
		} else if (verb == "wait" && word.Length == 2) {
			// Seconds become frames at 60 a second, rounded: 0.5 gives 30 frames, 0.01 gives 1,
			// and zero or less gives none. The loop stops early once Engine.Quit is set.
			for (int frames = (int)Math.Round(float.Parse(word[1], CultureInfo.InvariantCulture) * 60); frames > 0 && !Engine.Quit; frames--) Engine.Frame();
		} else if (verb == "key" && word.Length == 2) {
			// The key is held for this one frame only.
			Engine.Frame(null, word[1]);
		} else if (verb == "tap" && word.Length == 2) {
			Engine.Frame(() => Tap(word[1]));
		} else if ((verb == "enter" || verb == "stay" || verb == "exit" || verb == "hit") && word.Length == 3) {
			Engine.Frame(() => Contact(verb, word[1], word[2]));
		} else {
			Console.WriteLine(Usage);
		}
	}

	/// <summary>A button answers while it and its panel are shown and its collider, if any, is on.</summary>
	static void Tap(string name)
	{
		foreach (var button in buttons.ToArray()) {
			Collider collider = button.Key.GetComponent<Collider>();
			// Inactive ancestors hide a button too, so a button on a hidden panel, or one built
			// inactive such as next2, cannot be tapped.
			if (button.Key.name == name && button.Key.activeInHierarchy && (collider == null || collider.enabled)) {
				try {
					button.Value();
				} catch (System.Reflection.TargetInvocationException e) {
					Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
				}
				return;
			}
		}
		Console.WriteLine("nothing to tap: " + name);
	}

	static void Contact(string verb, string touched, string otherName)
	{
		// Find sees only active objects, so a hidden object is reported as not shown, the
		// trigger's name first.
		GameObject trigger = GameObject.Find(touched), other = GameObject.Find(otherName);
		if (trigger == null || other == null) {
			Console.WriteLine("not shown: " + (trigger == null ? touched : otherName));
		} else if (verb == "hit") {
			trigger.SendMessage("OnCollisionEnter", new Collision(other.transform));
		} else {
			trigger.SendMessage(verb == "enter" ? "OnTriggerEnter" : verb == "stay" ? "OnTriggerStay" : "OnTriggerExit", other.GetComponent<Collider>());
		}
	}

	static void Show()
	{
		Console.WriteLine("scene " + Engine.Scene + "  timeScale " + Number(Time.timeScale) + "  skybox " + (RenderSettings.skybox == null ? "none" : RenderSettings.skybox.name));
		Show((GameObject[])UnityEngine.Object.FindObjectsOfType(typeof(GameObject)), null, "");
	}

	static void Show(GameObject[] shown, Transform parent, string indent)
	{
		foreach (GameObject go in shown) {
			// Each call prints only the children of parent, roots first. Inactive objects are not
			// in the array, so their whole subtree is left out.
			if (go.transform.parent != parent) continue;
			Console.WriteLine(indent + go.name + Shows(go));
			Show(shown, go.transform, indent + "  ");
		}
	}

	static string Shows(GameObject go)
	{
		string shows = "";
		if (go.GetComponent<UILabel>() != null) shows += "  \"" + go.GetComponent<UILabel>().text + "\"";
		if (go.GetComponent<UISlider>() != null) shows += "  value " + Number(go.GetComponent<UISlider>().value);
		if (go.GetComponent<UISprite>() != null) shows += "  alpha " + Number(go.GetComponent<UISprite>().alpha);
		if (go.GetComponent<Light>() != null) shows += "  intensity " + Number(go.GetComponent<Light>().intensity);
		if (go.transform.rotation.eulerAngles.z != 0) shows += "  rotation " + Number(go.transform.rotation.eulerAngles.z);
		if (go.GetComponent<MeshRenderer>() != null) {
			Texture texture = go.GetComponent<MeshRenderer>().materials[0].mainTexture;
			shows += "  texture " + (texture == null ? "none" : texture.name);
		}
		if (go.GetComponent<HingeJoint>() != null) shows += "  limits " + (go.GetComponent<HingeJoint>().useLimits ? "on" : "off");
		if (go.GetComponent<Animator>() != null) shows += "  state " + go.GetComponent<Animator>().state;
		if (go.GetComponent<Collider>() != null) shows += "  collider " + (go.GetComponent<Collider>().enabled ? "on" : "off");
		// Raw velocity.z in metres per second, not the miles per hour CarController reports.
		if (go.GetComponent<Rigidbody>() != null) shows += "  speed " + Number(go.GetComponent<Rigidbody>().velocity.z) + " m/s";
		AudioSource audio = go.GetComponent<AudioSource>();
		if (audio != null) shows += "  audio " + (audio.enabled && audio.isPlaying ? "plays" : "silent");
		if (go.GetComponent<AudioListener>() != null) shows += "  listener " + (go.GetComponent<AudioListener>().enabled ? "on" : "off");
		return shows;
	}

	/// <summary>
	/// At most two decimals with trailing zeros dropped: 1 prints as 1 and 0.333 as 0.33.
	/// </summary>
	static string Number(float value) { return value.ToString("0.##", CultureInfo.InvariantCulture); }
}
