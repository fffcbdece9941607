/*
 * Drives one of two buttons on the revival screen. A Revive button picks a store item based on how
 * many times the player has been revived, shows its price and any discount, and buys that item on
 * click. A LetDie button ends the survival run and opens the score screen. Start fixes the item id
 * before OnClick reads it.
 */
using UnityEngine;

public class SCR_RevivalKitHandler : MonoBehaviour
{
    public enum SurvivalOptions
    {
        LetDie,
        Revive,
    }

    /// <summary>
    /// Set for each button in the scene; only the Revive option touches the store.
    /// </summary>
    public SurvivalOptions m_OnClickOption;

    public GameObject m_discountObject;

    private int revivalKitId;

    // Use this for initialization
    void Start()
    {
        int timerOnRevived = TELBELOR_GameManager.Instance.GetTimerRevived();

        // Revive counts 0 to 3 each map to their own item id; any other count, such as 7 or a
        // negative value, falls through to the default id.
        switch (timerOnRevived)
        {
            case (int)(0):
                revivalKitId = 2253;
                break;
            case (int)(1):
                revivalKitId = 2254;
                break;
            case (int)(2):
                revivalKitId = 2255;
                break;
            case (int)(3):
                revivalKitId = 2256;
                break;
            default:
                revivalKitId = 2257;
                break;
        }
 
        // Without a store instance the label keeps its scene text and the discount object stays as
        // it is.
        if (m_OnClickOption == SurvivalOptions.Revive && StoreManager.Instance != null)
        {
            BaseItem baseItem = StoreManager.Instance.GetItemDescription(revivalKitId);
            UILabel textLabel = GetComponentInChildren<UILabel>();
            // Writes into the first UILabel found among the children, so the price label must come
            // before any other child label.
            textLabel.text = "PP$ " + baseItem.Price;

			if (baseItem.HasDiscount)
			{
				m_discountObject.SetActive(true);
				UILabel discoundLabel = m_discountObject.GetComponentInChildren<UILabel>();
				discoundLabel.text = baseItem.DiscountText;
			}
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnClick()
    {
        if(m_OnClickOption == SurvivalOptions.LetDie)
        {
            TELBELOR_GameManager.Instance.DontReviveSurvivalMode();
            TELBELOR_GameManager.Instance.ShowScoreScreen(false);
        }
        else if (m_OnClickOption == SurvivalOptions.Revive && StoreManager.Instance != null)
        {           
            // Buys the id fixed in Start; each click sends another purchase request.
            StoreManager.Instance.BuyItem(revivalKitId);
        }
    }

    void OnDestroy()
    {
        m_discountObject = null;
    }
}
