// Stand-in for the Unity engine (UnityEngine): AnimatorTransitionInfo (equal only for the same transition).
namespace UnityEngine
{
	public struct AnimatorTransitionInfo
	{
		int m_nameHash;
		int m_serial;

		internal AnimatorTransitionInfo(int nameHash, int serial)
		{
			m_nameHash = nameHash;
			m_serial = serial;
		}
	}
}
