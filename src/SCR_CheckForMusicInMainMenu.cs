using UnityEngine;

public class SCR_CheckForMusicInMainMenu : MonoBehaviour {
	
	// Use this for initialization
	void Awake () {
	}
	
	void Start()
	{
		// Music is checked in Start, after every Awake in the scene has run.
		TELBELOR_GameManager.Instance.CheckForMusic();
	}
	
	
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnDestroy()
	{ 
	}
}
