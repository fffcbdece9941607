/*
 * Shows a swipe effect at the swipe point. The object starts fully transparent, and OnSwipe moves
 * it to the swipe position in the HUD's local space, rotates it to the swipe angle and starts
 * SwipeOn.
 */
using UnityEngine;
using System.Collections;

public class SCR_FadeInOut : MonoBehaviour {


	GameObject hudObj;

	void Awake () {
		TweenAlpha.Begin(gameObject, 0f, 0f);
	}

	void Start () {
		hudObj = GameObject.Find("HUD");
	}
	
	public void OnSwipe( Vector2 position, float orientation )
	{
		if (!gameObject.activeInHierarchy) {
			return;
		}

		// Does nothing until Start has found a HUD object and a UI camera is current.
		if (!UICamera.currentCamera || !hudObj) {
			return;
		}

		// Need to transform position points from world to local 
		Vector3 TempWorld = UICamera.currentCamera.ScreenToWorldPoint(new Vector3(position.x, position.y, 0));
		Vector3 TempLocal = hudObj.transform.InverseTransformPoint(TempWorld);

		transform.localPosition = TempLocal;
		// Need to set the rotation
		transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, orientation));

		StartCoroutine(SwipeOn(0.5f));
	}
	IEnumerator SwipeOn(float waitTime) {

		// Fades in over one second, then after waitTime starts a one-second fade-out from whatever
		// alpha has been reached.
		TweenAlpha.Begin(gameObject, 1f, 1f);

		yield return new WaitForSeconds(waitTime);
		TweenAlpha.Begin(gameObject, 1f, 0f);
	}

	void OnDestroy()
	{
		hudObj = null;
	}
}
