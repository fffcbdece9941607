// Stand-in for the Unity engine (UnityEngine): Screen and Resolution (a 1920x1080 display by default).
namespace UnityEngine
{
	public static class Screen
	{
		const int DefaultWidth = 1920;
		const int DefaultHeight = 1080;

		public static int width { get; private set; } = DefaultWidth;
		public static int height { get; private set; } = DefaultHeight;

		public static Resolution[] resolutions
		{
			get { return new Resolution[] { new Resolution { width = DefaultWidth, height = DefaultHeight} }; }
		}

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}

		internal static void Reset()
		{
			width = DefaultWidth;
			height = DefaultHeight;
		}
	}

	public struct Resolution
	{
		public int width;
		public int height;
	}
}
