// Stand-in for the Unity engine's Input: there is no device, so nothing is ever pressed or touched.
namespace UnityEngine
{
	public static class Input
	{
		public static bool multiTouchEnabled = true;

		public static int touchCount { get { return 0; } }

		public static Vector3 mousePosition { get { return new Vector3(0f, 0f, 0f); } }

		public static Touch GetTouch(int index)
		{
			return new Touch();
		}

		public static bool GetKeyUp(KeyCode key) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
	}
}
