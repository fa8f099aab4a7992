// Stand-in for the Unity engine: math types, Time, Input, Application, PlayerPrefs, Debug, Random.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public void Normalize() { float m = magnitude; if (m > 1e-5f) { x /= m; y /= m; } else { x = y = 0; } }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) { this.x = x; this.y = y; z = 0; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 v && this == v; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		static Quaternion Axis(Vector3 axis, float degrees)
		{
			float h = degrees * Mathf.Deg2Rad / 2, s = (float)Math.Sin(h);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
		}
		/// <summary>Unity's order: z, then x, then y.</summary>
		public static Quaternion Euler(float x, float y, float z) { return Axis(Vector3.up, y) * Axis(Vector3.right, x) * Axis(Vector3.forward, z); }
		public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }
		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
		public Vector3 eulerAngles
		{
			get
			{
				float sx = 2 * (w * x - y * z);
				float ex = Math.Abs(sx) >= 1 ? Math.Sign(sx) * 90f : (float)Math.Asin(sx) * Mathf.Rad2Deg;
				float ey = (float)Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y)) * Mathf.Rad2Deg;
				float ez = (float)Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z)) * Mathf.Rad2Deg;
				return new Vector3(Mathf.Repeat(ex, 360), Mathf.Repeat(ey, 360), Mathf.Repeat(ez, 360));
			}
		}
		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2f * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}
	}

	public struct Color
	{
		/// <summary>
		/// Only r, g and a are kept: Unity's Color also has a blue channel b, which this stub
		/// lacks, so yellow and grey carry no blue part here.
		/// </summary>
		public float r, g, a;
		public static Color white { get { return new Color { r = 1, g = 1, a = 1 }; } }
		public static Color red { get { return new Color { r = 1, a = 1 }; } }
		public static Color yellow { get { return new Color { r = 1, g = 0.92156863f, a = 1 }; } }
		public static Color grey { get { return new Color { r = 0.5f, g = 0.5f, a = 1 }; } }
		public static bool operator ==(Color a, Color b) { return a.r == b.r && a.g == b.g && a.a == b.a; }
		public static bool operator !=(Color a, Color b) { return !(a == b); }
		public override bool Equals(object o) { return o is Color c && this == c; }
		public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() ^ a.GetHashCode(); }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI, Deg2Rad = PI / 180f, Rad2Deg = 180f / PI;
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01(float v) { return Clamp(v, 0f, 1f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float Repeat(float t, float length) { return Clamp(t - (float)Math.Floor(t / length) * length, 0f, length); }
		public static float LerpAngle(float a, float b, float t)
		{
			float d = Repeat(b - a, 360f);
			if (d > 180f) d -= 360f;
			return a + d * Clamp01(t);
		}
		public static float Abs(float v) { return Math.Abs(v); }
		/// <summary>
		/// Unity takes the plain ceiling, but this stub subtracts 1e-4 first, so 2.00005 gives 2
		/// here and 3 in Unity.
		/// </summary>
		public static int CeilToInt(float v) { return (int)Math.Ceiling(v - 1e-4f); }
	}

	public static class Random
	{
		/// <summary>Host: seed for repeatable runs.</summary>
		public static System.Random source = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }
	}

	/// <summary>The log goes to the standard error, so that the example's screen stays on the standard output.</summary>
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public static class Time
	{
		/// <summary>Host: the real length of one frame, in seconds.</summary>
		public static float frameTime = 0.02f;
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		/// <summary>
		/// Unity smooths deltaTime over recent frames; this stub returns exactly the same value as
		/// deltaTime.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float fixedDeltaTime = 0.02f;
		public static float time { get; private set; }
		public static int frameCount { get; private set; }
		internal static void Advance()
		{
			frameCount++;
			deltaTime = frameTime * timeScale;
			time += deltaTime;
		}
		internal static void Reset() { timeScale = 1f; fixedDeltaTime = 0.02f; deltaTime = 0; time = 0; frameCount = 0; }
	}

	public enum KeyCode { LeftArrow, RightArrow }
	public enum TouchPhase { Began, Ended }
	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Input, set by the host: a button pressed this frame is down for one frame, held until released, up for one frame.</summary>
	public static class Input
	{
		static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		public static readonly List<Touch> touches = new List<Touch>();
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int i) { return touches[i]; }
		public static bool GetMouseButtonDown(int b) { return down[b]; }
		public static bool GetMouseButtonUp(int b) { return up[b]; }
		/// <summary>
		/// Nothing in this stub ever adds to keys, so GetKey always returns false, unlike Unity,
		/// which reports the keys held down.
		/// </summary>
		public static bool GetKey(KeyCode k) { return keys.Contains(k); }

		/// <summary>Host: press or release a mouse button.</summary>
		public static void SetMouseButton(int b, bool pressed)
		{
			if (pressed && !held[b]) down[b] = true;
			if (!pressed && held[b]) up[b] = true;
			held[b] = pressed;
		}
		internal static void EndFrame()
		{
			for (int i = 0; i < 3; i++) down[i] = up[i] = false;
			touches.RemoveAll(t => t.phase == TouchPhase.Ended);
		}
		internal static void Reset() { EndFrame(); for (int i = 0; i < 3; i++) held[i] = false; keys.Clear(); touches.Clear(); mousePosition = Vector3.zero; }
	}

	public enum RuntimePlatform { OSXEditor, Android }
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		/// <summary>Host: the scene that is built, and the settings that the device gives.</summary>
		public static string loadedLevelName = "";
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		/// <summary>Host: the build's scene list, for loading by index.</summary>
		public static List<string> levels = new List<string>();
		public static int loadedLevel
		{
			get
			{
				if (!levels.Contains(loadedLevelName)) levels.Add(loadedLevelName);
				return levels.IndexOf(loadedLevelName);
			}
		}
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
		public static void LoadLevel(int index) { Host.pendingLevel = levels[index]; }
		/// <summary>
		/// An empty body: nothing is loaded here, while Unity adds the named scene's objects to the
		/// open scene.
		/// </summary>
		public static void LoadLevelAdditive(string name) { }
		internal static void Reset()
		{
			loadedLevelName = "";
			platform = RuntimePlatform.Android;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
		/// <summary>
		/// Empty: values live only in the dictionary for the life of the process, while Unity's
		/// Save writes them to the device's storage.
		/// </summary>
		public static void Save() { }
	}
}
