/*
 * Moves a profile bar between its starting position and a spot 0.175 units lower, using a
 * half-second tween on each click. animationEnded ignores clicks until the tween's completion
 * callback, IsUp or IsDown, records the new state. Each accepted click also nudges the collapse
 * arrow and turns it 180 degrees.
 */
using UnityEngine;

public class SCR_PlayerProfileBarHandler : MonoBehaviour {

public GameObject profileBar;
public GameObject collapseArrow;

Vector3 m_PositionToReachDown;
Vector3 m_PositionToReachUp;
bool isProfileDown;
bool animationEnded;

	// Use this for initialization
	void Start () {
		m_PositionToReachUp = profileBar.transform.position;
		m_PositionToReachDown = profileBar.transform.position;
		m_PositionToReachDown.y = profileBar.transform.position.y-0.175f;
		isProfileDown = false;
		animationEnded = true;
		profileBar.transform.position = m_PositionToReachUp;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void OnClick()
	{
		if(animationEnded)
		{
			if(isProfileDown)
			{
				// oncompletetarget is this object, so the private IsUp or IsDown is called by name
				// when the tween ends.
				iTween.MoveTo(profileBar, iTween.Hash("position", m_PositionToReachUp, "time", 0.5f, "oncompletetarget", gameObject, "oncomplete", "IsUp"));	
			}
			else
			{
				iTween.MoveTo(profileBar, iTween.Hash("position", m_PositionToReachDown, "time", 0.5f, "oncompletetarget", gameObject, "oncomplete", "IsDown"));
			}
			// The nudge is in local space before the turn, so the next click's nudge points the
			// other way and the two cancel.
			collapseArrow.transform.Translate(0, 0.01f, 0);
			collapseArrow.transform.Rotate(0,0,180);
			animationEnded = false;
		}
		
	}
	
	private void IsUp()
	{
		isProfileDown = false;
		animationEnded = true;
	}
	
	private void IsDown()
	{
		isProfileDown = true;
		animationEnded = true;
	}
	
	
	void OnDestroy () {
		profileBar = null;
		collapseArrow = null;
	}
}
