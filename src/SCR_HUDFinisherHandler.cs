/*
 * Drives the finisher HUD: three progress bars fill as a 0–1 finisher value rises, and each full
 * bar awards a prize. UpdateFinisherBar maps the value onto thresholds at 0.33, 0.66 and 1.
 * EarnPrize grants a kaiju part for each of the first two bars and a consumable for the third,
 * attaches an animated reward icon and marks the prize earned. The first instance to wake becomes
 * the static Instance, and OnDestroy clears it. Start resets the bars, hides each reward icon's
 * "on" child and clears the earned flags.
 */
using UnityEngine;

public class SCR_HUDFinisherHandler : MonoBehaviour
{
    public UISlider[] m_progressBars;
    public GameObject[] m_rewardsIcons;
    public GameObject[] m_bodyPartsIconsPrefabs;
    public GameObject[] m_consumableIconsPrefabs;
    public GameObject[] m_rewardsEarnedFx;
    public AudioSource audio_FinisherRewards;

    private static SCR_HUDFinisherHandler m_instance;

    public static SCR_HUDFinisherHandler Instance{get{return m_instance;} }

    private int m_currentHits;
    private float m_firstPrizeHits = 0.33f;
    private float m_secondPrizeHits = 0.66f;
    private float m_thirdPrizeHits = 1;

    private bool[] m_prizeEarned = {false, false, false};
    /// <summary>
    /// Returns the live array, so its entries follow each prize as it is earned.
    /// </summary>
    public bool[] IsPrizeEarned { get { return m_prizeEarned; } }

    private GameObject[] m_rewardsOnIcons = new GameObject[3];

    // Use this for initialization
    void Awake ()
    {
        if (m_instance == null)
        {
            m_instance = this;
        }
    }

    void Start ()
    {
        foreach(UISlider i_slider in m_progressBars)
        {
            i_slider.sliderValue = 0;
        }

        m_currentHits = 0;

        // Assumes m_rewardsIcons holds at least three objects, each with a child named "on".
        for(int i = 0; i < 3; i++)
        {
            m_rewardsOnIcons[i] = m_rewardsIcons[i].transform.Find("on").gameObject;
            m_rewardsOnIcons[i].SetActive(false);
        }

        m_prizeEarned[0] = false;
        m_prizeEarned[1] = false;
        m_prizeEarned[2] = false;
    }

    // Update is called once per frame
    void Update () {

    }

    /// <summary>
    /// The three blocks run in order within one call, and each depends on the flag the previous one
    /// may just have set. So a value of 1 from an empty bar earns all three prizes at once.
    /// Example: a value of 0.5 after the first prize sets bar 1 to (0.5 - 0.33) / 0.33 ≈ 0.52.
    /// </summary>
    public void UpdateFinisherBar (float value)
    {
        if(m_prizeEarned[0] == false)
        {
            if (value < m_firstPrizeHits)
            {
                m_progressBars[0].sliderValue = value / m_firstPrizeHits;
            }
            else
            {
                EarnPrize(0);
                m_progressBars[0].sliderValue = 1;
            }
        }

        if(m_prizeEarned[0] && (m_prizeEarned[1] == false))
        {
            if (value < m_secondPrizeHits)
            {
                m_progressBars[1].sliderValue = (value - m_firstPrizeHits) / (m_secondPrizeHits - m_firstPrizeHits);
            }
            else
            {
                EarnPrize(1);
                m_progressBars[1].sliderValue = 1;
               
            }
        }

        if (m_prizeEarned[1] && (m_prizeEarned[2] == false))
        {
            if (value < m_thirdPrizeHits)
            {
                m_progressBars[2].sliderValue = (value - m_secondPrizeHits) / (m_thirdPrizeHits - m_secondPrizeHits);
            }
            else
            {
                EarnPrize(2);
                m_progressBars[2].sliderValue = 1;
            }
        }
    }

    private void EarnPrize (int index)
    {
        audio_FinisherRewards.audio.Play();

        GameObject iconPrefab;
        // Indices 0 and 1 reward a random kaiju part and index 2 a consumable. The returned number
        // picks the matching icon prefab, and the third prize also ends the finisher in the level
        // manager.
        if (index == 0 || index == 1)
        {
            int selectedIcon = TELBELOR_GameManager.Instance.m_rewardManager.RewardRandomKaijuPart();
            iconPrefab = Instantiate(m_bodyPartsIconsPrefabs[selectedIcon]) as GameObject;

        }
        else
        {
            int selectedIcon = TELBELOR_GameManager.Instance.m_rewardManager.RewardConsumable();
            iconPrefab = Instantiate(m_consumableIconsPrefabs[selectedIcon]) as GameObject;
            TELBELOR_LevelManager.Instance.EndFinisher();
        }
        
        if (m_rewardsEarnedFx[index] != null)
        {
            m_rewardsEarnedFx[index].GetComponent<ParticleSystem>().Play(true);
        }

        if (TELBELOR_GameManager.Instance.IsTutorial())
        {
            if (RalletecMobileAnalyticsManager.getInstance() != null)
            {
                // In the tutorial the event parameter is reward1, reward2 or reward3.
                string paramScreen = string.Format("reward{0}", (index + 1).ToString());
                RalletecMobileAnalyticsManager.getInstance().SendEvent("ftue_rewardunlock", paramScreen, null, null, null);
            }
        }

        // The new icon sits at the origin of its reward slot and pulses between its size and 1.5
        // times it. The slot's "off" child is then hidden.
        iconPrefab.transform.parent = m_rewardsIcons[index].transform;
        iconPrefab.transform.localScale = new Vector3(55, 49, 1);
        iconPrefab.transform.localPosition = Vector3.zero;
        iconPrefab.transform.localRotation = Quaternion.identity;
        iTween.ScaleBy(iconPrefab, iTween.Hash(
            "amount", Vector3.one * 1.5f,
            "time", 0.2f,
            "looptype", iTween.LoopType.pingPong,
            "easetype", iTween.EaseType.easeInOutSine));

        m_rewardsIcons[index].transform.Find("off").gameObject.SetActive(false);

        m_prizeEarned[index] = true;
    }


    void OnDestroy()
    {
        m_progressBars = null;
        m_rewardsIcons = null;
        m_bodyPartsIconsPrefabs = null;
        m_consumableIconsPrefabs = null;
        m_rewardsEarnedFx = null;
        m_instance = null;

    }
}
