// Stand-in for the Unity engine (UnityEngine): Behaviour (a component that can be enabled).
namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool m_enabled = true;

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value)
					return;
				m_enabled = value;
				RefreshState();
			}
		}

		internal override bool IsEnabled { get { return m_enabled; } }
	}
}
