using UnityEngine;

public class SCR_MainMenuGamecenter : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
	}

	void ProcessAuthentication (bool success)
	{
		if (success){
			Debug.Log("MainMenuGameCenter::ProcessAuthentication> authenticated");
		}
		else	{
			Debug.Log("MainMenuGameCenter::ProcessAuthentication> fail");
		}
	}
	
	void OnDestroy() {
		
	}
}
