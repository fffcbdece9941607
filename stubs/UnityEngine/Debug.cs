// Stand-in for the Unity engine (UnityEngine): Debug (log to the console).
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Out.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.Error.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("Error: " + message);
		}

		internal static void LogException(Exception e)
		{
			Console.Error.WriteLine("Exception: " + e);
		}
	}
}
