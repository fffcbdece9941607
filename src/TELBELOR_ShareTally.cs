/*
 * On click, shows the share-fail popup when the device reports no internet reachability. Otherwise
 * it asks the game manager's share manager to share on Facebook, passing this button and the
 * waiting indicator object.
 */
using UnityEngine;

public class TELBELOR_ShareTally : MonoBehaviour 
{
	public GameObject m_shareWaitingObject;

	void OnEnable()
	{
	}

	void OnClick()
	{
	    if (Application.internetReachability == NetworkReachability.NotReachable &&
	        Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork &&
	        Application.internetReachability != NetworkReachability.ReachableViaCarrierDataNetwork)
	    {
	        TELBELOR_PopupInstance.Instance.OnShareFail();
    }
        else
        {
            TELBELOR_GameManager.Instance.m_shareManager.ShareInFacebook(this.gameObject, m_shareWaitingObject);
        }
    }

    void OnDestroy()
    {
        m_shareWaitingObject = null;
    }
}
