// Stand-in for the Unity engine's Debug: messages go to standard output and to Engine.LogLines.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Write(message == null ? "Null" : message.ToString());
		}

		public static void LogError(object message)
		{
			Engine.Write("Error: " + message);
		}
	}
}
