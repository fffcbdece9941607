/*
 * Button handler that sends analytics for its configured event type, may set the game mode, then
 * loads levelName or, if that is empty, starts the selected game mode. When the target is the
 * shatterdome or main menu and no mode was chosen, it first ends running fights, turns a finished
 * tutorial into story mode and saves the profile. For the main menu it also ends every mode. A
 * loading screen is shown before the scene loads, synchronously or asynchronously per
 * m_useSyncLoad.
 */
using UnityEngine;

public class TELBELOR_LoadLevelOnClick : MonoBehaviour
{
	/// <summary>
    /// Indicates the Level to be loaded
    /// </summary>
	public string levelName;

    /// <summary>
    /// Loading screen
    /// </summary>
    public GameObject m_loadingScreen;

    /// <summary>
    /// What game mode is selected when onClick
    /// </summary>
    public TELBELOR_GameManager.GameModeType m_gameModeSelected = TELBELOR_GameManager.GameModeType.None;

    #region To handle Analytics Events

    /// <summary>
    /// Chooses which analytics event OnClick sends; None sends nothing from the switch.
    /// </summary>
    public enum EventTypes
    {
        None,
        StatsBack,
        MenuSurvival,
        MenuStats,
        SplashContinue,
        StoryContinue,
        SurvivalContinue
    }

	public EventTypes m_eventToCall;

    public bool m_useSyncLoad;

    #endregion

