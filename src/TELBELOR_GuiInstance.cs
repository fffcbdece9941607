/*
 * A scene-wide HUD holder reached through the static Instance, which is set in Awake and cleared
 * in OnDestroy. Game code calls it to swap objects around finishers, disable HUD buttons during
 * tutorials and show one tutorial screen at a time. On Start it loads a pause-screen model of the
 * selected player from Resources, parents it under the anchor and scales it by player type.
 */
using UnityEngine;

public class TELBELOR_GuiInstance : MonoBehaviour 
{
    /// <summary>
    /// If several instances wake, the last one replaces this value.
    /// </summary>
    private static TELBELOR_GuiInstance m_instance = null;
    public static TELBELOR_GuiInstance Instance
    {
        get { return TELBELOR_GuiInstance.m_instance; }
    }//

    public GameObject[] hideOnFinisher;
    public GameObject[] showOnFinisher;

    public GameObject[] m_hideOnTutorial;
    public GameObject[] m_hideOnStartTutorial;
    public GameObject[] m_tutorialScreens;

    public GameObject[] m_healthBarDivisions;
    public GameObject[] m_healthBarDivisionsKaiju;
    public GameObject[] m_nanoBotsDots;
    public GameObject[] m_JaegersIcons;
    public GameObject[] m_KaijusIcons;

    public UILabel m_repairBalanceValue;
    public UILabel m_reviveBalanceValue;

    public BoxCollider m_pauseCollider;

    //in TACS and in JETR the Kicker and Slammer are broken the pause model is black box
    //so to make it work, we attach a character specific model that mimics what the player uses in game.
    public GameObject m_pauseJaegerModelAnchor;


	void Awake () 
	{
        TELBELOR_GuiInstance.m_instance = this;
	}//oc

    void Start()
    {
        TELBELOR_GameManager.PlayerType playerToLoad = TELBELOR_GameManager.Instance.GetSelectedPlayer();
                
        // For example, base name "X" loads "PFB_X_PauseModel", so a prefab with that name must
        // exist in a Resources folder.
        string playerName = "PFB_" + TELBELOR_GameManager.Instance.GetPlayerBaseName(playerToLoad) + "_PauseModel";
        GameObject prefab = (GameObject)Resources.Load(playerName);
        GameObject playerInstance = Instantiate(prefab) as GameObject;

        // Assigning the parent keeps the world pose, so local position and rotation are reset
        // afterwards to place the model exactly at the anchor's origin.
        playerInstance.transform.parent = m_pauseJaegerModelAnchor.transform;
        playerInstance.transform.localPosition = Vector3.zero;
        playerInstance.transform.localRotation = Quaternion.identity;

        //when we anchor the model to the pause screen, we have to adjust the scales so the jaegers are roughly equal in size (for
        //visual balance.
        Vector3 scaleToUse = Vector3.one;
        // ChernoAlpha uses 73 and StrikerEureka uses 60; every other player type uses 87.
        switch (playerToLoad)
        {
            case TELBELOR_GameManager.PlayerType.ChernoAlpha:
                scaleToUse = new Vector3(73, 73, 73);
                break;
            case TELBELOR_GameManager.PlayerType.StrikerEureka:
                scaleToUse = new Vector3(60, 60, 60);
                break;
            default:
                scaleToUse = new Vector3(87, 87, 87);
                break;
        }//switch
        playerInstance.transform.localScale = scaleToUse;
    }//oc

    public void OnFinisherStart()
    {
        // Hiding runs before showing, so an object in both lists ends up active.
        foreach (GameObject go in hideOnFinisher)
            go.SetActive(false);

        foreach (GameObject go in showOnFinisher)
            go.SetActive(true);
    }//func

    public void OnFinisherEnd()
    {
        // Only the shown objects are turned off; the ones hidden at finisher start stay inactive.
        foreach (GameObject go in showOnFinisher)
            go.SetActive(false);
    }//func

    public void ShowTutorial(int index)
    {
        // Every object in this list needs a UIButton, because the component is used without a null
        // check.
        foreach (GameObject go in m_hideOnTutorial)
            go.GetComponent<UIButton>().isEnabled = false;

        // Only the screen at index becomes active. An index outside the array leaves all screens
        // inactive.
        for (int i = 0; i < m_tutorialScreens.Length; i++)
        {
            if (i == index)
                m_tutorialScreens[i].SetActive(true);
            else
                m_tutorialScreens[i].SetActive(false);
        }//for
    }//func

    public void ShowHudElements()
    {
        // This re-enables the buttons but does not reactivate objects deactivated by
        // HideHudForTutorial.
        foreach (GameObject go in m_hideOnTutorial)
            go.GetComponent<UIButton>().isEnabled = true;
    }//func

    public void HideTutorial(int index)
    {
        // index must be inside the array.
        m_tutorialScreens[index].SetActive(false);
    }//func

    public void SetShowTutorialHUD(int index, bool show)
    {
        // The screen at index must carry a TutorialScreenHandler.
        m_tutorialScreens[index].GetComponent<TutorialScreenHandler>().SetShowTutorialHUD(show);
    }//func

    public void HideHudForTutorial()
    {
        foreach (GameObject go in m_hideOnTutorial)
            go.GetComponent<UIButton>().isEnabled = false;

        // Unlike ShowTutorial, this also deactivates the start-tutorial objects and leaves the
        // tutorial screens unchanged.
        foreach (GameObject go in m_hideOnStartTutorial)
            go.SetActive(false);
    }//func

	void OnDestroy () 
	{
        hideOnFinisher = null;
        showOnFinisher = null;

        m_hideOnTutorial = null;
        m_hideOnStartTutorial = null;
        m_tutorialScreens = null;

        m_healthBarDivisions = null;
        m_healthBarDivisionsKaiju = null;
        m_nanoBotsDots = null;
        m_JaegersIcons = null;
        m_KaijusIcons = null;

        m_repairBalanceValue = null;
        m_reviveBalanceValue = null;

        m_pauseCollider = null;
        m_pauseJaegerModelAnchor = null;

        // After this, Instance returns null until another instance wakes.
        m_instance = null;
	}//ondestroy
}//class
