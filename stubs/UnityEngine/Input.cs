// Stand-in for the Unity engine's Input: there is no device; the mouse is a pointer that only Engine.SetPointer (a test's or the host's call) moves and presses, a key is pressed only by Engine.PressKey, and nothing is ever touched.
namespace UnityEngine
{
	public static class Input
	{
		public static bool multiTouchEnabled = true;

		// The pointer as last set, and whether it was pressed in the frame before this one.
		internal static Vector3 s_MousePosition;
		internal static bool s_MousePressed;
		internal static bool s_MouseWasPressed;

		// The key released in this frame (Engine.PressKey), None otherwise.
		internal static KeyCode s_KeyUp;

		public static int touchCount { get { return 0; } }

		public static Vector3 mousePosition { get { return s_MousePosition; } }

		public static Touch GetTouch(int index)
		{
			return new Touch();
		}

		public static bool GetKeyUp(KeyCode key) { return key != KeyCode.None && key == s_KeyUp; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_MousePressed && !s_MouseWasPressed; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !s_MousePressed && s_MouseWasPressed; }
	}
}
