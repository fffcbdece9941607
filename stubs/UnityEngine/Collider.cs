// Stand-in for the Unity engine (UnityEngine): Collider (keeps its enabled flag; no physics).
namespace UnityEngine
{
	public class Collider : Component
	{
		[SerializeField] bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}
	}
}
