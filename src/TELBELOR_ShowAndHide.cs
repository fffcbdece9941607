/*
 * Activates one set of objects and deactivates another when clicked, and can swap the sets so the
 * next click reverses the change. A click is ignored while the game manager blocks input. With
 * m_isHackForPPB set and no internet, it shows the connection-error popup instead. The change
 * applies only when the configured game mode matches the current one or is None.
 */
using UnityEngine;


public class TELBELOR_ShowAndHide : MonoBehaviour
{
	public GameObject[] ShowItems;
	public GameObject[] HideItems;
	GameObject[] temp;
	public bool Toggle;
	public bool m_isHackForPPB;
    public bool m_isChallengeModeEnabled;

    public TELBELOR_GameManager.GameModeType m_gameMode = TELBELOR_GameManager.GameModeType.None;

    void Start()
    {
        // Unless challenge mode is enabled, a ChallengeMode filter is widened to None, so the
        // button then acts in every mode.
        if(false == m_isChallengeModeEnabled && m_gameMode == TELBELOR_GameManager.GameModeType.ChallengeMode)
        {
            m_gameMode = TELBELOR_GameManager.GameModeType.None;
        }
    }

	void OnClick()
	{
	    if (TELBELOR_GameManager.Instance.IsInputBlocked())
	        return;
	    if (m_isHackForPPB &&
	        Application.internetReachability == NetworkReachability.NotReachable &&
	        Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork &&
	        Application.internetReachability != NetworkReachability.ReachableViaCarrierDataNetwork)
	    {
	        TELBELOR_PopupInstance.Instance.ShowConnectionErrorPopup();
	        return;
	    }
        UpdateObjects();
    }

    public void UpdateObjects()
    {
        if (m_gameMode == TELBELOR_GameManager.Instance.GetGameMode() || m_gameMode == TELBELOR_GameManager.GameModeType.None)
        {
            Debug.Log("loop in");
            for (int i = 0; i < ShowItems.Length; i++)
            {
                // A null entry is skipped with a warning and does not stop the loop.
                if (ShowItems[i] != null)
                {
                    Debug.Log("showing item : " + ShowItems[i].name);
                    ShowItems[i].SetActive(true);
                }
                else
                    Debug.LogWarning("Controlled Null Reference in Show: " + name);
            }
            for (int i = 0; i < HideItems.Length; i++)
            {
                if (HideItems[i] != null)
                {
                    Debug.Log("hise item : " + HideItems[i].name);
                    HideItems[i].SetActive(false);
                }
                else
                    Debug.LogWarning("Controlled Null Reference in Hide: " + name);
            }

            // Swapping the arrays makes the button a toggle: the first click shows A and hides B,
            // and the next click shows B and hides A.
            if (Toggle)
            {
                temp = ShowItems;
                ShowItems = HideItems;
                HideItems = temp;
            }
        }
    }

    void OnDestroy()
    {
        ShowItems = null;
        HideItems = null;
        temp = null;
    }
}
