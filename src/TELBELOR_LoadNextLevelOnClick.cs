using UnityEngine;

public class TELBELOR_LoadNextLevelOnClick : MonoBehaviour
{
    /// <summary>
    /// Loading screen
    /// </summary>
    public GameObject m_loadingScreen;

	void OnClick()
	{
        // activate the loading screen, so the user has a nice transition and doesnt perform clicks after activating the transition
        if (m_loadingScreen != null)
        {
            m_loadingScreen.SetActive(true);
        }
        
		// The profile is saved with false before the new fight starts. The loading screen is
		// optional.
		TELBELOR_GameManager.Instance.SaveProfile(false);
        TELBELOR_GameManager.Instance.StartNewFight();
	}

	void OnDestroy()
	{
        m_loadingScreen = null;
	}
	
}
