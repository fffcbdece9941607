/*
 * Buys a revive item whose id depends on how many timer revives have already been used, then logs
 * a survival revive event.
 */
using UnityEngine;

public class TELBELOR_BuyRevivalKit : MonoBehaviour
{

    void OnClick()
    {
        int itemToPurchase = TELBELOR_GameManager.Instance.GetTimerRevived();
        // Counts 0 through 3 each map to their own item id; any other count, including a negative
        // one, uses the last id.
        switch (itemToPurchase)
        {
            case 0:
                itemToPurchase = 2253;
                break;
            case 1:
                itemToPurchase = 2254;
                break;
            case 2:
                itemToPurchase = 2255;
                break;
            case 3:
                itemToPurchase = 2256;
                break;
            default:
                itemToPurchase = 2257;
                break;
        }//switch
        if (StoreManager.Instance != null)
        {
            StoreManager.Instance.BuyItem(itemToPurchase);
        }
        // BuyItem's result is not checked, so this event is sent even if the purchase fails or no
        // store exists.
        if (RalletecMobileAnalyticsManager.getInstance() != null)
        {
            RalletecMobileAnalyticsManager.getInstance().SendEvent("Survival", "Revive", null, null, null);
        }
    }

    void OnDestroy ()
    {
    }
}//class
