// Stand-in for the Unity engine: Transform with parent and children; a child's world position follows its parent's.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform parentT;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPos;
		internal Quaternion localRot = Quaternion.identity;
		internal Vector3 scale = Vector3.one;

		public Transform parent { get { return parentT; } set { SetParent(value); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			bool wasActive = gameObject.activeInHierarchy, wasInScene = gameObject.InScene;
			if (parentT != null) parentT.children.Remove(this);
			parentT = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays) { position = pos; rotation = rot; }
			if (gameObject.InScene && (!wasInScene || wasActive != gameObject.activeInHierarchy)) Host.HierarchyActiveChanged(gameObject, gameObject.activeInHierarchy);
		}
		public Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// Matches only a direct child by its exact name, unlike Unity's Transform.Find, which also
		/// follows paths such as "a/b".
		/// </summary>
		public Transform Find(string n)
		{
			foreach (Transform c in children) if (c.name == n) return c;
			return null;
		}
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }
		public Vector3 position
		{
			// The parent's localScale is ignored here, unlike Unity, where a scaled parent also
			// scales its child's world offset.
			get { return parentT == null ? localPos : parentT.position + parentT.rotation * localPos; }
			set { localPos = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Translate(Vector3 t) { position += rotation * t; }
		public void Rotate(Vector3 euler) { Rotate(euler, Space.Self); }
		public void Rotate(Vector3 euler, Space space)
		{
			Quaternion q = Quaternion.Euler(euler);
			if (space == Space.Self) localRot = localRot * q;
			else rotation = q * rotation;
		}
	}

	public class RectTransform : Transform { }
}
