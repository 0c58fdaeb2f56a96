// Stand-in for the Unity engine's Transform: the parent/child tree and the position, rotation and scale of a GameObject, held as values.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Each transform stores its local position, scale and rotation, plus a copy of the rotation as
	/// Euler angles. World position and lossyScale are worked out on each read by walking up the
	/// parents, so changing a parent moves and scales its children at once. Setting parent takes
	/// the child out of the old parent's child list and adds it to the new one's. The rotation
	/// setters and the localEulerAngles setter each refresh the other form, so the quaternion and
	/// the angles stay paired. Rotate adds angles and wraps each one into 0 to 360, so -10 becomes
	/// 350. Enumerating a transform walks a copy of its child list.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();

		Vector3 m_LocalPosition = new Vector3(0f, 0f, 0f);
		Vector3 m_LocalScale = new Vector3(1f, 1f, 1f);
		Vector3 m_LocalEuler = new Vector3(0f, 0f, 0f);
		Quaternion m_LocalRotation = new Quaternion(0f, 0f, 0f, 1f);

		internal Transform()
		{
		}

		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value); }
		}

		// Keeps the world position, as assigning parent does in Unity.
		void SetParent(Transform newParent)
		{
			Vector3 world = position;
			if (!ReferenceEquals(m_Parent, null))
				m_Parent.m_Children.RemoveAll(t => ReferenceEquals(t, this));
			m_Parent = newParent;
			if (!ReferenceEquals(newParent, null))
				newParent.m_Children.Add(this);
			position = world;
		}

		internal Transform root
		{
			get
			{
				Transform t = this;
				while (!ReferenceEquals(t.m_Parent, null))
					t = t.m_Parent;
				return t;
			}
		}

		public int childCount { get { return m_Children.Count; } }

		public int GetChildCount() { return m_Children.Count; }

		public Transform GetChild(int index) { return m_Children[index]; }

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in t.m_Children)
				{
					if (child.gameObject.name == part)
					{
						next = child;
						break;
					}
				}
				if (ReferenceEquals(next, null))
					return null;
				t = next;
			}
			return t;
		}

		public Transform FindChild(string name) { return Find(name); }

		public IEnumerator GetEnumerator()
		{
			return ChildrenSnapshot().GetEnumerator();
		}

		internal List<Transform> ChildrenSnapshot()
		{
			return new List<Transform>(m_Children);
		}

		// This object and every object below it, parents before children.
		internal List<GameObject> BranchObjects()
		{
			List<GameObject> list = new List<GameObject>();
			list.Add(gameObject);
			foreach (Transform child in m_Children)
				list.AddRange(child.BranchObjects());
			return list;
		}

		public Vector3 localPosition
		{
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; }
		}

		// position = parent position + the parent's world scale times localPosition (rotation is left out of the composition).
		public Vector3 position
		{
			get
			{
				if (ReferenceEquals(m_Parent, null))
					return m_LocalPosition;
				Vector3 p = m_Parent.position, s = m_Parent.lossyScale;
				return new Vector3(p.x + s.x * m_LocalPosition.x, p.y + s.y * m_LocalPosition.y, p.z + s.z * m_LocalPosition.z);
			}
			set
			{
				if (ReferenceEquals(m_Parent, null))
				{
					m_LocalPosition = value;
					return;
				}
				Vector3 p = m_Parent.position, s = m_Parent.lossyScale;
				m_LocalPosition = new Vector3(Unscale(value.x - p.x, s.x), Unscale(value.y - p.y, s.y), Unscale(value.z - p.z, s.z));
			}
		}

		// A parent scaled to nothing on an axis puts every child at its origin on that axis.
		static float Unscale(float d, float s)
		{
			return s == 0f ? 0f : d / s;
		}

		// The scale in the world: this object's local scale times every parent's.
		public Vector3 lossyScale
		{
			get
			{
				if (ReferenceEquals(m_Parent, null))
					return m_LocalScale;
				Vector3 p = m_Parent.lossyScale;
				return new Vector3(p.x * m_LocalScale.x, p.y * m_LocalScale.y, p.z * m_LocalScale.z);
			}
		}

		public Vector3 localScale
		{
			get { return m_LocalScale; }
			set { m_LocalScale = value; }
		}

		// The rotation is held once: world and local rotation are the same value.
		public Quaternion localRotation
		{
			get { return m_LocalRotation; }
			set
			{
				m_LocalRotation = value;
				m_LocalEuler = ToEuler(value);
			}
		}

		public Quaternion rotation
		{
			get { return localRotation; }
			set { localRotation = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return m_LocalEuler; }
			set
			{
				m_LocalEuler = value;
				m_LocalRotation = FromEuler(value);
			}
		}

		public Vector3 right { get { return Rotate(m_LocalRotation, new Vector3(1f, 0f, 0f)); } }
		public Vector3 up { get { return Rotate(m_LocalRotation, new Vector3(0f, 1f, 0f)); } }

		// Moves along the object's own axes by world units (the parents' scale aside), as Unity's default Space.Self.
		public void Translate(Vector3 translation)
		{
			Vector3 d = Rotate(m_LocalRotation, translation);
			Vector3 p = position;
			position = new Vector3(p.x + d.x, p.y + d.y, p.z + d.z);
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z));
		}

		public void Rotate(Vector3 eulerAngles)
		{
			Vector3 e = m_LocalEuler;
			localEulerAngles = new Vector3(Wrap(e.x + eulerAngles.x), Wrap(e.y + eulerAngles.y), Wrap(e.z + eulerAngles.z));
		}

		static float Wrap(float angle)
		{
			angle %= 360f;
			return angle < 0f ? angle + 360f : angle;
		}

		// Unity's order: Z, then X, then Y.
		static Quaternion FromEuler(Vector3 e)
		{
			double d = System.Math.PI / 360.0;
			double cx = System.Math.Cos(e.x * d), sx = System.Math.Sin(e.x * d);
			double cy = System.Math.Cos(e.y * d), sy = System.Math.Sin(e.y * d);
			double cz = System.Math.Cos(e.z * d), sz = System.Math.Sin(e.z * d);
			return new Quaternion(
				(float)(sx * cy * cz + cx * sy * sz),
				(float)(cx * sy * cz - sx * cy * sz),
				(float)(cx * cy * sz - sx * sy * cz),
				(float)(cx * cy * cz + sx * sy * sz));
		}

		static Vector3 ToEuler(Quaternion q)
		{
			double x = q.x, y = q.y, z = q.z, w = q.w;
			double n = x * x + y * y + z * z + w * w;
			if (n < 1e-12)
				return new Vector3(0f, 0f, 0f);
			double s = 2.0 / n;
			double sinX = s * (w * x - y * z);
			if (sinX > 1.0) sinX = 1.0;
			if (sinX < -1.0) sinX = -1.0;
			double ex = System.Math.Asin(sinX);
			double ey, ez;
			if (System.Math.Abs(sinX) < 0.999999)
			{
				ey = System.Math.Atan2(s * (x * z + w * y), 1.0 - s * (x * x + y * y));
				ez = System.Math.Atan2(s * (x * y + w * z), 1.0 - s * (x * x + z * z));
			}
			else
			{
				ey = System.Math.Atan2(-s * (x * z - w * y), 1.0 - s * (y * y + z * z));
				ez = 0.0;
			}
			double r = 180.0 / System.Math.PI;
			return new Vector3(Wrap((float)(ex * r)), Wrap((float)(ey * r)), Wrap((float)(ez * r)));
		}

		static Vector3 Rotate(Quaternion q, Vector3 v)
		{
			float x = q.x * 2f, y = q.y * 2f, z = q.z * 2f;
			float xx = q.x * x, yy = q.y * y, zz = q.z * z;
			float xy = q.x * y, xz = q.x * z, yz = q.y * z;
			float wx = q.w * x, wy = q.w * y, wz = q.w * z;
			return new Vector3(
				(1f - (yy + zz)) * v.x + (xy - wz) * v.y + (xz + wy) * v.z,
				(xy + wz) * v.x + (1f - (xx + zz)) * v.y + (yz - wx) * v.z,
				(xz - wy) * v.x + (yz + wx) * v.y + (1f - (xx + yy)) * v.z);
		}
	}
}
