// Stand-in for the Unity player's frame loop, which the example drives as the host: it loads a scene
// by running the builder registered under its name, calls Awake, Start and Update as Unity does,
// fires invokes on scaled time, and prints what a script logs or throws, as Unity's console does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Each scene's builder, by the name that LoadScene takes.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static string Scene { get; private set; }
		public static bool Quit { get; internal set; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
		internal static readonly HashSet<string> keys = new HashSet<string>();
		internal static readonly HashSet<string> lastKeys = new HashSet<string>();
		internal static string nextScene;
		static readonly List<Invocation> invokes = new List<Invocation>();
		static double clock;
		static bool building;

		class Invocation { public double due; public Behaviour target; public string method; }

		/// <summary>Builds the scene at once: its builder makes and wires the objects, then Awake runs.</summary>
		public static void Load(string scene)
		{
			objects.Clear();
			behaviours.Clear();
			invokes.Clear();
			nextScene = null;
			Quit = false;
			Scene = scene;
			building = true;
			Scenes[scene]();
			building = false;
			Wake();
		}

		/// <summary>
		/// One frame of 1/60 s, with the named keys held; a key held in the frame before is still held,
		/// not pressed again. The player's input (taps, and the physics' contacts) comes as in Unity:
		/// after Start, before Update.
		/// </summary>
		public static void Frame(Action input = null, params string[] heldKeys)
		{
			keys.UnionWith(heldKeys);
			clock += Time.deltaTime;
			foreach (Behaviour b in behaviours.ToArray()) {
				if (!b.started && Runs(b)) {
					b.started = true;
					Call(b, "Start");
				}
			}
			if (input != null) input();
			foreach (Behaviour b in behaviours.ToArray()) if (b.started && Runs(b)) Call(b, "Update");
			for (Invocation next = Due(); next != null; next = Due()) {
				invokes.Remove(next);
				Call(next.target, next.method);
			}
			lastKeys.Clear();
			lastKeys.UnionWith(keys);
			keys.Clear();
			if (nextScene != null) Load(nextScene);
		}

		static bool Runs(Behaviour b) { return b.enabled && b.gameObject.activeInHierarchy; }

		static Invocation Due()
		{
			Invocation first = null;
			foreach (Invocation i in invokes) if (i.due <= clock + 1e-6 && (first == null || i.due < first.due)) first = i;
			return first;
		}

		internal static void Wake()
		{
			if (building) return;
			foreach (Behaviour b in behaviours.ToArray()) {
				if (!b.awoken && b.gameObject.activeInHierarchy) {
					b.awoken = true;
					Call(b, "Awake");
				}
			}
		}

		internal static void Schedule(Behaviour target, string method, float time)
		{
			invokes.Add(new Invocation { due = clock + time, target = target, method = method });
		}

		/// <summary>Calls a method of a script by name, public or not, when it has one.</summary>
		internal static void Call(object target, string method, params object[] args)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || m.GetParameters().Length != args.Length) return;
			try {
				m.Invoke(target, args);
			} catch (TargetInvocationException e) {
				Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + target.GetType().Name + "." + method + ")");
			}
		}

		internal static void Log(string message) { Console.WriteLine(message); }
	}
}
