/*
 * Switches the bay to the custom screen, recorded as button 5, unless that screen is already
 * active or the manager forbids a change, and reports the switch to analytics when that manager
 * exists.
 */
using UnityEngine;

public class SCR_JBayCustomBtn : MonoBehaviour {
	public SCR_JBayManager m_manager;
	
	void OnClick() {
		if( m_manager.getActualButton() != 5 && m_manager.m_canChangeScreen )
        {
            m_manager.BlockScreens();

            m_manager.MoveSelectedJaegerAside();
            m_manager.setActualButton(5);

            if (RalletecMobileAnalyticsManager.getInstance() != null)
            {
                RalletecMobileAnalyticsManager.getInstance().SendEvent("JaegerBay", "Custom");
            }

        }
    }
    void OnDestroy()
    {
        m_manager = null;
    }
}
