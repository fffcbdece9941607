/*
 * On click, resets story progress, the current fight, the current mission and side missions
 * through the game manager. It then shows the story progression as a percentage, reports an
 * analytics event if the analytics manager exists, and closes the popup.
 */
using UnityEngine;

public class TELBELOR_ResetStoryButton : MonoBehaviour 
{
	public GameObject m_popup;
    public UILabel m_storyProgression;
	void OnClick()
	{
	    TELBELOR_GameManager.Instance.m_playerProfile.ResetStory();
        TELBELOR_GameManager.Instance.ResetCurrentFight();
        TELBELOR_GameManager.Instance.ResetCurrentMission();
        TELBELOR_GameManager.Instance.ResetSideMissions();
        m_storyProgression.text = string.Format("{0}%", TELBELOR_GameManager.Instance.m_playerProfile.GetStoryProgression().ToString());

        if (null != RalletecMobileAnalyticsManager.getInstance())
        {
            RalletecMobileAnalyticsManager.getInstance().SendEvent("Stats", "ResetStory");
        }
		m_popup.SetActive (false);
	}

    void OnDestroy()
    {
        m_popup = null;
        m_storyProgression = null;
    }
}
