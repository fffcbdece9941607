// Stand-in for the Unity engine (UnityEngine): AnimatorStateInfo.
namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		int m_nameHash;
		float m_length;

		internal AnimatorStateInfo(int nameHash, float length)
		{
			m_nameHash = nameHash;
			m_length = length;
		}

		public int nameHash { get { return m_nameHash; } }
		// No clip data: 0.
		public float length { get { return m_length; } }
	}
}
