// Stand-in for Unity's physics: colliders are boxes bound from the collider and its transform
// (axis aligned), Physics.Raycast hits the nearest enabled collider of an active object on the
// mask's layers, and each frame OnTriggerEnter/OnTriggerExit (and OnCollisionEnter) go to both
// objects when a pair with a rigidbody starts or stops overlapping. Rigidbodies move by their
// velocity and gravity; there is no collision response.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.GetComponent<Rigidbody>();
					if (r != null) return r;
				}
				return null;
			}
		}
		internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
		internal virtual Vector3 LocalSize { get { return Vector3.one; } }
		/// <summary>The world box around the collider's local box.</summary>
		public Bounds bounds
		{
			get
			{
				Vector3 c = LocalCenter, e = LocalSize * 0.5f;
				Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
				for (int i = 0; i < 8; i++)
				{
					Vector3 p = transform.TransformPoint(c + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z));
					min = new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), Mathf.Min(min.z, p.z));
					max = new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), Mathf.Max(max.z, p.z));
				}
				return new Bounds((min + max) * 0.5f, max - min);
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalSize { get { return size; } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalSize { get { return Vector3.one * radius * 2f; } }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2f;
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalSize { get { return new Vector3(radius * 2f, Mathf.Max(height, radius * 2f), radius * 2f); } }
	}

	public class CharacterController : CapsuleCollider
	{
		/// <summary>
		/// Always true here, because nothing is simulated under the controller; Unity reports
		/// whether the last Move touched ground.
		/// </summary>
		public bool isGrounded { get { return true; } }
		public CollisionFlags Move(Vector3 motion) { transform.position += motion; return CollisionFlags.None; }
		/// <summary>
		/// The whole speed is added here, y included, with no gravity, and the result is always
		/// true. Unity's SimpleMove ignores the y speed, applies gravity and returns isGrounded.
		/// </summary>
		public bool SimpleMove(Vector3 speed) { transform.position += speed * Time.deltaTime; return true; }
	}
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public sealed class Rigidbody : Component, ITickable
	{
		public bool isKinematic, freezeRotation;
		public bool useGravity = true;
		public Vector3 velocity;
		public float mass = 1f;
		public void AddForce(Vector3 force) { velocity += force / mass * Time.deltaTime; }
		void ITickable.Tick(float dt)
		{
			if (isKinematic) return;
			if (useGravity) velocity += Physics.gravity * dt;
			transform.position += velocity * dt;
		}
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; set; }
		/// <summary>As in Unity: the rigidbody's transform when the collider belongs to one.</summary>
		public Transform transform { get { return collider == null ? null : rigidbody != null ? rigidbody.transform : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public struct LayerMask
	{
		/// <summary>The project's layer names; the start adds its own.</summary>
		public static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		static readonly Dictionary<string, int> s_Extra = new Dictionary<string, int>();
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int intVal) { return new LayerMask { value = intVal }; }
		public static void Define(string name, int layer) { s_Extra[name] = layer; }
		public static int NameToLayer(string layerName)
		{
			int l = System.Array.IndexOf(names, layerName);
			if (l >= 0 && layerName != "") return l;
			return s_Extra.TryGetValue(layerName, out l) ? l : -1;
		}
		public static int GetMask(params string[] layerNames)
		{
			int m = 0;
			foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; }
			return m;
		}
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static readonly HashSet<long> s_Touching = new HashSet<long>();

		static List<Collider> Active()
		{
			var list = new List<Collider>();
			foreach (GameObject go in Engine.Objects())
				if (go.activeInHierarchy)
					foreach (Component c in go.m_Components)
						if (c is Collider && ((Collider)c).enabled && !c.m_Destroyed) list.Add((Collider)c);
			return list;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Ray ray = new Ray(origin, direction);
			float best = float.MaxValue;
			foreach (Collider c in Active())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Bounds b = c.bounds;
				float d;
				if (b.Contains(origin) || !b.IntersectRay(ray, out d) || d > maxDistance || d >= best) continue;
				best = d;
				// The normal is just the reversed ray direction, not the face that was hit as in
				// Unity. For a ray along +x it is (-1,0,0) whatever the box's orientation.
				hitInfo = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d), normal = -ray.direction };
			}
			return hitInfo.collider != null;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers);
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(origin, direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, DefaultRaycastLayers);
		}

		static bool Moves(Collider c)
		{
			return c.attachedRigidbody != null || c is CharacterController;
		}

		/// <summary>One frame of trigger and collision events.</summary>
		internal static void Step()
		{
			List<Collider> all = Active();
			var now = new HashSet<long>();
			var events = new List<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || !Moves(a) && !Moves(b)) continue;
					if (!a.bounds.Intersects(b.bounds)) continue;
					long key = a.GetInstanceID() < b.GetInstanceID() ? ((long)a.GetInstanceID() << 32) | (uint)b.GetInstanceID() : ((long)b.GetInstanceID() << 32) | (uint)a.GetInstanceID();
					now.Add(key);
					if (!s_Touching.Contains(key)) events.Add(new KeyValuePair<Collider, Collider>(a, b));
				}
			var exits = new List<long>();
			foreach (long key in s_Touching) if (!now.Contains(key)) exits.Add(key);
			var byId = new Dictionary<int, Collider>();
			foreach (Collider c in all) byId[c.GetInstanceID()] = c;
			s_Touching.Clear();
			s_Touching.UnionWith(now);
			foreach (var e in events)
			{
				if (e.Key.isTrigger || e.Value.isTrigger)
				{
					e.Key.gameObject.SendMessage("OnTriggerEnter", e.Value, SendMessageOptions.DontRequireReceiver);
					e.Value.gameObject.SendMessage("OnTriggerEnter", e.Key, SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					e.Key.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = e.Value }, SendMessageOptions.DontRequireReceiver);
					e.Value.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = e.Key }, SendMessageOptions.DontRequireReceiver);
				}
			}
			foreach (long key in exits)
			{
				Collider a, b;
				if (!byId.TryGetValue((int)(key >> 32), out a) || !byId.TryGetValue((int)(key & 0xffffffff), out b)) continue;
				// Pairs of two solid colliders are dropped when they separate, so OnCollisionExit
				// is never sent. Unity sends it, along with OnCollisionStay and OnTriggerStay,
				// which this step never sends either.
				if (!a.isTrigger && !b.isTrigger) continue;
				a.gameObject.SendMessage("OnTriggerExit", b, SendMessageOptions.DontRequireReceiver);
				b.gameObject.SendMessage("OnTriggerExit", a, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
