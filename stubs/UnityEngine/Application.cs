// Stand-in for the Unity engine's Application: scene loading through Engine's registered builders, platform facts, quit and URL requests (logged).
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		IPhonePlayer = 8,
		Android = 11,
	}

	public static class Application
	{
		static string s_PersistentDataPath;

		internal static string s_LoadedLevelName = "";
		internal static int s_LoadedLevel = -1;

		public static string loadedLevelName { get { return s_LoadedLevelName; } }

		public static int loadedLevel { get { return s_LoadedLevel; } }

		public static void LoadLevel(string name)
		{
			Engine.RequestLoad(name);
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			return Engine.RequestLoad(levelName);
		}

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL: " + url);
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Engine.Quit();
		}

		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

		public static bool isEditor { get { return false; } }

		/// <summary>
		/// Always Android, unlike Unity, which reports the platform it runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static string persistentDataPath
		{
			get
			{
				if (s_PersistentDataPath == null)
				{
					// A temporary folder per process, unlike Unity's fixed folder that is kept
					// between runs.
					s_PersistentDataPath = Path.Combine(Path.GetTempPath(), "game-persistent-" + System.Environment.ProcessId);
					Directory.CreateDirectory(s_PersistentDataPath);
				}
				return s_PersistentDataPath;
			}
		}

		public static bool runInBackground;

		public static int targetFrameRate = -1;
	}
}
