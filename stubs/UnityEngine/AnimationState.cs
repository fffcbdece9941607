// Stand-in for the Unity engine (UnityEngine): AnimationState (one clip's playback settings, kept as set).
namespace UnityEngine
{
	public class AnimationState
	{
		public float speed = 1f;
		// No clip data: 0 unless a test sets it.
		public float length;
	}
}
