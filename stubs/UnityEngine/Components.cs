// Stand-in for the Unity engine's built-in components: Camera, Renderer, MeshRenderer, Collider, BoxCollider, SphereCollider, Rigidbody, AudioSource, Animation and AnimationState. They hold their values; nothing is drawn, simulated, played or animated.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// A camera looking down its local +z, over a Screen.width x Screen.height screen: perspective, or orthographic with
	// orthographicSize world units from the screen's centre to its top.
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f;

		public float fov
		{
			get { return fieldOfView; }
			set { fieldOfView = value; }
		}

		// The live camera tagged "MainCamera", else the first live camera.
		public static Camera main
		{
			get
			{
				Object[] cameras = FindObjectsOfType(typeof(Camera));
				foreach (Object o in cameras)
				{
					Camera c = o as Camera;
					if (c != null && c.gameObject.tag == "MainCamera")
						return c;
				}
				return cameras.Length > 0 ? cameras[0] as Camera : null;
			}
		}

		public static Camera mainCamera { get { return main; } }

		float Aspect { get { return (float)Screen.width / Screen.height; } }
		float TanHalfFov { get { return Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			if (orthographic)
				return new Vector3(0.5f + local.x / (orthographicSize * Aspect) * 0.5f, 0.5f + local.y / orthographicSize * 0.5f, local.z);
			if (local.z == 0f)
				return new Vector3(0.5f, 0.5f, 0f);
			float t = TanHalfFov;
			return new Vector3(
				0.5f + local.x / (local.z * t * Aspect) * 0.5f,
				0.5f + local.y / (local.z * t) * 0.5f,
				local.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}

		// Direction in world space through a screen point, with local z = 1.
		Vector3 ScreenDirection(Vector3 position)
		{
			float t = TanHalfFov;
			float vx = position.x / Screen.width * 2f - 1f;
			float vy = position.y / Screen.height * 2f - 1f;
			return transform.rotation * new Vector3(vx * t * Aspect, vy * t, 1f);
		}

		// z is the distance along the camera's forward axis.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			if (orthographic)
				return transform.position + transform.rotation * new Vector3((position.x / Screen.width * 2f - 1f) * orthographicSize * Aspect,
					(position.y / Screen.height * 2f - 1f) * orthographicSize, position.z);
			return transform.position + ScreenDirection(position) * position.z;
		}

		// An orthographic camera's ray starts on its near plane.
		public Ray ScreenPointToRay(Vector3 position)
		{
			if (orthographic)
				return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane)), transform.rotation * new Vector3(0f, 0f, 1f));
			return new Ray(transform.position, ScreenDirection(position));
		}
	}

	public class Renderer : Component
	{
		Material m_Material;

		public bool enabled = true;

		public Material material
		{
			get
			{
				if (m_Material == null)
					m_Material = new Material(null);
				return m_Material;
			}
			set { m_Material = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1f, 1f, 1f);
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;

		// A force acts for one frame step on a unit mass.
		public void AddForce(Vector3 force) { velocity += force * Time.deltaTime; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }

		// Each frame the body falls with gravity and moves by its velocity; what it touches does not stop it (Physics only reports the contact).
		internal void Step(float dt)
		{
			if (useGravity)
				velocity += Physics.gravity * dt;
			transform.position += velocity * dt;
		}
	}

	// Silent.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool playOnAwake = true;

		public void Play() { }
		public void Pause() { }
	}

	public class AnimationState
	{
		public float speed = 1f;
	}

	// Holds one state for each clip name played; Play does not animate, so nothing is ever playing and no animation event is sent.
	public class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();

		public bool playAutomatically = true;

		public bool isPlaying { get { return false; } }

		// The state of a clip played, null for one never played.
		public AnimationState this[string name] { get { AnimationState state; m_States.TryGetValue(name, out state); return state; } }

		public bool Play()
		{
			return true;
		}

		public bool Play(string animation)
		{
			if (!m_States.ContainsKey(animation))
				m_States.Add(animation, new AnimationState());
			return true;
		}

		public void Stop() { }
		public void Stop(string name) { }

		public IEnumerator GetEnumerator()
		{
			return m_States.Values.GetEnumerator();
		}
	}
}
