// Stand-in for the Unity engine: the frame loop, the scripts' messages, coroutines, Destroy and level loading.
// The host (the example, the tests) builds a scene with GameObject/AddComponent, then drives it with Step/Run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float resumeAt;
		internal int frame;
		internal bool done;
	}

	public static class Host
	{
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
		internal static string pendingLevel;
		static float fixedDue;
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>A fresh start: no objects, no saved values, time 0.</summary>
		public static void Reset()
		{
			foreach (GameObject go in GameObject.all) go.destroyed = true;
			GameObject.all.Clear();
			coroutines.Clear();
			destroys.Clear();
			pendingAwake.Clear();
			pendingLevel = null;
			fixedDue = 0f;
			PlayerPrefs.DeleteAll();
			Time.Reset();
			Input.Reset();
			Application.Reset();
			Camera.main = null;
		}

		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
			MethodInfo found;
			if (!methods.TryGetValue(key, out found)) methods[key] = found = Lookup(type, name);
			return found;
		}
		static MethodInfo Lookup(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(Any | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
				if (m != null) return m;
			}
			return null;
		}
		static void Call(Component c, string message, params object[] args)
		{
			MethodInfo m = FindMethod(c.GetType(), message);
			if (m == null) return;
			// An exception thrown by the script is not caught, so it ends the whole Step, unlike
			// Unity, which logs it and goes on with the other scripts.
			object result = m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
			if (result is IEnumerator routine && c is MonoBehaviour mb) StartCoroutine(mb, routine);
		}

		static IEnumerable<MonoBehaviour> Behaviours(GameObject root)
		{
			foreach (Component c in root.components.ToArray()) if (c is MonoBehaviour mb) yield return mb;
			foreach (Transform child in root.transform)
				foreach (MonoBehaviour mb in Behaviours(child.gameObject)) yield return mb;
		}

		static void Wake(MonoBehaviour mb)
		{
			if (mb.destroyed || !mb.gameObject.activeInHierarchy) return;
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			if (mb.enabledFlag && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
		}

		/// <summary>Awake then OnEnable for an instantiated copy, at once.</summary>
		internal static void Activate(GameObject copy)
		{
			if (!copy.activeInHierarchy) { foreach (MonoBehaviour mb in Behaviours(copy)) pendingAwake.Remove(mb); return; }
			foreach (MonoBehaviour mb in Behaviours(copy)) { pendingAwake.Remove(mb); Wake(mb); }
		}
		internal static void ComponentAdded(Component c)
		{
			// Here Awake and OnEnable wait for the next Step, unlike Unity, where AddComponent on
			// an active object runs them at once.
			if (c is MonoBehaviour mb) pendingAwake.Add(mb);
		}
		internal static void HierarchyActiveChanged(GameObject go, bool nowActive)
		{
			foreach (MonoBehaviour mb in Behaviours(go))
			{
				if (nowActive) { pendingAwake.Remove(mb); if (mb.gameObject.activeInHierarchy) Wake(mb); }
				else if (mb.awoken && mb.enabledFlag) Call(mb, "OnDisable");
			}
			if (!nowActive) foreach (Coroutine c in coroutines) if (!c.owner.gameObject.activeInHierarchy) c.done = true;
		}
		internal static void EnabledChanged(Behaviour b, bool value)
		{
			if (!(b is MonoBehaviour mb)) return;
			if (value) { pendingAwake.Remove(mb); Wake(mb); }
			else if (mb.awoken) Call(mb, "OnDisable");
		}

		// Coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner };
			c.stack.Push(routine);
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static bool Alive(Coroutine c) { return !c.done && !c.owner.destroyed && c.owner.gameObject.activeInHierarchy; }

		static bool Ready(Coroutine c)
		{
			if (Time.frameCount <= c.frame) return false;
			if (c.wait == null) return true;
			if (c.wait is WaitForSeconds) return Time.time >= c.resumeAt;
			if (c.wait is WWW www) return www.isDone;
			if (c.wait is Coroutine other) return other.done;
			return true;
		}

		static void Advance(Coroutine c)
		{
			while (Alive(c))
			{
				if (c.stack.Count == 0) { c.done = true; return; }
				IEnumerator top = c.stack.Peek();
				if (!top.MoveNext()) { c.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				c.wait = y;
				c.frame = Time.frameCount;
				if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
				return;
			}
			c.done = true;
		}

		// Destroy

		internal static void ScheduleDestroy(Object obj, float at, bool delayed)
		{
			destroys.Add(new KeyValuePair<Object, float>(obj, delayed ? at : float.NegativeInfinity));
		}
		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				if (go.activeInHierarchy && go.InScene)
					foreach (MonoBehaviour mb in Behaviours(go)) if (mb.awoken && mb.enabledFlag) Call(mb, "OnDisable");
				MarkDestroyed(go);
				if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb && mb.awoken && mb.enabledFlag && c.gameObject.activeInHierarchy) Call(mb, "OnDisable");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}
		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
			GameObject.all.Remove(go);
		}

		// The frame loop

		/// <summary>One frame: Awake/OnEnable of new scene objects, Start, FixedUpdate (once per fixedDeltaTime of scaled time), Update, coroutines, LateUpdate, destroys, level load.</summary>
		public static void Step()
		{
			WWW.WaitPending();
			Time.Advance();
			foreach (MonoBehaviour mb in pendingAwake.ToArray()) if (mb.gameObject.InScene) { pendingAwake.Remove(mb); Wake(mb); }
			List<MonoBehaviour> live = LiveBehaviours();
			foreach (MonoBehaviour mb in live)
				if (!mb.started && Runs(mb)) { mb.started = true; Call(mb, "Start"); }
			for (fixedDue += Time.deltaTime; fixedDue >= Time.fixedDeltaTime; fixedDue -= Time.fixedDeltaTime)
				foreach (MonoBehaviour mb in live) if (mb.started && Runs(mb)) Call(mb, "FixedUpdate");
			// Bodies move once per frame by deltaTime, after all FixedUpdate calls, unlike Unity,
			// which moves them on each fixed step.
			if (Time.timeScale > 0f) Rigidbody.Integrate();
			foreach (MonoBehaviour mb in live) if (mb.started && Runs(mb)) Call(mb, "Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (Alive(c) && Ready(c)) Advance(c);
			coroutines.RemoveAll(c => !Alive(c));
			foreach (MonoBehaviour mb in live) if (mb.started && Runs(mb)) Call(mb, "LateUpdate");
			EndOfFrame();
			Input.EndFrame();
		}
		static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.awoken && mb.enabledFlag && mb.gameObject.activeInHierarchy; }
		static List<MonoBehaviour> LiveBehaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.SceneObjects())
				if (go.activeInHierarchy) foreach (Component c in go.components) if (c is MonoBehaviour mb) list.Add(mb);
			return list;
		}
		static void EndOfFrame()
		{
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
				if (d.Value <= Time.time) { destroys.Remove(d); DestroyNow(d.Key); }
			if (pendingLevel != null)
			{
				Application.loadedLevelName = pendingLevel;
				pendingLevel = null;
				foreach (GameObject go in GameObject.SceneObjects().ToArray())
					if (go.transform.parentT == null) DestroyNow(go);
				LevelLoaded?.Invoke(Application.loadedLevelName);
			}
		}

		/// <summary>Called after LoadLevel takes effect, so that the host can build the next scene.</summary>
		public static Action<string> LevelLoaded;

		/// <summary>Runs frames for the given seconds (frames of Time.frameTime each).</summary>
		public static void Run(float seconds)
		{
			int frames = Mathf.CeilToInt(seconds / Time.frameTime);
			for (int i = 0; i < frames; i++) Step();
		}
		/// <summary>Runs frames until the condition holds, at most the given scaled seconds; false if it never did.</summary>
		public static bool RunUntil(Func<bool> condition, float seconds = 30f)
		{
			for (int frames = Mathf.CeilToInt(seconds / Time.frameTime); !condition(); frames--)
			{
				if (frames <= 0) return false;
				Step();
			}
			return true;
		}

		/// <summary>The physics engine's part: delivers OnTriggerEnter/OnTriggerExit/OnCollisionEnter to every script on the object.</summary>
		public static void Touch(GameObject target, string message, GameObject other)
		{
			// An object without a collider is given a BoxCollider so that the message has one to
			// pass, which Unity never does.
			Collider col = other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>();
			object arg = message.StartsWith("OnCollision") ? new Collision { collider = col, contacts = new[] { new ContactPoint { point = other.transform.position } } } : col;
			foreach (Component c in target.components.ToArray())
				if (c is MonoBehaviour mb && mb.enabledFlag && target.activeInHierarchy) Call(mb, message, arg);
		}
		/// <summary>The scene's top objects, in the order they were made.</summary>
		public static GameObject[] Roots() { return GameObject.SceneObjects().Where(go => go.transform.parentT == null).ToArray(); }
		/// <summary>Calls OnApplicationQuit on the scene's scripts.</summary>
		public static void Quit()
		{
			foreach (MonoBehaviour mb in LiveBehaviours()) Call(mb, "OnApplicationQuit");
		}
	}
}
