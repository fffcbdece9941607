// Stand-in for the Unity engine (UnityEngine): AndroidJNI (no Java here: answers defaults).
using System;

namespace UnityEngine
{
	public static class AndroidJNI
	{
		public static IntPtr GetStaticFieldID(IntPtr clazz, string name, string sig) { return IntPtr.Zero; }

		public static int GetStaticIntField(IntPtr clazz, IntPtr fieldID) { return 0; }
	}
}
