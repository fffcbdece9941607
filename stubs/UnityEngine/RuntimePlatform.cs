// Stand-in for the Unity engine (UnityEngine): RuntimePlatform.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		Android = 11,
		LinuxPlayer = 13,
	}
}
