/*
 * More-games button. Start shows the badge count on the notification object when the badge source
 * reports it is initialized, and hides the object otherwise. A click shows a connection-error
 * popup when there is no network, then requests an interstitial ad in either case.
 */
using UnityEngine;
public class SCR_MoreGamesButton : MonoBehaviour
{
    public GameObject MoreGamesNotification;
	public UIGrid grid;
	
	void Start ()
    {
        // An unassigned MoreGamesNotification converts to false, so Start then does nothing.
        if(MoreGamesNotification)
        {
            if (UpsightInitManager.upsiteIntialized)
            {
                MoreGamesNotification.SetActive(true);
                MoreGamesNotification.GetComponentInChildren<UILabel>().text = UpsightInitManager.iBadgeCount.ToString();
            }
            else
            { MoreGamesNotification.SetActive(false); }
        }
	}
	
		void OnClick (){

				// Only the NotReachable state opens the popup; the ad request below runs whether
				// or not the device is online.
				if (Application.internetReachability == NetworkReachability.NotReachable &&
				Application.internetReachability != NetworkReachability.ReachableViaCarrierDataNetwork) 
				{
					TELBELOR_PopupInstance.Instance.ShowConnectionErrorPopup();
				} 
				AppLovinManager.showInterstitialAd();

		}
		
	void OnDestroy() {
        MoreGamesNotification = null;
        grid = null;
	}
}
