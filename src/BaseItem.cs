/*
 * Holds a shop item's type id, name, price and discount data behind read-only properties; buying
 * it deducts the price from the profile's PPD and saves the profile.
 */
using UnityEngine;

public class BaseItem
{
	/// <summary>
	/// Type id; Consumables casts it to its EType catalog values.
	/// </summary>
	protected int m_eType;
	protected float m_fPrice;
	protected bool m_bHasDiscount;

	protected string m_sName = "Item";
	protected string m_sDiscountText = string.Empty;

	public BaseItem()
	{
		m_fPrice = 0.0f;
		m_sName = "Item";
		m_eType = 0;
		m_bHasDiscount = false;
		m_sDiscountText = string.Empty;
	}

	public BaseItem(int eType, string sName, float fPrice, bool bHasDiscount, string sDiscountText)
	{
		m_eType = eType;
		m_sName = sName;
		m_fPrice = fPrice;
		m_bHasDiscount = bHasDiscount;
		m_sDiscountText = sDiscountText;
	}

	public string Name{ get { return m_sName;} }
	public int Type{ get { return m_eType;} }
	public float Price{ get { return m_fPrice;} }
	public bool HasDiscount{ get { return m_bHasDiscount;} }
	public string DiscountText{ get { return m_sDiscountText;} }

	public virtual string GetType()
	{
		return "BaseItem";
	}

	public virtual void OnItemPurchase()
	{
		PlayerProfile mProfile = TELBELOR_GameManager.Instance.m_playerProfile;
		// The cast truncates toward zero, so a price of 9.99 deducts 9.
		mProfile.PPD -= (int)m_fPrice;
		mProfile.SaveProfileData(false);
	}
}
