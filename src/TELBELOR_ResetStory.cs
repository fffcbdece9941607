/*
 * Activates the assigned popup object when clicked; OnDestroy drops the reference.
 */
using UnityEngine;

public class TELBELOR_ResetStory : MonoBehaviour 
{
	public GameObject m_resetPopup;

	void OnClick()
	{
	    m_resetPopup.SetActive(true);
	}

	void OnDestroy()
	{
	    m_resetPopup = null;
	}
}
