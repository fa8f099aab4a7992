// Stand-in for the Unity engine (a host program, not rebuilt): objects, components, Instantiate and Destroy,
// with Unity's null for destroyed objects. Only what the game's scripts call, plus what the host needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] internal string objName = "";

		public virtual string name { get { return objName; } set { objName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object u ? this == u : o == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Returns only the name, unlike Unity, whose Object.ToString adds the type in parentheses
		/// after the name.
		/// </summary>
		public override string ToString() { return name; }

		public static Object Instantiate(Object original) { return Cloner.Instantiate(original); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Instantiate(original, go => { go.transform.position = position; go.transform.rotation = rotation; });
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Instantiate(original); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			Host.ScheduleDestroy(obj, Time.time + t, t > 0f);
		}
		public static void DestroyImmediate(Object obj) { Host.DestroyNow(obj); }
		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in GameObject.SceneObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components) if (c is T t) return t;
			return null;
		}
	}

	public class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool activeSelfFlag = true;
		[NonSerialized] internal bool isPrefab;
		[NonSerialized] internal static readonly List<GameObject> all = new List<GameObject>();
		public string tag = "Untagged";

		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool prefab)
		{
			objName = name;
			isPrefab = prefab;
			// Every GameObject here gets a RectTransform as components[0], unlike Unity, where a
			// plain new GameObject gets a Transform and only UI objects carry a RectTransform.
			RectTransform t = new RectTransform();
			t.gameObject = this;
			components.Add(t);
			all.Add(this);
		}

		/// <summary>Host: a template outside the scene, for Instantiate.</summary>
		public static GameObject CreatePrefab(string name) { return new GameObject(name, true); }

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		internal bool InScene { get { return !destroyed && !transform.root.gameObject.isPrefab; } }

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			bool was = activeInHierarchy;
			activeSelfFlag = value;
			if (InScene && was != activeInHierarchy) Host.HierarchyActiveChanged(this, !was);
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components) if (c is T t && !c.destroyed) return t;
			return null;
		}
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> list = new List<T>();
			Collect(this, list);
			return list.ToArray();
		}
		static void Collect<T>(GameObject go, List<T> list) where T : class
		{
			foreach (Component c in go.components) if (c is T t && !c.destroyed) list.Add(t);
			foreach (Transform child in go.transform) Collect(child.gameObject, list);
		}

		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (InScene) Host.ComponentAdded(c);
			return c;
		}

		public void SendMessage(string method) { SendMessage(method, null); }
		public void SendMessage(string method, object value)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = Host.FindMethod(c.GetType(), method);
				if (m == null) continue;
				received = true;
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			if (!received) Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		internal static IEnumerable<GameObject> SceneObjects()
		{
			foreach (GameObject go in all.ToArray()) if (go.InScene) yield return go;
		}
		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.Trim('/').Split('/');
				foreach (GameObject go in SceneObjects())
					if (go.activeInHierarchy && go.name == parts[parts.Length - 1] && PathMatches(go, parts)) return go;
				return null;
			}
			foreach (GameObject go in SceneObjects()) if (go.activeInHierarchy && go.name == name) return go;
			return null;
		}
		static bool PathMatches(GameObject go, string[] parts)
		{
			Transform t = go.transform;
			for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
				if (t == null || t.name != parts[i]) return false;
			return true;
		}
		/// <summary>
		/// A tag that no active scene object carries gives null here, and so does a tag that is not
		/// defined, unlike Unity, which throws for a tag not defined in its tag list;
		/// FindGameObjectsWithTag likewise gives an empty array where Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in SceneObjects()) if (go.activeInHierarchy && go.tag == tag) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in SceneObjects()) if (go.activeInHierarchy && go.tag == tag) list.Add(go);
			return list.ToArray();
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject go;
		public GameObject gameObject { get { return go; } internal set { go = value; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public T GetComponent<T>() where T : class { return go.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return go.GetComponentsInChildren<T>(); }
		public Animation animation { get { return go.animation; } }
		public AudioSource audio { get { return go.audio; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Collider collider { get { return go.collider; } }
	}

	public class Behaviour : Component
	{
		[NonSerialized] internal bool enabledFlag = true;
		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value) return;
				enabledFlag = value;
				if (go != null && go.InScene && go.activeInHierarchy) Host.EnabledChanged(this, value);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }

	/// <summary>Copies an object and its children into the scene, as Instantiate does.</summary>
	static class Cloner
	{
		public static Object Instantiate(Object original, Action<GameObject> place = null)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(source, null, map);
			copy.objName = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
			place?.Invoke(copy);
			Host.Activate(copy);
			return original is GameObject ? copy : map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			map[source] = copy;
			copy.tag = source.tag;
			copy.activeSelfFlag = source.activeSelfFlag;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.gameObject = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			copy.transform.parentT = parent;
			if (parent != null) parent.children.Add(copy.transform);
			foreach (Transform child in source.transform) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			bool engine = from.GetType().Assembly == typeof(Object).Assembly;
			if (from is Behaviour b) ((Behaviour)to).enabledFlag = b.enabledFlag;
			for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly || f.IsLiteral) continue;
					// For the game's own script types only public fields are copied, unlike Unity,
					// which also copies private fields marked SerializeField when it instantiates.
					if (!engine && !f.IsPublic) continue;
					f.SetValue(to, Map(f.GetValue(from), map));
				}
		}

		static object Map(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (value is Array a)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Map(a.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Map(item, map));
				return copy;
			}
			return value;
		}
	}
}
