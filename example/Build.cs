// The host's part: makes the few objects and components that a scene needs, as the scene file would.
using UnityEngine;
using UnityEngine.UI;

public static class Build
{
	/// <summary>An object in the scene, or inside the parent (a prefab's child stays outside the scene).</summary>
	public static GameObject Obj(string name, GameObject parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.SetParent(parent.transform, false);
		return go;
	}
	public static GameObject Prefab(string name) { return GameObject.CreatePrefab(name); }
	public static GameObject Inactive(string name, GameObject parent = null)
	{
		GameObject go = Obj(name, parent);
		go.SetActive(false);
		return go;
	}
	public static Text Text(string name, GameObject parent, string text = "")
	{
		Text t = Obj(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}
	/// <summary>A UI button: Image, Button and its click Animation.</summary>
	public static GameObject Button(string name, GameObject parent = null)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<Image>();
		go.AddComponent<Button>();
		go.AddComponent<Animation>();
		return go;
	}
	public static Image Image(string name, GameObject parent)
	{
		return Obj(name, parent).AddComponent<Image>();
	}

	/// <summary>The object that every scene has, for the scripts' GameObject.Find("SoundManager").</summary>
	public static SoundManager SoundManager()
	{
		GameObject go = Obj("SoundManager");
		go.AddComponent<AudioSource>();
		return go.AddComponent<SoundManager>();
	}

	/// <summary>Every active object in the scene with its texts: what the screen shows.</summary>
	public static string Screen()
	{
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		foreach (GameObject go in Host.Roots()) Describe(go, 0, sb);
		return sb.ToString();
	}
	static void Describe(GameObject go, int depth, System.Text.StringBuilder sb)
	{
		if (!go.activeSelf) return;
		Text t = go.GetComponent<Text>();
		sb.Append(new string(' ', depth * 2)).Append(go.name);
		if (t != null) sb.Append(": \"").Append(t.text).Append('"');
		sb.Append('\n');
		foreach (Transform child in go.transform) Describe(child.gameObject, depth + 1, sb);
	}
}
