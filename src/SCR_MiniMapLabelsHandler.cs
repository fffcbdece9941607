/*
 * City button on the mini map. A click writes m_cityName into the shared city label and
 * auto-selects the matching main mission on the mode handler. It also sends a world-map analytics
 * event when the analytics manager exists.
 */
using UnityEngine;

public class SCR_MiniMapLabelsHandler : MonoBehaviour {

	public UILabel m_cityNameLabel;
    public string m_cityName;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        m_cityNameLabel.text = m_cityName;
        // Matching uses the exact uppercase text; any name other than HONG KONG or SAN FRANCISCO
        // falls through to mission index 2 and the Sydney event.
        if (m_cityName=="HONG KONG"){
            SCR_ShatterdomeModeHandler.Instance.AutoSelectMainMission(0);
            if (ZapakMobileAnalyticsManager.getInstance() != null){
         	    ZapakMobileAnalyticsManager.getInstance().SendEvent("WorldMap", "HongKong", null, null, null);
		    }
        }
        else if (m_cityName=="SAN FRANCISCO"){
            SCR_ShatterdomeModeHandler.Instance.AutoSelectMainMission(1);
            if (ZapakMobileAnalyticsManager.getInstance() != null){
         	    ZapakMobileAnalyticsManager.getInstance().SendEvent("WorldMap", "SF", null, null, null);
		    } 
        }
        else{
            SCR_ShatterdomeModeHandler.Instance.AutoSelectMainMission(2);
            if (ZapakMobileAnalyticsManager.getInstance() != null){
         	    ZapakMobileAnalyticsManager.getInstance().SendEvent("WorldMap", "Sydney", null, null, null);
		    } 
        }
    }
    
    void OnDestroy() {
        m_cityNameLabel = null;
    }
}
