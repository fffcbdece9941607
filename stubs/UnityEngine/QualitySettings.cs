// Stand-in for the Unity engine (UnityEngine): QualitySettings (the engine's default level names).
namespace UnityEngine
{
	public static class QualitySettings
	{
		const int DefaultLevel = 3;
		static int s_level = DefaultLevel;

		public static string[] names
		{
			get { return new string[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; }
		}

		public static int GetQualityLevel() { return s_level; }

		public static void SetQualityLevel(int index) { s_level = index; }

		internal static void Reset() { s_level = DefaultLevel; }
	}
}
