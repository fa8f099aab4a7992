// Stand-in for the Unity engine: physics values and ray tests, camera, rendering, sound and animation as plain values.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>No simulation of contacts: the body keeps its values and moves by its velocity.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f, drag;
		public bool useGravity = true;
		/// <summary>A force along the body's facing, for one physics step.</summary>
		public void AddRelativeForce(Vector3 force) { velocity += transform.rotation * force * Time.fixedDeltaTime / mass; }
		/// <summary>
		/// Only velocity moves the body here; useGravity and drag are not applied, unlike Unity,
		/// where gravity accelerates the body and drag slows it.
		/// </summary>
		internal static void Integrate()
		{
			foreach (GameObject go in GameObject.SceneObjects())
			{
				Rigidbody rb = go.GetComponent<Rigidbody>();
				if (rb != null && go.activeInHierarchy) go.transform.position += rb.velocity * Time.deltaTime;
			}
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		internal virtual bool Hit(Ray ray, float distance, out float at) { at = 0; return false; }
	}
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		/// <summary>
		/// The box is axis-aligned around the transform's position, ignoring rotation, and a ray
		/// that starts inside counts as a hit at distance 0. Unity turns the box with its object
		/// and reports no hit for a ray that starts inside.
		/// </summary>
		internal override bool Hit(Ray ray, float distance, out float at)
		{
			Vector3 c = transform.position, half = new Vector3(size.x * transform.localScale.x, size.y * transform.localScale.y, size.z * transform.localScale.z) / 2;
			float near = 0, far = distance;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { c.x - half.x, c.y - half.y, c.z - half.z }, hi = { c.x + half.x, c.y + half.y, c.z + half.z };
			at = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-6f) { if (o[i] < lo[i] || o[i] > hi[i]) return false; continue; }
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			at = near;
			return true;
		}
	}
	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override bool Hit(Ray ray, float distance, out float at)
		{
			Vector3 m = ray.origin - transform.position;
			float b = Vector3.Dot(m, ray.direction), c = Vector3.Dot(m, m) - radius * radius, disc = b * b - c;
			at = Math.Max(0, -b - (float)Math.Sqrt(Math.Max(disc, 0)));
			return disc >= 0 && -b + Math.Sqrt(disc) >= 0 && at <= distance;
		}
	}
	public struct ContactPoint
	{
		public Vector3 point;
	}
	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts = new ContactPoint[1];
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}
	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { return Raycast(new Ray(origin, direction), out hit, distance); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (GameObject go in GameObject.SceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
					if (c is Collider col && col.Hit(ray, distance, out float at) && at < hit.distance)
						hit = new RaycastHit { collider = col, distance = at };
			}
			return hit.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>Host: the scene's main camera.</summary>
		public static Camera main;
		/// <summary>A ray from the camera's position along its facing (no projection is drawn).</summary>
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, transform.forward); }
	}

	public class Texture : Object { public Texture(string name) { objName = name; } }
	public class Sprite : Object { public Sprite(string name) { objName = name; } }
	public class AudioClip : Object { public AudioClip(string name) { objName = name; } }
	public class Material : Object
	{
		public Texture mainTexture;
		public Material() { }
		public Material(string name) { objName = name; }
	}

	public class Renderer : Component
	{
		public Material sharedMaterial = new Material();
		[NonSerialized] Material instance;
		/// <summary>This renderer's own copy of its material, as in Unity.</summary>
		public Material material
		{
			get { return instance ?? (instance = new Material(sharedMaterial.name) { mainTexture = sharedMaterial.mainTexture }); }
		}
	}
	public class MeshRenderer : Renderer { }

	/// <summary>Records what was played.</summary>
	public class AudioSource : Behaviour
	{
		[NonSerialized] public readonly List<AudioClip> played = new List<AudioClip>();
		public void PlayOneShot(AudioClip c) { played.Add(c); }
		public void PlayOneShot(AudioClip c, float volumeScale) { played.Add(c); }
	}

	/// <summary>Records what was played.</summary>
	public class Animation : Behaviour
	{
		[NonSerialized] public readonly List<string> played = new List<string>();
		public bool Play(string clip) { played.Add(clip); return true; }
	}
	public class Animator : Behaviour
	{
		/// <summary>
		/// Does nothing here; Unity's Animator would switch to the named state.
		/// </summary>
		public void Play(string state) { }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
