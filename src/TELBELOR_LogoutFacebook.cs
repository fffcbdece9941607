/*
 * Facebook logout button: hides itself at wake when not logged in; on click it logs out, shows the
 * login button and hides itself.
 */
using UnityEngine;

public class TELBELOR_LogoutFacebook : MonoBehaviour {
	
	public GameObject loginButton;
	
	void Awake () {
		
		if(!FBManager.Instance.IsLoggedIn()){
			gameObject.SetActive(false);
		}
		
	}
	
	void OnClick () {
		
		FBManager.Instance.Logout();
		if(loginButton != null)
		{
			loginButton.SetActive(true);
		}
		gameObject.SetActive(false);
	}
	
	void OnDestroy()
	{
		loginButton = null;
	}
}
