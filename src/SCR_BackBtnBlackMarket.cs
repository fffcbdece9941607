/*
 * Handles the black market back button. In single-level mode it loads the configured scene. In
 * other modes it hides the market and shows the city view again.
 */
using UnityEngine;
// BlackMarket - Back button. It depends whether we entered from TargetCity (go back) or new JBayScreen (buy/upgrade)
public class SCR_BackBtnBlackMarket : MonoBehaviour {
	
	public GameObject showAnchorBottomLeft;
	public GameObject showTargetCity;
	public GameObject showDeploySurvivalBtn;
	public GameObject hideBackmarket;
    public GameObject m_loadingScreen;
	public string levelName;
	// Use this for initialization
	void OnClick () {
		if (TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.SingleLevelMode)
        {
			// Only the main menu target ends all five modes and saves a changed profile; other
			// scene names load with the modes kept.
			if (levelName == "mainmenu")
            {
				TELBELOR_GameManager.Instance.EndSurvivalMode();
				TELBELOR_GameManager.Instance.EndStoryMode();
				TELBELOR_GameManager.Instance.EndSingleLevelMode();
				TELBELOR_GameManager.Instance.EndTutorialMode();
				TELBELOR_GameManager.Instance.EndChallengeMode();

				if(TELBELOR_GameManager.Instance.m_profileInfoChanged ==  true)
				{
					// Save the profile when exit black market in single mode
					TELBELOR_GameManager.Instance.SaveProfile(true);				
					// The flag is cleared after saving, so the next exit does not save an
					// unchanged profile again.
					TELBELOR_GameManager.Instance.m_profileInfoChanged = false;
				}

			}

            // The loading screen is activated before the async load starts; without one, only a
            // warning is logged.
            if (m_loadingScreen != null)
            {
                m_loadingScreen.SetActive(true);
            }
            else
            {
                Debug.LogWarning("Missing loading screen when loading a new scene. This may lead to bugs when clicking after loading");
            }

            Application.LoadLevelAsync(levelName);
		}
        else
        {
			showAnchorBottomLeft.SetActive(true);
			showTargetCity.SetActive(true);
			hideBackmarket.SetActive(false);
			// The survival deploy button is only restored in survival mode.
			if (TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.SurvivalMode )
            {
				showDeploySurvivalBtn.SetActive(true);
			}
		}
		
	}
	
	void OnDestroy()
	{ 
		showAnchorBottomLeft = null; 
		showTargetCity = null;
		showDeploySurvivalBtn = null; 
		hideBackmarket = null; 
		m_loadingScreen = null; 
	}
}
