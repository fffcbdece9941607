// Stand-in for the Unity engine (UnityEngine): Touch and TouchPhase (set by host/tests through Input.SetTouches).
namespace UnityEngine
{
	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
		public int tapCount;
	}

	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
	}
}
