/*
 * Logs the screen size and the supported resolutions. If the screen has more pixels than 1280x720,
 * it switches to fullscreen with 720 on the shorter side, keeping the aspect ratio.
 */
using UnityEngine;

public class Init_Resolution : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		Debug.Log("LOG SCREEN " + Screen.width + " x " + Screen.height);

		foreach(Resolution RInfo in Screen.resolutions) {
			Debug.Log("res: " + RInfo.width + " x " + RInfo.height);
		}
		int size = Screen.width* Screen.height;
		int optimum = 1280*720;
		if( size > optimum ) {
		  float ratio = Screen.width/(float)Screen.height;
			Debug.Log("A RATIO :" + ratio);
			if( ratio > 1.0f ) {
				// For example, 1920x1080 gives a ratio of 1.777 and becomes 1280x720; a square
				// screen takes the else branch and becomes 720x720.
				int newWidth = (int)(720.0f * ratio);
				Screen.SetResolution(newWidth , 720 , true);
			}
			else {
				int newHeight = (int)(720.0f / ratio);
				Screen.SetResolution(720 , newHeight , true );
			}
		}
		
	}
	

	void OnDestroy()
	{
		
	}
}
