// Stand-in for the Unity engine's Input: there is no device; the mouse is a pointer that only Engine.SetPointer (a test's or the host's call) moves and presses, and that is also read as one finger's touch; a key is pressed only by Engine.PressKey.
namespace UnityEngine
{
	public static class Input
	{
		public static bool multiTouchEnabled = true;

		// The pointer as last set, and where it was and whether it was pressed in the frame before this one.
		internal static Vector3 s_MousePosition;
		internal static Vector3 s_LastMousePosition;
		internal static bool s_MousePressed;
		internal static bool s_MouseWasPressed;

		// The key released in this frame (Engine.PressKey), None otherwise.
		internal static KeyCode s_KeyUp;

		// The pointer is a finger on the screen while pressed, and in the frame after its release, when the touch ends.
		public static int touchCount { get { return s_MousePressed || s_MouseWasPressed ? 1 : 0; } }

		public static Vector3 mousePosition { get { return s_MousePosition; } }

		public static Touch GetTouch(int index)
		{
			Vector2 delta = s_MousePosition - s_LastMousePosition;
			TouchPhase phase = !s_MousePressed ? TouchPhase.Ended : !s_MouseWasPressed ? TouchPhase.Began
				: delta.x != 0f || delta.y != 0f ? TouchPhase.Moved : TouchPhase.Stationary;
			return new Touch(s_MousePosition, s_MouseWasPressed ? delta : new Vector2(0f, 0f), phase);
		}

		public static bool GetKeyUp(KeyCode key) { return key != KeyCode.None && key == s_KeyUp; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_MousePressed && !s_MouseWasPressed; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !s_MousePressed && s_MouseWasPressed; }
	}
}
