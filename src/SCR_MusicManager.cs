/*
 * Keeps one music object playing through the menu scenes. Awake makes the first copy persistent
 * and sets the game manager's isMusicPlaying flag, and destroys any later copy while that flag is
 * set. Update destroys the object and clears the flag once a scene other than shatterdome,
 * mainmenu, splash or stats is loaded. Audio pauses while the app is paused and while a video ad
 * plays.
 */
using UnityEngine;

public class SCR_MusicManager : MonoBehaviour {
	
	
	public bool m_isNeededInScene = true;
	// Use this for initialization
	void Awake()
	{
		// With the flag off, Awake, Update and pause handling do nothing, but OnEnable still
		// registers the ad callbacks.
		if(!m_isNeededInScene)
			return;
		
		// The game manager flag keeps a second copy from surviving or playing when a menu scene
		// loads again.
		if(!TELBELOR_GameManager.Instance.isMusicPlaying)
		{

			DontDestroyOnLoad(transform.gameObject);
			TELBELOR_GameManager.Instance.isMusicPlaying = true;
		}
		else
		{
			Destroy(transform.gameObject);
		}

	}


	void Start () {
	
	}
	
	void Update ()
	{
		if(!m_isNeededInScene)
			return;

		if(Application.loadedLevelName != "shatterdome" && Application.loadedLevelName != "mainmenu" && Application.loadedLevelName != "splash" && Application.loadedLevelName!="stats")
		{
			Destroy(transform.gameObject);
			// Clearing the flag lets the music object in the next menu scene become the persistent
			// copy.
			TELBELOR_GameManager.Instance.isMusicPlaying = false;
		}
	}
	
	void OnApplicationPause(bool pauseStatus) 
	{
    	if(!m_isNeededInScene)
			return;

		if (pauseStatus)
		{
			audio.Pause();
		}
		else
		{
			audio.Play();
		}
	}

	void OnEnable()
	{
		// These are plain assignments, so they replace any handler that was set before.
		AdColony.OnVideoStarted = AdColonyVideoStarted;
		AdColony.OnVideoFinished = AdColonyVideoFinished;
	}

  	void AdColonyVideoStarted() {
						audio.Pause ();
				}

	void AdColonyVideoFinished(bool ad_shown) {
						audio.Play ();
				}

	
	void OnDestroy () {
	}
}
