/*
 * On click, sends a first-time deploy analytics event, shows the loading screen and disables its
 * collider to block repeat clicks. The tutorial level starts 1.5 seconds later.
 */
using UnityEngine;
using System.Collections;

public class SCR_StartTutorial : MonoBehaviour
{
	public GameObject m_loadingScreen;

	void OnClick()
	{
		if (RalletecMobileAnalyticsManager.getInstance() != null)
		{
			RalletecMobileAnalyticsManager.getInstance().SendEvent("FTUE_deploy", "ftue_deploy", null, null, null);
		}

		if (m_loadingScreen != null)
		{
			m_loadingScreen.SetActive(true);
		}

		collider.enabled = false;

		StartCoroutine(WaitAndStartTutorial());
	}

	IEnumerator WaitAndStartTutorial()
	{
		// The loading screen is on screen for 1.5 seconds before the level starts.
		yield return new WaitForSeconds(1.5f);
		TELBELOR_GameManager.Instance.StartTutorialLevel();
	}
	
	void OnDestroy()
	{
		m_loadingScreen = null;
	}
}
