/*
 * Passes a click on a card button to the SCR_ItemCardInfo on its parent, picking equip, upgrade or
 * ammo purchase by m_action, then saves the player profile.
 */
using UnityEngine;

public class SCR_ItemCardOnClick : MonoBehaviour {

    public enum OnClickAction
	{
		Purchase,
		Equip,
		PurchaseAmmo
	}

	public OnClickAction m_action;
	SCR_ItemCardInfo m_cardInfo;

	void Awake()
	{
		// The button must sit directly under the card object that holds SCR_ItemCardInfo.
		m_cardInfo = transform.parent.GetComponent<SCR_ItemCardInfo> ();
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		if( m_action == OnClickAction.Equip )
		{
			m_cardInfo.EquipItem();
		}
		else if( m_action == OnClickAction.Purchase )
		{
			m_cardInfo.UpgradeItem();
		}
		else if( m_action == OnClickAction.PurchaseAmmo )
		{
			m_cardInfo.PurchaseAmmo();
		}

        TELBELOR_GameManager.Instance.m_playerProfile.SaveProfileData(false);
	}

    void OnDestroy()
    {
        m_cardInfo = null;
    }
}
