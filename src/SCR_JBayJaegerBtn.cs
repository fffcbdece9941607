/*
 * Returns the bay to the jaeger screen, recorded as button 0, by resetting the jaegers to
 * position, and sends an analytics event if available.
 */
using UnityEngine;

public class SCR_JBayJaegerBtn : MonoBehaviour {
	public GameObject jBayManager;
	
	SCR_JBayManager manager;
	
	void Start(){
		// The manager is looked up once in Start, so jBayManager must be assigned by then.
		manager = jBayManager.GetComponent<SCR_JBayManager>();
	}
	
	void OnClick() {
        if (manager.getActualButton() != 0 && manager.m_canChangeScreen)
        {
            manager.BlockScreens();
            manager.ResetJaegersToPosition();
            manager.setActualButton(0);

            if (RalletecMobileAnalyticsManager.getInstance() != null)
            {
                RalletecMobileAnalyticsManager.getInstance().SendEvent("JaegerBay", "Jaegers");
            }
        }
    }
    void OnDestroy()
    {
        jBayManager = null;
        manager = null;
    }
}
