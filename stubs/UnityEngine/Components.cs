// Stand-in for the Unity engine's physics, rendering, animation and audio components: plain data that
// the scripts set and the example shows, with what each does on a call (AddForce, Animator's states,
// AudioSource.Stop). No physics runs: contacts come from the example's commands.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	/// <summary>Kept as its Euler angles, all that the scripts make of a rotation.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}

	public enum ForceMode { Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;

		/// <summary>An impulse changes the velocity by force / mass.</summary>
		public void AddForce(float x, float y, float z, ForceMode mode)
		{
			velocity = new Vector3(velocity.x + x / mass, velocity.y + y / mass, velocity.z + z / mass);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public bool isTrigger;
	}

	public class Collision
	{
		public Transform transform { get; }
		public Collision(Transform other) { transform = other; }
	}

	public class HingeJoint : Component
	{
		public bool useLimits = true;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Texture : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class MeshRenderer : Component
	{
		public Material[] materials;
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public class AudioSource : Behaviour
	{
		/// <summary>A source plays from the start, as with Play On Awake, until stopped.</summary>
		public bool isPlaying { get; private set; } = true;
		public void Stop() { isPlaying = false; }
	}

	public class AudioListener : Behaviour { }

	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName(string name) { return state == name; }
	}

	/// <summary>
	/// Plays one state at a time. The controller asset's exits are set by the scene with Exit: a state
	/// passes to its next state once its clip's length has played, while the animator runs.
	/// </summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, KeyValuePair<float, string>> exits = new Dictionary<string, KeyValuePair<float, string>>();
		float played;
		public string state { get; private set; }

		public void Exit(string from, float clipLength, string to) { exits[from] = new KeyValuePair<float, string>(clipLength, to); }

		public void Play(string stateName)
		{
			state = stateName;
			played = 0;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { state = state }; }

		/// <summary>Leaves the recorder's playback mode, which the stand-in never enters: the state plays on.</summary>
		public void StopPlayback() { }

		void Update()
		{
			played += Time.deltaTime;
			KeyValuePair<float, string> exit;
			if (state != null && exits.TryGetValue(state, out exit) && played >= exit.Key) Play(exit.Value);
		}
	}
}
