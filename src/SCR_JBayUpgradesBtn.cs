/*
 * Opens the upgrades tab as tab 3 under the same conditions, starting the lock, hiding other
 * robots and logging an analytics event when available.
 */
using UnityEngine;

public class SCR_JBayUpgradesBtn : MonoBehaviour
{
	public SCR_JBayManager m_manager;

	void OnClick()
	{
		if(m_manager.getActualButton() != 3 && m_manager.m_canChangeScreen)
		{
			m_manager.BlockScreens();
			m_manager.MoveSelectedJaegerAside();
			m_manager.setActualButton(3);

			if (RalletecMobileAnalyticsManager.getInstance() != null)
				RalletecMobileAnalyticsManager.getInstance().SendEvent( "JaegerBay", "Upgrades" );
		}
	}

	void OnDestroy()
	{
			m_manager = null;
	}
}
