// Stand-in for the Unity engine's physics: Ray, RaycastHit, LayerMask, Collision and Physics. There is no physics here: rays hit nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Ray
	{
		Vector3 m_Origin;
		Vector3 m_Direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			m_Origin = origin;
			m_Direction = direction.normalized;
		}

		public Vector3 GetPoint(float distance) { return m_Origin + m_Direction * distance; }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; }
		public Vector2 textureCoord { get; }
		public Collider collider { get; }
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

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default(RaycastHit);
			return false;
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = default(RaycastHit);
			return false;
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			return false;
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2) { }
		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore) { }
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore) { }
	}
}
