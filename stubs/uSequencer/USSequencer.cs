// Stand-in for the uSequencer cutscene library (USSequencer): the timeline is engine data and is not written; only the running state is kept.
using UnityEngine;

public class USSequencer : MonoBehaviour
{
	bool m_isPlaying;

	public bool IsPlaying { get { return m_isPlaying; } }

	public void Play()
	{
		m_isPlaying = true;
	}

	public void Stop()
	{
		m_isPlaying = false;
	}
}
