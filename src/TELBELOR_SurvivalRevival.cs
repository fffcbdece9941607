/*
 * On start, picks a store item id based on how many times the survival timer has been revived,
 * then shows that item's price and a message with the survival fight count. It also hides the
 * retry button.
 */
using UnityEngine;

public class TELBELOR_SurvivalRevival : MonoBehaviour
{
    public UILabel                  m_revivalPackPrice;
    public UILabel                  m_revivalMsgLbl;
    public GameObject               m_purchaseBut;
    public GameObject               m_retryBut;

    private int                     revivalKitId;

    #region UNITY_EVENT
    void Start()
    {
        int timesExtended = TELBELOR_GameManager.Instance.GetTimerRevived();
        // Counts 0 to 3 each map to their own item id. Any other count, including four or more,
        // uses the last id.
        switch (timesExtended)
        {
            case 0:
            {
                revivalKitId = 2253;
            }
            break;

            case 1:
            {
                revivalKitId = 2254;
            }
            break;

            case 2:
            {
                revivalKitId = 2255;
            }
            break;

            case 3:
            {
                revivalKitId = 2256;
            }
            break;

            default:
            {
                revivalKitId = 2257;
            }
            break;
        }

        // Without a store manager, both labels keep their inspector text, but the retry button
        // below is still hidden.
        if (StoreManager.Instance != null)
        { 
            BaseItem revivalItem    = StoreManager.Instance.GetItemDescription(revivalKitId);
            m_revivalPackPrice.text = string.Format("{0} {1}", Localization.instance.Get("RewardMoney"), revivalItem.Price.ToString());
    
            int survivedFights      = TELBELOR_GameManager.Instance.GetSurvivalFightsCount();
            m_revivalMsgLbl.text    = string.Format(Localization.Localize("Tally_Revival"), survivedFights);
        }

        // This runs on every start regardless of the store branch above, so the retry button is
        // hidden whenever this screen is shown.
        m_retryBut.SetActive(false);
    }

    /// <summary>
    /// This function is called when the MonoBehaviour will be destroyed.
    /// </summary>
    void OnDestroy()
    {
        m_revivalPackPrice      = null;
        m_revivalMsgLbl         = null;
        m_purchaseBut           = null;
        m_retryBut              = null;
    }
    #endregion
}
