// Stand-in for the Unity engine's device side: Screen (a fixed 1280 x 720 screen), ScreenOrientation, SleepTimeout, NetworkReachability, and the Android bridge AndroidJavaObject/AndroidJavaClass (no Android here: calls are logged and return default).
namespace UnityEngine
{
	public enum ScreenOrientation
	{
		Portrait = 1,
		LandscapeLeft = 3,
		AutoRotation = 5,
		Landscape = 3,
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static int sleepTimeout { get; set; } = -2; // the system's setting
	}

	public enum NetworkReachability
	{
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2,
	}

	public class AndroidJavaObject : System.IDisposable
	{
		protected readonly string m_ClassName;

		protected AndroidJavaObject(string className)
		{
			m_ClassName = className;
		}

		public T GetStatic<T>(string fieldName)
		{
			Debug.Log("AndroidJavaObject: no Android here; " + m_ClassName + "." + fieldName + " reads as default");
			return default(T);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Debug.Log("AndroidJavaObject: no Android here; " + m_ClassName + "." + methodName + " is not called");
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
