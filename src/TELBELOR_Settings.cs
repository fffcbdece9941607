/*
 * On click, sends a Main_Menu/Settings analytics event if the analytics manager instance exists.
 */
using UnityEngine;

public class TELBELOR_Settings : MonoBehaviour {

	void OnClick()
	{
        if (null != RalletecMobileAnalyticsManager.getInstance())
        {
            RalletecMobileAnalyticsManager.getInstance().SendEvent("Main_Menu", "Settings");
        }
	}

	void OnDestroy()
	{
	}
}
