/*
 * Buys one fixed store item on click. Only when the purchase succeeds does it log an analytics
 * event, refresh the currency label and hide this button along with the listed objects.
 */
using UnityEngine;

public class TELBELOR_BuyRepairKit : MonoBehaviour
{
    public UILabel m_playerCurrencyLbl;
    public GameObject[] m_objectsToDisableOnPurchase;

    void OnClick()
    {
        int itemToPurchase = 2495;
        if (StoreManager.Instance != null)
        {
            bool success = StoreManager.Instance.BuyItem(itemToPurchase);
            // On a failed purchase nothing below runs, so the button stays visible for another
            // attempt.
            if (success)
            {
                if (RalletecMobileAnalyticsManager.getInstance() != null)
                {
                    // The event category includes the current mission number, so mission 3 gives
                    // "M3_Popup_Buy". The last field is the balance read after the purchase.
                    RalletecMobileAnalyticsManager.getInstance().SendEvent("M" + TELBELOR_GameManager.Instance.GetCurrentMissionNum().ToString() + "_Popup_Buy", "Purchased_" + itemToPurchase.ToString(), "PP$", StoreManager.Instance.GetItemDescription(itemToPurchase).Price.ToString(), "" + TELBELOR_GameManager.Instance.m_playerProfile.PPD.ToString());                     
                }
                m_playerCurrencyLbl.text = TELBELOR_GameManager.Instance.m_playerProfile.PPD.ToString();
                this.gameObject.SetActive(false);
                foreach (GameObject go in m_objectsToDisableOnPurchase)
                    go.SetActive(false);
            }
        }
    }

    void OnDestroy ()
    {
        m_playerCurrencyLbl = null;
        m_objectsToDisableOnPurchase = null;
    }
}//class
