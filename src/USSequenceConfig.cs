using UnityEngine;

/// <summary>
/// Sits on a uSequencer sequence object and names its kind: "intro", "transition" or "finisher".
/// </summary>
public class USSequenceConfig : MonoBehaviour
{
	static USSequenceConfig m_instance = null;
	public static USSequenceConfig Instance
	{
		get { return m_instance; }
	}

	public string typeSquencer = string.Empty;

	void Awake()
	{
		m_instance = this;
	}

	void OnDestroy()
	{
		if (m_instance == this)
			m_instance = null;
	}
}
