/*
 * On click, logs a story-mode "continue" event marked won or lost from the tally manager's mission
 * result, then starts the tally animation.
 */
using UnityEngine;

public class TELBELOR_ContinueObjectivesScreen : MonoBehaviour {

	void OnClick () {
		string BaseName = TELBELOR_GameManager.Instance.GetStoryEventBaseName();
		// An empty base name skips analytics, but the tally animation below still starts.
		if ( BaseName.Length > 0 )
		{
			if ( RalletecMobileAnalyticsManager.getInstance() != null )
			{
				if ( SCR_TallyManager.Instance.missionComplete )
				{
					// For example, the base name "S1" becomes "S1_result_Won".
					BaseName = string.Format("{0}_result_Won", BaseName);
					RalletecMobileAnalyticsManager.getInstance().SendEvent(BaseName, "continue", null, null, null);
				}//missionvictory
				else
				{
					BaseName = string.Format("{0}_result_Lost", BaseName);
					RalletecMobileAnalyticsManager.getInstance().SendEvent(BaseName, "continue", null, null, null);
				}//missionlosst
			}//have analytics
		}//if not null
        SCR_TallyManager.Instance.StartTallyAnimationCoroutine();
	}//func

	void OnDestroy () 
	{
	}//ondestroy
}//class
