/*
 * Leaves a fight from the pause menu. It sends an analytics event, disables its own collider and
 * restores normal time. It then ends every fight type and loads the main menu, the custom scene or
 * the shatterdome, chosen by tutorial state and game mode.
 */
using UnityEngine;

public class SCR_BackToMenu : MonoBehaviour {

	public GameObject m_loadingScreen;
	void OnClick () {

		if(RalletecMobileAnalyticsManager.getInstance() != null)
		{
			RalletecMobileAnalyticsManager.getInstance().SendEvent("Pause_menu", "Exit", null,null, null);
		}

        // Disabling the collider stops a second click from starting another exit while loading.
        transform.collider.enabled = false;

        // Time scale is forced back to 1 so the next scene does not start with a paused or slowed
        // clock.
        Time.timeScale = 1.0f;
        
		// Beta missions restore their support item before the fights are ended.
		if(TELBELOR_GameManager.Instance.IsBetaMission())
		{
			TELBELOR_GameManager.Instance.ResetSupportItemBetaTest(
			            TELBELOR_GameManager.Instance.GetBetaTestEquipmentInfo().supportItem
			            );
		}

		// End survival fight
		TELBELOR_GameManager.Instance.EndSurvivalFight();
		
		// End story fight
		TELBELOR_GameManager.Instance.EndStoryFight(false);
		
		// End single level fight
		TELBELOR_GameManager.Instance.EndSingleLevelFight();

		TELBELOR_GameManager.Instance.EndChallengeFight();
        
		if(TELBELOR_GameManager.Instance.IsTutorial())
		{
            if (m_loadingScreen != null)
            {
                m_loadingScreen.SetActive(true);
            }
            else
            {
                Debug.LogWarning("Missing loading screen when loading a new scene. This may lead to bugs when clicking after loading");
            }

			LoadingUtility.LoadLevelAsync("mainmenu");
		}
		else
		{
			if(TELBELOR_GameManager.Instance.GetGameMode() ==  TELBELOR_GameManager.GameModeType.SingleLevelMode)
			{
				// The custom scene is loaded without activating the loading screen.
				LoadingUtility.LoadLevelAsync("custom");
			}
			else
			{
                if (m_loadingScreen != null)
                {
                    m_loadingScreen.SetActive(true);
                }
                else
                {
                    Debug.LogWarning("Missing loading screen when loading a new scene. This may lead to bugs when clicking after loading");
                }

				LoadingUtility.LoadLevelAsync("shatterdome");
			}
		}

	}
	
	void OnDestroy()
	{ 
		m_loadingScreen = null; 
	}
}
