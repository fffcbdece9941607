/*
 * Starts play from the menu on click, after clearing the manager's m_goToBlackMarket flag. A
 * profile with passedTutorial at 0 enters tutorial mode: the tutorial loading logo is shown, this
 * scene object is hidden and an FTUE_Start event is logged. Any other profile gets the loading
 * screen and story mode, followed by an asynchronous load of the shatterdome scene.
 */
using UnityEngine;

public class TELBELOR_StartStoryMode : MonoBehaviour
{
	public GameObject m_tutorialLoadingLogo;
	public GameObject thisScene;
	public GameObject m_loadingScreen;

	void OnClick()
	{
        Debug.Log(TELBELOR_GameManager.Instance.GetSelectedPlayer());
		TELBELOR_GameManager.Instance.m_goToBlackMarket = false;
        if (TELBELOR_GameManager.Instance.m_playerProfile.passedTutorial == 0)
        {
			m_tutorialLoadingLogo.SetActive(true);
			thisScene.SetActive(false);
			TELBELOR_GameManager.Instance.SetGameMode(TELBELOR_GameManager.GameModeType.Tutorial);
            TELBELOR_GameManager.Instance.StartSelectedGameMode();
            if (null != RalletecMobileAnalyticsManager.getInstance())
            {
                RalletecMobileAnalyticsManager.getInstance().SendEvent("FTUE_Start", "ftue_start");
            }
        }
        else
        {
			m_loadingScreen.SetActive(true);
            TELBELOR_GameManager.Instance.SetGameMode(TELBELOR_GameManager.GameModeType.StoryMode);
			Application.LoadLevelAsync ("shatterdome");
            if (null != RalletecMobileAnalyticsManager.getInstance())
            {
                RalletecMobileAnalyticsManager.getInstance().SendEvent("Main_Menu", "StoryMode");
            }
        }

	}

	void OnDestroy()
	{
	    m_tutorialLoadingLogo = null;
	    thisScene = null;
	    m_loadingScreen = null;
	}
}
