// Stand-in for the Unity engine (UnityEngine): KeyCode.
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27,
		M = 109,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
	}
}
