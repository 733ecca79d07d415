// Stand-in for the Unity engine's static services: PlayerPrefs (kept in a plain text file, so that
// progress lasts from one run to the next as on a phone), Time, Input, Application, SceneManager,
// Random, Mathf and Debug. Only the members that the scripts and the example call.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string>();
					if (File.Exists(FileName)) {
						foreach (string line in File.ReadAllLines(FileName)) {
							int at = line.IndexOf('=');
							if (at > 0) values[line.Substring(0, at)] = line.Substring(at + 1);
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key)
		{
			string value;
			int number;
			return Values.TryGetValue(key, out value) && int.TryParse(value, out number) ? number : 0;
		}

		public static string GetString(string key)
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : "";
		}

		public static void SetInt(string key, int value) { SetString(key, "" + value); }

		public static void SetString(string key, string value)
		{
			Values[key] = value;
			var lines = new List<string>();
			foreach (var pair in Values) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(FileName, lines);
		}

		public static void DeleteAll()
		{
			values = new Dictionary<string, string>();
			File.Delete(FileName);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>The frame's scaled length: the example runs 60 frames a second.</summary>
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public enum KeyCode { O }

	public static class Input
	{
		public static bool GetKey(string name) { return Engine.keys.Contains(name); }
		/// <summary>Down on the first frame of a hold only.</summary>
		public static bool GetKeyDown(string name) { return GetKey(name) && !Engine.lastKeys.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString().ToLower()); }
	}

	public static class Application
	{
		public static void Quit()
		{
			Engine.Log("Application.Quit");
			Engine.Quit = true;
		}

		public static void OpenURL(string url) { Engine.Log("OpenURL " + url); }
		public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			t = t < 0 ? 0 : t > 1 ? 1 : t;
			return a + (b - a) * t;
		}

		public static int Min(int a, int b) { return a < b ? a : b; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log("" + message); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadScene(string sceneName) { Engine.nextScene = sceneName; }
	}
}

namespace UnityEngine.UI { }
