/*
 * Polls each frame until the tutorial level is done, then activates the button once. After that,
 * the flag stops any further polling of the game manager.
 */
using UnityEngine;

public class SCR_CheckForTutorialState : MonoBehaviour {

	public GameObject button;

	private bool m_waitingForTutorial = true;

	// Update is called once per frame
	void Update () 
	{
    		if(m_waitingForTutorial && TELBELOR_GameManager.Instance.isTutorialLevelDone())
		{
			Debug.Log(TELBELOR_GameManager.Instance.isTutorialLevelDone().ToString());
			button.SetActive(true);
			m_waitingForTutorial = false;
		}

	}
	
	void OnDestroy()
	{ 
		button = null; 
	}
}
