// Stand-in for the Unity engine (UnityEngine): iPhoneGeneration (device models; only the type is used).
namespace UnityEngine
{
	public enum iPhoneGeneration
	{
	}
}
