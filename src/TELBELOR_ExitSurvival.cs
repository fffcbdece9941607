/*
 * Ends a battle on click by declining the survival revive, showing the score screen, then
 * branching on game mode. Story mode logs an ExitBattle event under the won result. Other modes
 * first update level and rewards from the score if the survival round was won, then log either a
 * won event or a LOST event that names the enemy type and category.
 */
using UnityEngine;

/// <summary>
/// sends analytics and user to mmo
/// </summary>
public class TELBELOR_ExitSurvival : MonoBehaviour 
{
	void OnClick () 
	{
		// These two calls come before the mode check, so they run in every mode.
		TELBELOR_GameManager.Instance.DontReviveSurvivalMode();

        TELBELOR_GameManager.Instance.ShowScoreScreen(false);

		if ( TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.StoryMode )
		{
			string BaseName = TELBELOR_GameManager.Instance.GetStoryEventBaseName();
			if ( BaseName.Length > 0 && RalletecMobileAnalyticsManager.getInstance() != null )
			{
				string eventName = string.Format("{0}_result_Won", BaseName);
				RalletecMobileAnalyticsManager.getInstance().SendEvent(eventName, "ExitBattle", null, null, null);
			}//have analytics
		}
		else
		{
			if ( TELBELOR_GameManager.Instance.GetSurvivalWasVictory() )
			{
				int score = TELBELOR_GameManager.Instance.GetPlayerScore();
				// Level and rewards are both derived from the same score value.
				TELBELOR_GameManager.Instance.UpdatePlayerLevel(score);
				TELBELOR_GameManager.Instance.UpdatePlayerRewards(score);
			}//victory

			string survivalBaseName = TELBELOR_GameManager.Instance.GetSurvivalEventBaseName();
			if ( survivalBaseName.Length > 0 && RalletecMobileAnalyticsManager.getInstance() != null )
			{
				if ( TELBELOR_GameManager.Instance.GetSurvivalWasVictory() )
				{
					string eventName = string.Format("{0}_Won", survivalBaseName);
					RalletecMobileAnalyticsManager.getInstance().SendEvent(eventName, "ExitBattle", null, null, null);
				}//survivalvictory
				else
				{
					// For example, base "Surv", enemy type "A" and category 2 give "Surv_A-Cat2".
					string eventName = string.Format("{0}_{1}-Cat{2}", survivalBaseName, TELBELOR_GameManager.Instance.m_currentEnemytype.ToString(), TELBELOR_GameManager.Instance.GetSurvivalEnemyCategory().ToString());
					RalletecMobileAnalyticsManager.getInstance().SendEvent(eventName, "LOST", null, null, null);
				}//survivallost
			}//have analytics
		}
	}

	void OnDestroy () 
	{
	}//ondestroy

}//class
