/*
 * Handles a click on an upgrade card. A mark card that isn't maxed opens a confirmation popup,
 * passing this component and the mark level. Any other card tries the purchase at once.
 */
using UnityEngine;

public class SCR_UpgradesCardOnClick : MonoBehaviour {

	public SCR_UpgradesItemCard m_upgradeInfo;
	public AudioClip 			m_successSound = null;
	
	void OnClick(){
			
		if(m_upgradeInfo.m_isMarkCard && !m_upgradeInfo.m_maxUpgrade)
		{
			TELBELOR_PopupInstance.Instance.OnConfirmMarkUpgrade( this, m_upgradeInfo.m_markLevel );
			
			// The sound plays when the confirm popup opens, before any purchase has happened.
			if( m_successSound != null ) {
				NGUITools.PlaySound( m_successSound, 0.5f, 1.0f );
			}
		}
		else
		{
			PurchaseUpgrade();
		}
		
	}
	
	public void PurchaseUpgrade()
	{
		// The short-circuit runs BuyItem only for an unmaxed card when a store exists. A failed
		// purchase changes nothing and plays no sound.
		if(!m_upgradeInfo.m_maxUpgrade && StoreManager.Instance != null && StoreManager.Instance.BuyItem(m_upgradeInfo.m_storeId)){
			
			m_upgradeInfo.CheckUpgradesStatus();
			
			if( m_successSound != null ) {
				NGUITools.PlaySound( m_successSound, 0.5f, 1.0f );
			}
		}
		else{
		
		}
	}
		
	void OnDestroy() {
		m_upgradeInfo = null;
		m_successSound = null;
	}	
	
}
