/*
 * Acts as a store item card: Start fills in its price and any discount from the store, and a click
 * plays a punch-scale effect and buys the item.
 */
using UnityEngine;

public class SCR_SupportItemCard : MonoBehaviour
{
    public int m_AndroidId;
    public int m_IPhoneId;
    public int m_AmazonId;

    public UILabel m_discountText;
    public UILabel m_priceText;

    private int m_storeId;
	
	void Awake()
    {
        // Awake runs before Start, so the id is set by the time the price lookup reads it.
        m_storeId = m_AndroidId;
	}
	
	void Start ()
    {
	    if (StoreManager.Instance != null)
        {
            BaseItem baseItem = StoreManager.Instance.GetItemDescription(m_storeId);
			// If the item is missing, both labels keep their scene text.
			if (baseItem != null)
			{
				m_priceText.text = "PP$ " + baseItem.Price;
				
				if (baseItem.HasDiscount)
				{
					m_discountText.gameObject.SetActive(true);
					m_discountText.text = baseItem.DiscountText;
				}
			}
        }
	}
	
	void OnClick()
    {
		iTween.PunchScale(gameObject, Vector3.one*0.1f, 0.5f);
		
        if (StoreManager.Instance != null)
        {
            StoreManager.Instance.BuyItem(m_storeId);
        }
	}

	void OnDestroy()
	{
		m_discountText = null;
		m_priceText = null;
	}
}
