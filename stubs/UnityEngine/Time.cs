// Stand-in for the Unity engine's Time: game time advances a fixed step (1/30 s, scaled by timeScale) each Engine frame.
namespace UnityEngine
{
	public static class Time
	{
		internal const double Step = 1.0 / 30.0;

		internal static double s_Time;
		internal static int s_FrameCount;
		static float s_TimeScale = 1f;

		public static float time { get { return (float)s_Time; } }

		public static float deltaTime { get { return (float)(Step * s_TimeScale); } }

		public static float smoothDeltaTime { get { return deltaTime; } }

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = value; }
		}

		internal static void Reset()
		{
			s_Time = 0.0;
			s_FrameCount = 0;
			s_TimeScale = 1f;
		}
	}
}
