// Stand-in for the Unity engine (UnityEngine): Component (base of everything attached to a GameObject).
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_gameObject;
		internal bool m_awoken;
		internal bool m_onEnabled;
		internal bool m_started;
		internal bool m_removing;
		bool m_destroyCalled;

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject != null ? m_gameObject.transform : null; } }

		public override string name
		{
			get { return m_gameObject != null ? m_gameObject.name : base.name; }
			set { if (m_gameObject != null) m_gameObject.name = value; else base.name = value; }
		}

		internal virtual bool IsEnabled { get { return true; } }

		// Brings the component's lifecycle up to date: Awake once active, then OnEnable/OnDisable.
		internal void RefreshState()
		{
			if (m_gameObject == null || !m_gameObject.m_inScene || m_destroyed)
				return;
			bool active = IsLive();
			if (active && !m_awoken)
			{
				m_awoken = true;
				OnLifecycle("Awake");
				active = IsLive();
			}
			bool enable = active && m_awoken && IsEnabled;
			if (enable && !m_onEnabled)
			{
				m_onEnabled = true;
				OnLifecycle("OnEnable");
			}
			else if (!enable && m_onEnabled)
			{
				m_onEnabled = false;
				OnLifecycle("OnDisable");
			}
			if (!active)
				OnDeactivated();
		}

		bool IsLive()
		{
			return !m_removing && !m_destroyed && !m_gameObject.m_destroying && m_gameObject.activeInHierarchy;
		}

		internal void CallDestroy()
		{
			if (m_destroyCalled)
				return;
			m_destroyCalled = true;
			OnDeactivated();
			if (m_awoken)
				OnLifecycle("OnDestroy");
		}

		internal virtual void OnLifecycle(string message) { }
		internal virtual void OnDeactivated() { }

		public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }

		public Renderer renderer { get { return m_gameObject.renderer; } }
		public Collider collider { get { return m_gameObject.collider; } }
		public AudioSource audio { get { return m_gameObject.audio; } }
		public ParticleSystem particleSystem { get { return m_gameObject.particleSystem; } }

		public void SendMessage(string methodName) { m_gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { m_gameObject.SendMessage(methodName, value, options); }
		public void BroadcastMessage(string methodName, object parameter) { m_gameObject.BroadcastMessage(methodName, parameter); }
	}
}
