/*
 * Sets which main menu buttons can be used based on the player's progress. Awake shows an
 * interstitial ad once the ad helper is initialized and disables Survival. Start locks Custom and
 * Store by default, unlocks them from next mission 2, and unlocks Survival after mission 5.
 * Players who have not passed the tutorial get Stats locked and the career glow instead.
 * imageButtons index pairs 0/1, 2/3, 4/5 and 6/7 swap an unlocked image for a locked one along
 * with each button.
 */
using UnityEngine;

public class SCR_MainMenuButtonsHandler : MonoBehaviour
{
    public GameObject GameCenterButton;
    public GameObject CustomMatchButton;
    public GameObject CareerButtonGlow;
    public UIButton SurvivalButton;
    public UIButton StatsButton;
    public UIButton StoreButton;
    public UIButton CustomButton;

    public GameObject[] imageButtons;

    void Awake()
    {
        if (CharBoostScripts.m_initialized)
        { ChartBoostAndroid.showInterstitial("main_menu"); }
        
        SurvivalButton.isEnabled = false;

    }

    void Start()
    {
        CustomButton.isEnabled = false;
        StoreButton.isEnabled = false;
        imageButtons[2].SetActive(false);
        imageButtons[3].SetActive(true);
        imageButtons[6].SetActive(false);
        imageButtons[7].SetActive(true);

        // passedTutorial 0 skips both unlock checks, so Survival, Custom and Store stay locked
        // whatever the mission number.
        if (TELBELOR_GameManager.Instance.m_playerProfile.passedTutorial == 0)
        { 
            StatsButton.isEnabled = false; 
            imageButtons[4].SetActive(false);
            imageButtons[5].SetActive(true);
            CareerButtonGlow.SetActive(true);
		}
        else
        {
            // E.g. next mission 3 unlocks Custom and Store but not Survival; Survival needs next
            // mission 6 or higher.
            if (TELBELOR_GameManager.Instance.GetNextMissionNum() >= 2)
            {
                CustomButton.isEnabled = true;
                StoreButton.isEnabled = true;
                imageButtons[2].SetActive(true);
                imageButtons[3].SetActive(false);
                imageButtons[6].SetActive(true);
                imageButtons[7].SetActive(false);
            }

            if (TELBELOR_GameManager.Instance.GetNextMissionNum() > 5)
            {
                SurvivalButton.isEnabled = true;
                imageButtons[0].SetActive(true);
                imageButtons[1].SetActive(false);
            }
        }
    }

	void Update () 
    {

	}
    
    void OnDestroy() {
        GameCenterButton = null;
        CustomMatchButton = null;
        CareerButtonGlow = null;
        SurvivalButton = null;
        StatsButton = null;
        StoreButton = null;
        CustomButton = null;
        imageButtons = null;
    }
}
