// Stand-in for the Unity engine's device side: Screen (a fixed 1280 x 720 screen), ScreenOrientation, SleepTimeout, NetworkReachability, and the Android bridge AndroidJavaObject/AndroidJavaClass (no Android here: calls are logged and return default, but for the device id).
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

		// DeviceIDPhoneNum answers, as the Android side does, with DevicdID(the setting DEVICE_ID) to the object HFBookMng, when it is set.
		public void CallStatic(string methodName, params object[] args)
		{
			string id = System.Environment.GetEnvironmentVariable("DEVICE_ID");
			if (methodName == "DeviceIDPhoneNum" && !string.IsNullOrEmpty(id))
			{
				GameObject.Find("HFBookMng").SendMessage("DevicdID", id);
				return;
			}
			Debug.Log("AndroidJavaObject: no Android here; " + m_ClassName + "." + methodName + " is not called");
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
