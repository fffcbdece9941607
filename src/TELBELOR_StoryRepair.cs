/*
 * On start, shows the price of a fixed store item and a repair message containing the player's
 * damage percentage. If no store manager exists, both labels keep their existing text.
 */
using UnityEngine;

public class TELBELOR_StoryRepair : MonoBehaviour
{
    public UILabel                  m_repairPackPrice;
    public UILabel                  m_repairMsgLbl;
    public GameObject               m_purchaseBut;

    #region UNITY_EVENT
    void Start()
    {
        int repairId = 2495;
        if (StoreManager.Instance != null)
        {
            BaseItem item = StoreManager.Instance.GetItemDescription(repairId);
            m_repairPackPrice.text  = string.Format("{0} {1}", Localization.instance.Get("RewardMoney"), item.Price.ToString());

            // For example, a health ratio of 0.75 gives 100 - 75 = 25. The cast truncates, so a
            // ratio of 0.755 also becomes 75 and shows 25.
            int damageRatio         = 100 - (int)(TELBELOR_GameManager.Instance.GetPlayerHealthRatio() * 100.0f);
            m_repairMsgLbl.text     = string.Format(Localization.Localize("Tally_Repair"), damageRatio);
        }
    }
    
	/// <summary>
    /// This function is called when the MonoBehaviour will be destroyed.
    /// </summary>
	void OnDestroy()
	{
        m_repairPackPrice       = null;
        m_repairMsgLbl          = null;
        m_purchaseBut           = null;
	}
    #endregion
}
