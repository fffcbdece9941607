/*
 * Opens the weapons tab unless tab 1 is already open or the lock is active. It starts the lock,
 * hides the other robots, records tab 1, shows the item cards, and sends an analytics event when
 * that service exists.
 */
using UnityEngine;

public class SCR_JBayProjectilesBtn : MonoBehaviour
{
	public SCR_JBayManager manager;
	public SCR_ItemCardManager cardManager;
	
	void OnClick()
	{
		if(manager.getActualButton() != 1 && manager.m_canChangeScreen)
		{
			manager.BlockScreens();
			manager.MoveSelectedJaegerAside();
			manager.setActualButton(1);
			cardManager.ShowItemCards();
	
			if (RalletecMobileAnalyticsManager.getInstance() != null)
				RalletecMobileAnalyticsManager.getInstance().SendEvent( "JaegerBay", "Weapons" );
		}
	}

	void OnDestroy()
	{
		manager = null;
		cardManager = null;
	}
}
