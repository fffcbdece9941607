// Stand-in for the Unity engine (UnityEngine): AudioClip (a blank placeholder).
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}
