// Stand-in for the Unity engine (UnityEngine): ParticleSystem (keeps whether it plays; emits nothing).
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		[SerializeField] bool m_PlayOnAwake = true;
		bool m_isPlaying;

		/// <summary>
		/// Play On Awake never starts playing here, unlike Unity; only Play sets this.
		/// </summary>
		public bool isPlaying { get { return m_isPlaying; } }

		public bool playOnAwake
		{
			get { return m_PlayOnAwake; }
			set { m_PlayOnAwake = value; }
		}

		public void Play() { Play(true); }

		public void Play(bool withChildren)
		{
			if (!withChildren)
			{
				m_isPlaying = true;
				return;
			}
			foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true))
				p.m_isPlaying = true;
		}

		public void Stop() { Stop(true); }

		public void Stop(bool withChildren)
		{
			if (!withChildren)
			{
				m_isPlaying = false;
				return;
			}
			foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true))
				p.m_isPlaying = false;
		}
	}
}
