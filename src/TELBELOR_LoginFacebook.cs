/*
 * Facebook login button. On click it logs an analytics event, and if the network is unreachable it
 * shows a connection error popup and stops. Otherwise it starts a login, or opens a web page if
 * already logged in. A successful login replaces this button with the logout button and writes the
 * user's full name into its label.
 */
using UnityEngine;

public class TELBELOR_LoginFacebook : MonoBehaviour {

	public GameObject logoutButton;
	public UILabel logoutLabel;

	void Start () {
			}
	
	void Awake () {
		
	}
	
	void OnClick () {
		Debug.Log ("Here in Facebook 1111111111111111111111111" );


				if(RalletecMobileAnalyticsManager.getInstance()!= null)
				{
					Debug.Log ("Here in Facebook 2222222222222222222222222222222" );
					RalletecMobileAnalyticsManager.getInstance().SendEvent( "Main_Menu","Facebook",null,null,null );
					Debug.Log ("Here in Facebook 33333333333333333333333333333333333333" );
				}

		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			Debug.Log ("Here in Facebook 444444444444444444444444444444444444444" );
			TELBELOR_PopupInstance.Instance.ShowConnectionErrorPopup();
			Debug.Log ("Here in Facebook 55555555555555555555555555555555555555" );
			return;
		}

		if(!FBManager.Instance.IsLoggedIn()){
			Debug.Log ("Here in Facebook 666666666666666666666666666666666666" );
			FBManager.Instance.Login(null, FBLoginCallback);
			Debug.Log ("Here in Facebook 7777777777777777777777777777777777777777" );
		}else
		{
			Debug.Log ("Here in Facebook 88888888888888888888888888888888888888888" );
			Application.OpenURL("https://www.facebook.com/examplestudio/");
			Debug.Log ("Here in Facebook 999999999999999999999999999999999999999" );
		}
	}
	
	void FBLoginCallback(FBManager.FBError error)
	{
		// Any result other than Okay leaves this button visible and the logout button unchanged.
		if (error == FBManager.FBError.Okay)
			DoLoggedAction();
	}
	
	void DoLoggedAction()
	{

		if(logoutButton != null)
		{
			logoutButton.SetActive(true);
			UpdateNameLabel();
		}
		// This button is hidden even when no logout button is assigned.
		gameObject.SetActive(false);
	}

	void UpdateNameLabel()
	{
		if(logoutLabel != null)
		{
			logoutLabel.text = string.Format("Logged as: {0}",FBManager.Instance.FullName);
		}
	}

	void OnDestroy()
	{
		logoutButton = null;
		logoutLabel = null;
	}
}
