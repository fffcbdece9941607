// Stand-in for the Unity engine (UnityEngine): Random (backed by System.Random).
namespace UnityEngine
{
	public static class Random
	{
		// Fixed seed so that runs repeat; EngineLoop.Reset starts the sequence again.
		static System.Random s_random = new System.Random(0);

		internal static void Reset()
		{
			s_random = new System.Random(0);
		}

		// Max exclusive; returns min when max <= min.
		public static int Range(int min, int max)
		{
			if (max <= min)
				return min;
			return s_random.Next(min, max);
		}

		// Between min and max.
		public static float Range(float min, float max)
		{
			return min + (float)(s_random.NextDouble() * (max - min));
		}
	}
}
