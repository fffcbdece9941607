// Stand-in for the Unity engine (UnityEngine): Time (fixed-step frame clock; see EngineLoop).
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }

		internal static void Reset()
		{
			deltaTime = 0f;
			time = 0f;
			timeScale = 1f;
			frameCount = 0;
			realtimeSinceStartup = 0f;
		}
	}
}
