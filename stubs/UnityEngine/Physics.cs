// Stand-in for the Unity engine's physics: Ray, RaycastHit, LayerMask, Collision and Physics. There is no simulation here; a ray hits the
// nearest enabled SphereCollider or BoxCollider of a live active object, measured with the object's world position and scale and its
// rotation, and a collider on an object with a Rigidbody that comes to touch another collider sends both objects OnCollisionEnter, or
// OnTriggerEnter and, when they part, OnTriggerExit if either is a trigger; pairs and layers told to ignore each other send nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Ray
	{
		internal Vector3 m_Origin;
		internal Vector3 m_Direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			m_Origin = origin;
			m_Direction = direction.normalized;
		}

		public Vector3 GetPoint(float distance) { return m_Origin + m_Direction * distance; }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public Vector2 textureCoord { get; }
		public Collider collider { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get; internal set; }
	}

	public struct LayerMask
	{
		// The project's layers: Unity's built-in ones, then the user layers from 8 on.
		static readonly Dictionary<string, int> s_Layers = new Dictionary<string, int>
		{
			{ "Default", 0 },
			{ "TransparentFX", 1 },
			{ "Ignore Raycast", 2 },
			{ "Water", 4 },
			{ "Map", 8 },
			{ "Unit", 9 },
			{ "HideUnit", 10 },
			{ "Missile", 11 },
			{ "ObjectTile", 12 },
			{ "NotUse1", 13 },
			{ "PopupOffset_III", 14 },
		};

		public static int NameToLayer(string layerName)
		{
			int layer;
			if (layerName != null && s_Layers.TryGetValue(layerName, out layer))
				return layer;
			return -1;
		}
	}

	public class Collision
	{
		public Collider collider { get; set; }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		// Every layer but "Ignore Raycast".
		const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray, out hitInfo, Mathf.Infinity, DefaultRaycastLayers);
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			return Raycast(ray, out hitInfo, distance, DefaultRaycastLayers);
		}
		// As Unity's, a collider that the ray starts inside is not hit.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			bool found = false;
			foreach (Object o in Engine.LiveObjectsOfType(typeof(Collider)))
			{
				Collider c = (Collider)o;
				if (!c.enabled || !c.gameObject.m_Active || ((1 << c.gameObject.layer) & layerMask) == 0)
					continue;
				float t;
				if (!Hit(c, ray, out t) || t > distance || (found && t >= hitInfo.distance))
					continue;
				found = true;
				hitInfo.collider = c;
				hitInfo.transform = c.transform;
				hitInfo.distance = t;
				hitInfo.point = ray.GetPoint(t);
			}
			return found;
		}

		// The distance along the ray to where it enters the collider.
		static bool Hit(Collider c, Ray ray, out float t)
		{
			t = 0f;
			Transform tr = c.transform;
			Vector3 s = tr.lossyScale;
			SphereCollider sphere = c as SphereCollider;
			if (sphere != null)
			{
				float r = sphere.radius * System.Math.Max(Mathf.Abs(s.x), System.Math.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
				Vector3 m = ray.m_Origin - tr.position;
				float b = Vector3.Dot(m, ray.m_Direction);
				float outside = Vector3.Dot(m, m) - r * r;
				float disc = b * b - outside;
				if (outside <= 0f || b > 0f || disc < 0f)
					return false;
				t = -b - Mathf.Sqrt(disc);
				return true;
			}
			BoxCollider box = c as BoxCollider;
			if (box == null)
				return false;
			// A box of its size about its centre, in the object's scaled and rotated space.
			Quaternion inverse = Quaternion.Inverse(tr.rotation);
			Vector3 o = inverse * (ray.m_Origin - tr.position);
			Vector3 d = inverse * ray.m_Direction;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			if (!Slab(o.x - box.center.x * s.x, d.x, Mathf.Abs(s.x * box.size.x) * 0.5f, ref near, ref far)
				|| !Slab(o.y - box.center.y * s.y, d.y, Mathf.Abs(s.y * box.size.y) * 0.5f, ref near, ref far)
				|| !Slab(o.z - box.center.z * s.z, d.z, Mathf.Abs(s.z * box.size.z) * 0.5f, ref near, ref far)
				|| near < 0f)
				return false;
			t = near;
			return true;
		}

		// Narrows [near, far] to where the ray is between the two faces of one axis, at -half and half.
		static bool Slab(float origin, float direction, float half, ref float near, ref float far)
		{
			if (direction == 0f)
				return origin >= -half && origin <= half;
			float t1 = (-half - origin) / direction, t2 = (half - origin) / direction;
			near = System.Math.Max(near, System.Math.Min(t1, t2));
			far = System.Math.Min(far, System.Math.Max(t1, t2));
			return near <= far;
		}

		// The pairs of colliders that touched at the last frame's step; the pairs and the layer pairs (lower * 32 + higher) ignored.
		static readonly List<KeyValuePair<Collider, Collider>> s_Contacts = new List<KeyValuePair<Collider, Collider>>();
		static readonly List<KeyValuePair<Collider, Collider>> s_Ignored = new List<KeyValuePair<Collider, Collider>>();
		static readonly HashSet<int> s_IgnoredLayers = new HashSet<int>();

		internal static void Reset()
		{
			gravity = new Vector3(0f, -9.81f, 0f);
			s_Contacts.Clear();
			s_Ignored.Clear();
			s_IgnoredLayers.Clear();
		}

		// After the bodies move (Engine.Frame): a pair of enabled colliders of live active objects, one of them on an object with a
		// Rigidbody and neither ignoring the other, that touches now and did not at the last step sends both objects, each with the
		// other's collider, OnTriggerEnter if either is a trigger, else OnCollisionEnter; a trigger pair that touched and no longer
		// does sends OnTriggerExit.
		internal static void SendContacts()
		{
			s_Ignored.RemoveAll(p => p.Key.m_Destroyed || p.Value.m_Destroyed);
			List<Collider> all = new List<Collider>();
			foreach (Object o in Engine.LiveObjectsOfType(typeof(Collider)))
				if (((Collider)o).enabled && ((Collider)o).gameObject.m_Active)
					all.Add((Collider)o);
			List<KeyValuePair<Collider, Collider>> now = new List<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (ReferenceEquals(a.gameObject, b.gameObject) || (a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null)
						|| Ignores(a, b) || !Touch(a, b))
						continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
					now.Add(pair);
					if (s_Contacts.Contains(pair))
						continue;
					if (a.isTrigger || b.isTrigger)
						Send(pair, "OnTriggerEnter");
					else
					{
						Engine.Deliver(a.gameObject, "OnCollisionEnter", new Collision { collider = b }, true);
						Engine.Deliver(b.gameObject, "OnCollisionEnter", new Collision { collider = a }, true);
					}
				}
			}
			foreach (KeyValuePair<Collider, Collider> pair in s_Contacts)
				if ((pair.Key.isTrigger || pair.Value.isTrigger) && !now.Contains(pair) && !pair.Key.m_Destroyed && !pair.Value.m_Destroyed)
					Send(pair, "OnTriggerExit");
			s_Contacts.Clear();
			s_Contacts.AddRange(now);
		}

		// Each collider is a box along the world's axes grown by a radius (a sphere: no box; a box: no radius); two touch when the gap
		// between their boxes is no more than their radii together.
		static bool Touch(Collider a, Collider b)
		{
			Vector3 ca, ha, cb, hb;
			float r = Shape(a, out ca, out ha) + Shape(b, out cb, out hb);
			float gx = System.Math.Max(0f, Mathf.Abs(ca.x - cb.x) - ha.x - hb.x);
			float gy = System.Math.Max(0f, Mathf.Abs(ca.y - cb.y) - ha.y - hb.y);
			float gz = System.Math.Max(0f, Mathf.Abs(ca.z - cb.z) - ha.z - hb.z);
			return gx * gx + gy * gy + gz * gz <= r * r;
		}

		static float Shape(Collider c, out Vector3 centre, out Vector3 half)
		{
			Vector3 s = c.transform.lossyScale, size = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
			centre = c.transform.position;
			half = new Vector3(0f, 0f, 0f);
			SphereCollider sphere = c as SphereCollider;
			if (sphere != null)
				return sphere.radius * System.Math.Max(size.x, System.Math.Max(size.y, size.z));
			BoxCollider box = c as BoxCollider;
			if (box != null)
			{
				centre += new Vector3(box.center.x * s.x, box.center.y * s.y, box.center.z * s.z);
				half = new Vector3(size.x * Mathf.Abs(box.size.x), size.y * Mathf.Abs(box.size.y), size.z * Mathf.Abs(box.size.z)) * 0.5f;
			}
			return 0f;
		}

		static void Send(KeyValuePair<Collider, Collider> pair, string message)
		{
			Engine.Deliver(pair.Key.gameObject, message, pair.Value, true);
			Engine.Deliver(pair.Value.gameObject, message, pair.Key, true);
		}

		static bool Ignores(Collider a, Collider b)
		{
			return s_IgnoredLayers.Contains(LayerPair(a.gameObject.layer, b.gameObject.layer))
				|| s_Ignored.Exists(p => Same(p, a, b));
		}

		static bool Same(KeyValuePair<Collider, Collider> pair, Collider a, Collider b)
		{
			return (ReferenceEquals(pair.Key, a) && ReferenceEquals(pair.Value, b)) || (ReferenceEquals(pair.Key, b) && ReferenceEquals(pair.Value, a));
		}

		static int LayerPair(int layer1, int layer2)
		{
			return System.Math.Min(layer1, layer2) * 32 + System.Math.Max(layer1, layer2);
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
			IgnoreCollision(collider1, collider2, true);
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore)
		{
			s_Ignored.RemoveAll(p => Same(p, collider1, collider2));
			if (ignore)
				s_Ignored.Add(new KeyValuePair<Collider, Collider>(collider1, collider2));
		}

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			if (ignore)
				s_IgnoredLayers.Add(LayerPair(layer1, layer2));
			else
				s_IgnoredLayers.Remove(LayerPair(layer1, layer2));
		}
	}
}
