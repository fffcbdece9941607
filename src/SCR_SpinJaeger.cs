/*
 * Turns its object about y every frame at speedRotation degrees per second.
 */
using UnityEngine;

public class SCR_SpinJaeger : MonoBehaviour {
	
	public bool isPaused;
	public float speedRotation = 35.0f;

	void OnEnable(){
	}
	
	void Update () {
		
		float finalTime = Time.deltaTime;
		
		// While paused, a fixed 0.15 replaces frame time, so the object still turns 5.25 degrees
		// per frame at the default speed.
		if (isPaused)
			finalTime = 0.15f;
		
		transform.Rotate(new Vector3(0, speedRotation, 0) * finalTime);
	}

	void OnDestroy()
	{
	}
}
