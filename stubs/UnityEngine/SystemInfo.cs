// Stand-in for the Unity engine (UnityEngine): SystemInfo (a desktop machine).
namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string deviceModel { get { return "Stand-in PC"; } }
		public static int systemMemorySize { get { return 4096; } }
	}
}
