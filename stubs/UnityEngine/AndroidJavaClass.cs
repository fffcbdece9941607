// Stand-in for the Unity engine (UnityEngine): AndroidJavaClass (no Java here: answers defaults).
using System;

namespace UnityEngine
{
	public class AndroidJavaClass
	{
		public AndroidJavaClass(string className) { }

		public IntPtr GetRawClass() { return IntPtr.Zero; }

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return default(ReturnType); }
	}
}
