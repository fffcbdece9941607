/*
 * Picks and shows the menu scene's opening dialog based on game mode. Survival shows a random
 * start or end message. Story mode shows a mission briefing or tutorial step once per mission, or
 * a failure message. ShowDialogWithMessage is the shared entry for story dialogs. It sets the
 * localization key and chooses the speaker portrait and name, and it refuses to open while
 * m_storyDialogUp is true. A static Instance lets other scripts reach it, and TurnOnButtonGlow
 * highlights one tutorial icon at a time.
 */
using UnityEngine;
 
public class SCR_LoccentGetDialogue : MonoBehaviour
{
    public GameObject messageLabelSurvival;
    public GameObject messageLabelStory;

    public GameObject survivalDialogue;
    public GameObject storyDialogue;

    public GameObject fightHistoryButton;

    //Black market local for tutorial
    public TELBELOR_ShowAndHide m_showBlackMarket;
    public SCR_DimAlphaAndDisable m_dimUpperBanner;

    public GameObject m_darkBackground;
    public GameObject m_missionTab;

    public UITexture m_chauIcon;

    public GameObject[] m_tutorialGlowIcons;
    public GameObject m_tutorialMissionTarget;
    public GameObject m_jBayBlocker;
    public GameObject m_consumablesGlow;


    int dialogueNumber;
    string key;

	/// <summary>
	/// Set when a story dialog opens; nothing in this class sets it back to false, so later
	/// messages are ignored until other code clears it.
	/// </summary>
	[HideInInspector] public bool m_storyDialogUp = false;
  
    private static SCR_LoccentGetDialogue m_instance = null;
    public static SCR_LoccentGetDialogue Instance
    {
        get
        {
            return m_instance;
        }
        set
        {
            m_instance = value;
        }
    }

    void Awake()
    {
        // Only the first instance to wake registers itself; OnDestroy of any instance still clears
        // the static reference.
        if (m_instance == null)
        { m_instance = this; }
    }


    void Start()
    {

        if (TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.SurvivalMode)
        {
            survivalDialogue.SetActive(true);
            m_darkBackground.SetActive(true);

            // A defeat shows one of the survival end messages; otherwise a start message is
            // chosen.
            if (TELBELOR_GameManager.Instance.WasPlayerDefeated())
            { GetRandomEndDialogue(); }
            else
            { GetRandomStartDialogue(); }


        }
        else if (TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.StoryMode)
        {

            // 0 means the briefing for the next mission has not been shown yet. Setting it to 1
            // and saving the profile keeps it from repeating when the menu is entered again.
            if (TELBELOR_GameManager.Instance.m_playerProfile.currentMissionDialogsShown == 0)
            {

                if (TELBELOR_GameManager.Instance.CanShowMissionDialog())
                {
                    m_missionTab.SetActive(true);
                    // The key is built from the next mission number; e.g. mission 3 gives
                    // Shatterdome_Dialog_Story_Mission3.
                    ShowDialogWithMessage("Shatterdome_Dialog_Story_Mission" + TELBELOR_GameManager.Instance.GetNextMissionNum());
                    TELBELOR_GameManager.Instance.m_playerProfile.currentMissionDialogsShown = 1;
                    TELBELOR_GameManager.Instance.SaveProfile(false);
                }
                else
                {
                    // When no mission dialog is allowed, the mission tab is hidden and the
                    // tutorial flow takes over.
                    m_missionTab.SetActive(false);
                    TELBELOR_GameManager.Instance.ShowNextTutorialDialog();
                }
            }
            else
            {
                if (TELBELOR_GameManager.Instance.WasMissionFailed() || TELBELOR_GameManager.Instance.WasPlayerDefeated())
                {
                    // Mission 1 always uses variant 0. Other missions pick 1 to 5, since integer
                    // Random.Range excludes the upper bound; e.g.
                    // Shatterdome_Dialog_Mision_Failed3.
                    int failStringIndex = (TELBELOR_GameManager.Instance.GetCurrentMissionNum() == 1) ? 0 : Random.Range(1, 6);

                    if (TELBELOR_GameManager.Instance.WasMissionFailed())
                    { ShowDialogWithMessage("Shatterdome_Dialog_Mision_Failed" + failStringIndex); }
                    else
                    { ShowDialogWithMessage("Shatterdome_Dialog_Mision_Defeated" + failStringIndex); }
                }
            }
        }

        // This flag is set by the black-market loader before the scene load; it opens the black
        // market with the upper banner dimmed.
        if (TELBELOR_GameManager.Instance.m_goToBlackMarket)
        {
            m_showBlackMarket.UpdateObjects();
            m_dimUpperBanner.DimAllObjects();
        }
    }

