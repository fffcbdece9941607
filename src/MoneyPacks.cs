/*
 * Describes a money pack shop item. EType lists the pack ids, the constructor stores the shared
 * item fields and sets m_quantity to zero, and OnItemPurchase is empty.
 */
using UnityEngine;

public class MoneyPacks : BaseItem
{
    public enum EType
    {
        PPD500      = 2242,
        PPD2500     = 2243,
        PPD5000     = 2244, 
        PPD25000    = 2245,
        PPD50000    = 2246,
        PPD250000   = 2247,
        PPD500000   = 2248,
        PPD2500000  = 2249, //For internal usage only 
        PPDoffer1   = 2250,
        PPDoffer2   = 2251,
        PPDoffer3   = 2252
    }

    public int m_quantity;

    public MoneyPacks( int eType, string sName, float fPrice, bool bHasDiscount, string sDiscountText )
    {
        m_eType = eType;
        m_sName = sName;
        m_fPrice = fPrice;
        m_bHasDiscount = bHasDiscount;
        m_sDiscountText = sDiscountText;

        m_quantity = 0;
    }

    public override string GetType()
    {
        return "MoneyPacks";
    }

    /// <summary>
    /// This empty override changes no profile data and does not call base.OnItemPurchase.
    /// </summary>
    public override void OnItemPurchase()
    {
    }

}
