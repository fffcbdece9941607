/*
 * Fills the reward slots of a results screen from the game manager's reward manager when the
 * screen starts. Slots whose index is below the reward count show a reward name and the text from
 * GetAndGiveRewardGift, with the lose visuals hidden. The remaining slots show a random name with
 * the win background hidden and an empty gift. Story and single-level modes then send an analytics
 * event built from the labels already written into the slots, so slot filling must come first.
 * Finally the player's money is shown.
 */
using UnityEngine;
using System;

public class TELBELOR_Rewards : MonoBehaviour
{
    /// <summary>
    /// UI references for one slot, set in the Inspector; the win or lose visuals are hidden so that
    /// each slot shows a single state.
    /// </summary>
    [Serializable]
    public class RewardSlot
    {
        public UILabel rewardName;
        public UILabel rewardGift;
        public GameObject rewardWinBack;
        public GameObject rewardLoseBack;
        public GameObject rewardLoseX;
    }

    public RewardSlot[] m_rewardSlots;
    public UILabel m_money;
    
	void Start()
	{
	    TELBELOR_RewardManager _manager = TELBELOR_GameManager.Instance.m_rewardManager;
        int rewardListCount = _manager.rewardList.Count;

        for(int i = 0; i < m_rewardSlots.Length; i++)
        {
            RewardSlot _reward = m_rewardSlots[i];
            // With 3 slots and 2 rewards, slots 0 and 1 show won rewards and slot 2 shows a lost
            // one.
            if(i < rewardListCount)
            {
                _reward.rewardName.text = _manager.GetRewardName(i);
                _reward.rewardGift.text = _manager.GetAndGiveRewardGift(i);
                _reward.rewardLoseBack.SetActive(false);
                _reward.rewardLoseX.SetActive(false);
            }
            else
            {
                _reward.rewardName.text = _manager.GetRandomRewardName(i);
                _reward.rewardWinBack.SetActive(false);
                _reward.rewardGift.text = string.Empty;
            }
        }

        if (TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.StoryMode)
        {
			string eventBase = TELBELOR_GameManager.Instance.GetStoryEventBaseName ();
			// An empty event base name skips reporting.
			if(eventBase.Length > 0 && null != RalletecMobileAnalyticsManager.getInstance())
			{
				string eventName = string.Empty;
				if(rewardListCount == 0)
				{
					eventName = "Empty";
				}
				else
				{
					// Joins name-gift pairs with underscores: rewards A with 10 and B with 5 give
					// "A-10_B-5". Reads m_rewardSlots[j], so the reward count must not exceed the
					// slot count.
					for(int j = 0; j < rewardListCount; j++)
					{
						if( j > 0 )
						{
							eventName += "_";
						}
						var reward = m_rewardSlots[j];
						eventName = eventName + reward.rewardName.text + "-";
						eventName += reward.rewardGift.text;
					}
				}
                string eventFullName = string.Format("{0}_rewards", eventBase);
				RalletecMobileAnalyticsManager.getInstance().SendEvent(eventFullName, eventName);
			}
        }
        else if (TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.SingleLevelMode)
        {
            if (null != RalletecMobileAnalyticsManager.getInstance())
            {
                string eventName = string.Empty;
                if (rewardListCount == 0)
                {
                    eventName = "none_none_none";
                }
                else
                {
                    for (int j = 0; j < rewardListCount; j++)
                    {
                        if (j > 0)
                        {
                            eventName += "_";
                        }
                        var reward = m_rewardSlots[j];
                        eventName = eventName + reward.rewardName.text + "-";
                        // Keeps only the gift text after its first space, so "x 500" becomes
                        // "500". With no space, IndexOf returns -1 and the whole text is kept.
                        eventName += reward.rewardGift.text.Substring(reward.rewardGift.text.IndexOf(' ') + 1);
                    }
                }
                // For enemy E in category 2 and player P, the name is "Custom_E-Cat2_P_rewards".
                string eventFullName = "Custom_" + TELBELOR_GameManager.Instance.GetEnemyBaseName(TELBELOR_GameManager.Instance.GetSingleLevelEnemyType()) +
                        "-Cat" + TELBELOR_GameManager.Instance.GetEnemyCategory() + "_" +
                        TELBELOR_GameManager.Instance.GetPlayerBaseName(TELBELOR_GameManager.Instance.GetSelectedPlayer()) + "_" + "rewards";

                RalletecMobileAnalyticsManager.getInstance().SendEvent(eventFullName, eventName);
            }
        }

        // The money label is optional; PPD is shown after the localized RewardMoney text.
        if(null != m_money)
        {
            m_money.text =  string.Format("{0} {1}", Localization.instance.Get("RewardMoney"), TELBELOR_GameManager.Instance.m_playerProfile.PPD.ToString());
        }
	}

    void OnDestroy()
    {
        for (int i = 0; i < m_rewardSlots.Length; i++)
        {
            m_rewardSlots[i].rewardGift = null;
            m_rewardSlots[i].rewardLoseBack = null;
            m_rewardSlots[i].rewardLoseX = null;
            m_rewardSlots[i].rewardName = null;
            m_rewardSlots[i].rewardWinBack = null;
        }

        m_rewardSlots = null;
        m_money = null;
    }
}
