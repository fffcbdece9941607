// Stand-in for the Unity engine (UnityEngine): Mathf.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			if (value < min)
				value = min;
			else if (value > max)
				value = max;
			return value;
		}

		public static int Clamp(int value, int min, int max)
		{
			if (value < min)
				value = min;
			else if (value > max)
				value = max;
			return value;
		}

		public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }

		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0f, 1f); }

		// 1 for zero and positive values, as the engine.
		public static float Sign(float f) { return f >= 0f ? 1f : -1f; }

		public static float Abs(float f) { return Math.Abs(f); }

		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	}
}
