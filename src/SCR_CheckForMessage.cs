using UnityEngine;

public class SCR_CheckForMessage : MonoBehaviour {
	
public SCR_PopUpManager reciever;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnClick()
	{
		// An empty message queue makes the remove throw, and that case is caught and logged so the
		// next check still runs.
		try
		{
			reciever.GetComponent<SCR_PopUpManager>().RemoveCurrentMessage();
		}
		catch(System.ArgumentOutOfRangeException e)
		{
			Debug.Log("Expected error: "+ e);
		}
		reciever.CheckForMessages();
	}
	
	void OnDestroy()
	{ 
		reciever = null; 
	}
}
