// Stand-in for the Unity engine's small parts: value types, time, input, physics queries, prefs,
// audio and renderers. Nothing is drawn or heard: audio prints what it plays.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	/// <summary>A rotation, kept as Euler angles.</summary>
	public struct Quaternion
	{
		internal Vector3 euler;
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	}

	public static class Random
	{
		static readonly System.Random rng = new System.Random();
		/// <summary>
		/// max can never be returned here, unlike Unity's float Range, which includes max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
		/// <summary>max is excluded.</summary>
		public static int Range(int min, int max) { return rng.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Print(string.Empty + message); }
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at Host.Step for every frame, unlike Unity, where it is the measured length of the
		/// last frame.
		/// </summary>
		public static float deltaTime { get { return Host.Step; } }
		public static float time { get { return (float)Host.time; } }
	}

	public static class Input
	{
		internal static bool down;
		public static Vector3 mousePosition;
		public static bool GetMouseButtonDown(int button) { return down && button == 0; }
	}

	public static class Physics
	{
		/// <summary>Hits what the host put under the pointer, when it is active and has a collider.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			// The ray is ignored, unlike Unity, which casts along it; only the object the host set
			// as under the pointer can be hit.
			Transform target = Host.pointer;
			hit = new RaycastHit { transform = target };
			return target && target.gameObject.activeInHierarchy && target.GetComponent<Collider>();
		}
	}

	/// <summary>Kept for the life of the process.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		/// <summary>
		/// A key saved with SetString makes GetInt throw an invalid cast here, where Unity returns
		/// the default.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		/// <summary>This is not Android, so the Android-only ad hooks stay off.</summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		/// <summary>The device's browser.</summary>
		public static void OpenURL(string url) { Debug.Log("[browser] " + url); }
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The direction is the screen point itself, unlike Unity, which gives a unit direction
		/// from the camera through that point.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 pos) { return new Ray { origin = transform.position, direction = pos }; }
	}

	public class Collider : Component { public bool enabled = true; }
	public class Rigidbody : Component { public float drag; public bool isKinematic; }
	public class CharacterJoint : Component { public float breakForce = float.PositiveInfinity, breakTorque = float.PositiveInfinity; }
	public class CanvasGroup : Component { public float alpha = 1; }
	public class TextMesh : Component { public string text = ""; }
	public class Sprite : Object { }
	public class SpriteRenderer : Component { public Sprite sprite; }
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public void Play() { Debug.Log("[sound] " + clip.name); }
		public void PlayOneShot(AudioClip shot) { Debug.Log("[sound] " + shot.name); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The switch happens at the end of the frame.</summary>
		public static void LoadScene(string sceneName) { Host.pending = sceneName; }
	}
}