    public void ShowDialogWithMessage(string textKey)
    {
        if(!m_storyDialogUp)
        {
            m_darkBackground.SetActive(true);
            // A dialog that is already active is slid back in; an inactive one is simply
            // activated.
            if(storyDialogue.activeSelf)
            { storyDialogue.GetComponent<SCR_SlideDialogueIn>().MoveIn(); }
            else
            { storyDialogue.SetActive(true); }
            
            // Assigning the key alone does not change the label; Localize must follow to refresh
            // the text.
            messageLabelStory.GetComponent<UILocalize>().key = textKey;
            messageLabelStory.GetComponent<UILocalize>().Localize();

			m_storyDialogUp = true;

            // Only this tutorial key shows the second portrait and its speaker name. Every other
            // key hides the portrait and restores the default name. Both paths need a
            // Label_StackerName child under the portrait's parent.
            if (textKey.Equals("Shatterdome_Dialog_Mission2_Tutorial1"))
            {
                m_chauIcon.gameObject.SetActive(true);
                var textForName = m_chauIcon.transform.parent.Find("Label_StackerName");
                textForName.GetComponent<UILabel>().text = "HANNIBAL CHAU ///";
                
            }
            else
            {
                m_chauIcon.gameObject.SetActive(false);
                var textForName = m_chauIcon.transform.parent.Find("Label_StackerName");
                textForName.GetComponent<UILabel>().text = "STACKER PENTECOST ///";
            }

            // The consumables glow is switched on for the mission 2 briefing and is not switched
            // off anywhere in this class.
            if (textKey.Equals("Shatterdome_Dialog_Story_Mission2") )
            { m_consumablesGlow.SetActive(true);  }

        }
    }

    public void TurnOnButtonGlow(int index)
    {   
        // Exactly one icon ends up active when index is in range; an out-of-range index such as -1
        // turns them all off.
        for(int i = 0; i < m_tutorialGlowIcons.Length; i++)
        {
            if(i == index)
            {
                m_tutorialGlowIcons[i].SetActive(true);
            }
            else
            {
                m_tutorialGlowIcons[i].SetActive(false);
            }
        }
    }

    void GetRandomStartDialogue()
    {
        // Integer Random.Range(1, 3) gives 1 or 2, so the key is Survival_Start1 or
        // Survival_Start2.
        dialogueNumber = Random.Range(1, 3);
        key = "Shatterdome_Dialog_Survival_Start" + dialogueNumber.ToString();
        messageLabelSurvival.GetComponent<UILocalize>().key = key;
    }

    void GetRandomEndDialogue()
    {
        // Gives 1 to 4, i.e. Survival_End1 through Survival_End4.
        dialogueNumber = Random.Range(1, 5);
        key = "Shatterdome_Dialog_Survival_End" + dialogueNumber.ToString();
        messageLabelSurvival.GetComponent<UILocalize>().key = key;
    }
    
    void OnDestroy() {
        messageLabelSurvival = null;
        messageLabelStory = null;
        survivalDialogue = null;
        storyDialogue = null;
        fightHistoryButton = null;
        m_showBlackMarket = null;
        m_dimUpperBanner = null;
        m_darkBackground = null;
        m_missionTab = null;
        m_chauIcon = null;
        m_tutorialGlowIcons = null;
        m_tutorialMissionTarget= null;
        m_jBayBlocker = null;
        m_consumablesGlow = null;
        // Cleared even if this object was not the registered instance.
        m_instance = null;
    }

}