    void OnClick()
	{
        // Challenge mode is never passed to SetGameMode from here. The field is reset to None,
        // which lasts for later clicks and lets the shatterdome or main menu cleanup below run.
        if(m_gameModeSelected == TELBELOR_GameManager.GameModeType.ChallengeMode)
        {
            m_gameModeSelected = TELBELOR_GameManager.GameModeType.None;
        }
        
#region To handle Analytics Events

        // Every analytics step, including the custom match event below, is skipped when no
        // analytics manager instance exists.
        if (RalletecMobileAnalyticsManager.getInstance()!=null)
		{
			switch(m_eventToCall)
			{
				
				case EventTypes.StatsBack:
					Debug.Log ("InContinue of StatsBack 111111111111111111111111111111111111" );
					RalletecMobileAnalyticsManager.getInstance().SendEvent( "Stats","Back",null,null,null );
					break;

				case EventTypes.MenuSurvival:
					Debug.Log ("In Continue of MenuSurvival 22222222222222222222222222222222" );
					RalletecMobileAnalyticsManager.getInstance().SendEvent( "Main_Menu","SurvivalMode",null,null,null );

					break;

				case EventTypes.MenuStats:
					Debug.Log ("In Continue of Menustats 333333333333333333333333333333333" );
					RalletecMobileAnalyticsManager.getInstance().SendEvent( "Main_Menu","Stats",null,null,null );
					break;

				case EventTypes.SplashContinue:
					Debug.Log ("In Continue of spalshcontinue 44444444444444444444444444444444444444" );
					RalletecMobileAnalyticsManager.getInstance().SendEvent( "TitleScreen","continue",null,null,null );
					break;

				case EventTypes.StoryContinue:
                {
					Debug.Log("In Continue of storycontinue 55555555555555555555555555555555555555");
                    string p_storyName = TELBELOR_GameManager.Instance.GetStoryEventBaseName();

					// A base name X gives the event X_stats with action Continue.
					string storyEventName = string.Format("{0}_stats", p_storyName);
					RalletecMobileAnalyticsManager.getInstance().SendEvent( storyEventName,"Continue",null,null,null );

					// Story continue also shows an interstitial ad after the event.
					AppLovinManager.showInterstitialAd();
					break;
                }
				case EventTypes.SurvivalContinue:
                {
					Debug.Log ("In Continue of survivalcontinue 666666666666666666666666666666666666666666" );
                    string p_survivalName = TELBELOR_GameManager.Instance.GetSurvivalEventBaseName();

					string survivalEventName = string.Format("{0}_Won_Count", p_survivalName);
					// The action is the survival fights count minus one, so a count of 4 sends 3
					// under BaseName_Won_Count.
					RalletecMobileAnalyticsManager.getInstance().SendEvent( survivalEventName, (TELBELOR_GameManager.Instance.GetSurvivalFightsCount()-1).ToString() ,null,null,null);
					break;
                }

			}


			// The custom match stats event is sent only in single level mode, and only when the
			// current scene is neither shatterdome nor mainmenu.
			if ( (TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.SingleLevelMode) && (Application.loadedLevelName != "shatterdome") && (Application.loadedLevelName != "mainmenu")   )
			{
				// The name is Custom_, the enemy base name, -Cat plus the enemy category, an
				// underscore, the player base name, then _stats.
				string p_matchName = "Custom_" + TELBELOR_GameManager.Instance.GetEnemyBaseName(TELBELOR_GameManager.Instance.GetSingleLevelEnemyType()) + "-Cat" +TELBELOR_GameManager.Instance.GetEnemyCategory() + "_" + TELBELOR_GameManager.Instance.GetPlayerBaseName(TELBELOR_GameManager.Instance.GetSelectedPlayer())+ "_stats";

					RalletecMobileAnalyticsManager.getInstance().SendEvent( p_matchName,"Continue",null,null,null );

			}

		}
			
#endregion

        TELBELOR_GameManager.Instance.m_goToBlackMarket = false;

        // None leaves the game manager's current mode unchanged.
        if (m_gameModeSelected != TELBELOR_GameManager.GameModeType.None)
        {
            TELBELOR_GameManager.Instance.SetGameMode(m_gameModeSelected);
        }       

        if (!string.IsNullOrEmpty(levelName))
        {
            // this prevents pressing this button again multiple times while loading the same screen
            collider.enabled = false;

            // we are on shatterdome or mainmenu. Replace the challenge mode with the saved level
            if ((TELBELOR_GameManager.Instance != null) && (m_gameModeSelected == TELBELOR_GameManager.GameModeType.None ) )
            {
                // Only these two targets trigger fight cleanup; other level names load directly.
                if (levelName == "shatterdome" || levelName == "mainmenu")
                {
                    bool saveProfile = false;
                    if (levelName == "shatterdome")
                    {
                        // Going from a tutorial result to the shatterdome switches to story mode
                        // and sends the tutorial results event.
                        if (TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.Tutorial)
                        {
                            TELBELOR_GameManager.Instance.SetGameMode(TELBELOR_GameManager.GameModeType.StoryMode);

                            if (RalletecMobileAnalyticsManager.getInstance() != null)
                            {
                                RalletecMobileAnalyticsManager.getInstance().SendEvent("Ftue_results", "continue", null, null, null);
                            }
                        }
                        else if (TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.SingleLevelMode)
                        {
                            // Single level mode loads the custom scene instead; the field keeps
                            // this new name for later clicks.
                            levelName = "custom";
                        }

                        TELBELOR_GameManager.Instance.SaveProfile(true);
                        // Tells EndStoryFight that the profile was just saved; on the main menu
                        // path this stays false.
                        saveProfile = true;
                    }

                    // Fights of every kind are ended, not just those of the current mode.
                    TELBELOR_GameManager.Instance.EndSurvivalFight();
                    TELBELOR_GameManager.Instance.EndStoryFight(saveProfile);
                    TELBELOR_GameManager.Instance.EndSingleLevelFight();
                    TELBELOR_GameManager.Instance.EndTutorialMode();
                    TELBELOR_GameManager.Instance.EndChallengeFight();

                    // after loading main menu, we don't handle single level fights anymore, and what to be sure the fight mode is cleared and the profile saved
                    if (levelName == "mainmenu")
                    {
                        TELBELOR_GameManager.Instance.EndSurvivalMode();
                        TELBELOR_GameManager.Instance.EndStoryMode();
                        TELBELOR_GameManager.Instance.EndSingleLevelMode();
                        TELBELOR_GameManager.Instance.EndTutorialMode();
                        TELBELOR_GameManager.Instance.EndChallengeMode();

                        // The profile is saved again only when its data changed; the flag is then
                        // cleared so the change is not saved twice.
                        if (TELBELOR_GameManager.Instance.m_profileInfoChanged)
                        {
                            TELBELOR_GameManager.Instance.SaveProfile(true);
                            TELBELOR_GameManager.Instance.m_profileInfoChanged = false;
                        }
                    }
                }
            }            

            // activate the loading screen, so the user has a nice transition and doesnt perform clicks after activating the transition
            if (m_loadingScreen != null)
            {
                m_loadingScreen.SetActive(true);
            }
            else
            {
                Debug.LogWarning("Missing loading screen when loading a new scene. This may lead to bugs when clicking after loading");
            }

            #region Analytics

            // This is only true after the shatterdome redirect above renamed the target to custom,
            // or when levelName was already custom.
            if ((TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.SingleLevelMode) && (levelName == "custom") && (RalletecMobileAnalyticsManager.getInstance() != null))
            {
                RalletecMobileAnalyticsManager.getInstance().SendEvent("Main_Menu", "Custommatch", null, null, null);
            }

            #endregion

            // load new scene
            if (m_useSyncLoad)
            {
                Application.LoadLevel(levelName);
            }
            else
            {
                Application.LoadLevelAsync(levelName);
            }
        }
        else
        {
			// An empty levelName loads nothing here; the game manager starts the selected mode
			// instead.
			TELBELOR_GameManager.Instance.StartSelectedGameMode();
        }
	}

	void OnDestroy()
	{
        m_loadingScreen = null;
	}
	
}
