/*
 * Counts the player's score up on its label and, for story-mode main missions, sends the total to
 * analytics at start. A GetScore message ends the count early and shows the total.
 */
using UnityEngine;

public class SCR_TallyGetTotalScoreByMode : MonoBehaviour
{
    public float m_animationTime = 4.0f;

    private int totalScore;
    private bool m_runAnimation;
    private float animatedScore;
    private float m_timer;
    
	// Use this for initialization
	void Start () {
        totalScore = TELBELOR_GameManager.Instance.GetPlayerScore();
        m_runAnimation = true;
        animatedScore = 0.0f;

        if (RalletecMobileAnalyticsManager.getInstance() != null && TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.StoryMode
            && TELBELOR_GameManager.Instance.IsMainMission() == true)
        {
            string prefix = TELBELOR_GameManager.Instance.GetStoryEventBaseName();
            RalletecMobileAnalyticsManager.getInstance().SendEvent(prefix+"_Stats_TotalScore", totalScore.ToString(), null, null, null);
        }
	}
	
	// Update is called once per frame
	void Update () {
        m_timer += Time.deltaTime;

        // Nothing changes for the first 0.1 seconds; the timer is never reset, so this wait
        // happens only once.
        if (m_timer < 0.1f)
        {
            return;
        }

        if (m_runAnimation)
        {
            // Each frame adds the score's share of that frame's time, so the count takes about
            // m_animationTime seconds; for example, 2000 over 4 s with 0.02 s frames adds 10 per
            // frame.
            float percent = (Time.deltaTime / m_animationTime);
            animatedScore += (totalScore * percent);

            // A zero or negative total ends the count on the first counted frame.
            if (animatedScore >= totalScore)
            {
                animatedScore = totalScore;
                m_runAnimation = false;
            }

            GetComponent<UILabel>().text = ((int)animatedScore).ToString();
        }
    }

    /// <summary>
    /// Skips the count-up and shows the total; the count-up stops here.
    /// </summary>
    void GetScore(bool doIt)
    {
        m_runAnimation = false;
        GetComponent<UILabel>().text = totalScore.ToString();
    }

	void OnDestroy()
	{
	}
}
