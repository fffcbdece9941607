/*
 * Spins this object around its up axis while a finger drags over swipeArea, turning it opposite to
 * the horizontal finger movement. On release it tweens back to 180 degrees on y over half a
 * second, and a new touch stops that tween.
 */
using UnityEngine;

public class SCR_DragAndSpin : MonoBehaviour 
{
	public AreaGestureRecognizerDelegate m_AreaGestureDelegate;
	public UIWidget swipeArea;

	bool resetRotation;

	// Use this for initialization
	void Start ()
	{
		m_AreaGestureDelegate.AddWidget(swipeArea);
		m_AreaGestureDelegate.Enabled = true;
	}

	void OnDrag(DragGesture mygesture)
	{
		if(!mygesture.Fingers[0].WasDown) // Stop rotate
		{
			iTween.Stop(gameObject);
		}
		transform.Rotate(Vector3.up, mygesture.Fingers[0].DeltaPosition.x  *-1);
		
		if(!mygesture.Fingers[0].IsDown)
		{
			OnFingerUp();
		}
	}

	void OnFingerUp()
	{
		iTween.RotateTo(this.gameObject, new Vector3(0, 180 ,0), 0.5f);
	}

	void OnDestroy()
	{
		m_AreaGestureDelegate = null;
		swipeArea = null;
	}
}
