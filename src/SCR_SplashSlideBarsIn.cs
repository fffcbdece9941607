/*
 * Slides two bars into place at start: the top bar is pushed 5 units up and the bottom bar 5 down,
 * then both move back to their saved positions over one second.
 */
using UnityEngine;

public class SCR_SplashSlideBarsIn : MonoBehaviour {
	
	public GameObject topBar;
	public GameObject bottomBar;
	
	private Vector3 topInitPos;
	private Vector3 bottomInitPos;

	// Use this for initialization
	void Start () {
		// Saved before the offset so the tweens return the bars to their scene positions.
		topInitPos = topBar.transform.position;
		bottomInitPos = bottomBar.transform.position;
		
		topBar.transform.position = new Vector3(topBar.transform.position.x, topBar.transform.position.y + 5.0f, topBar.transform.position.z);
		bottomBar.transform.position = new Vector3(bottomBar.transform.position.x, bottomBar.transform.position.y - 5.0f, bottomBar.transform.position.z);
		
		iTween.MoveTo(topBar, topInitPos, 1.0f);
		iTween.MoveTo(bottomBar, bottomInitPos, 1.0f);
		
	}

	void OnDestroy()
	{
		topBar = null;
		bottomBar = null;
	}
}
