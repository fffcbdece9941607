/*
 * Shows the fight time as minutes and seconds each frame, or hides itself when the game manager
 * disallows the timer.
 */
using UnityEngine;


public class SCR_HUDTimer : MonoBehaviour {

	public UILabel timer;

	// Private
	private float stageTime;
	private int s_minutes;
	private int s_seconds;
	private string s_time = "{0}:{1}";

	// Use this for initialization
	private void Start () {
		timer.text = string.Format(s_time,"00","00");
		if(!(TELBELOR_GameManager.Instance.CanShowTimer())){

			gameObject.SetActive(false);
		}
	}

	private void Update () {
		stageTime   = TELBELOR_LevelManager.Instance.GetTimeElapsedSinceFightStarted();
		// Example: 125.7 seconds gives 2 minutes and 5 seconds, shown as 02:05.
		s_minutes   = (int) (stageTime / 60);
		s_seconds   = (int)stageTime - s_minutes*60;
		timer.text  = string.Format(s_time,s_minutes.ToString("D2"),s_seconds.ToString("D2"));
	}

	void OnDestroy()
	{
		timer = null;
	}
}
