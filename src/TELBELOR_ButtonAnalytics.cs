/*
 * Sends a world-map analytics event when this button is clicked, choosing the event label from the
 * button type set on the component.
 */
using UnityEngine;

public class TELBELOR_ButtonAnalytics : MonoBehaviour 
{
    public enum ButtonType
    { 
        None,
        Shatter_JaegerBay,
        Shatter_KScience,        
        Shatter_BlackMarket,
        Shatter_History        
    }//onum

    /// <summary>
    /// With the default None, a click reaches the default case and sends nothing.
    /// </summary>
    public ButtonType m_buttonType = ButtonType.None;
        
	void OnClick () 
	{
        // The manager is checked once here and fetched again inside each case; if it is null, the
        // click does nothing.
        if (RalletecMobileAnalyticsManager.getInstance() != null)
        {
            switch (m_buttonType)
            {
                case ButtonType.Shatter_JaegerBay:
                    {
                        RalletecMobileAnalyticsManager.getInstance().SendEvent("WorldMap", "JaegerBay", null, null, null);
                        break;
                    }//case
                case ButtonType.Shatter_KScience:
                    {
                        RalletecMobileAnalyticsManager.getInstance().SendEvent("WorldMap", "Kscience", null, null, null);
                        break;
                    }//case
                case ButtonType.Shatter_BlackMarket:
                    {
                        RalletecMobileAnalyticsManager.getInstance().SendEvent("WorldMap", "BlackMarket", null, null, null);
                        break;
                    }//case
                case ButtonType.Shatter_History:
                    {
                        RalletecMobileAnalyticsManager.getInstance().SendEvent("WorldMap", "Mission_History", null, null, null);
                        break;
                    }//case
                default:
                    break;
            }//switch
        }//if       
	}//onnclock

	void OnDestroy () 
	{
	}//ondestroy
}//class
