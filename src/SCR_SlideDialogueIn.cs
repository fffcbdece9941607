/*
 * Each time it is enabled, moves the target left by AmountToMove over MoveTime seconds using
 * iTween.
 */
using UnityEngine;

public class SCR_SlideDialogueIn : MonoBehaviour {
	
	public GameObject ObjectToMoveOut;
	
	public float AmountToMove;
	public float MoveTime;
	
	void OnEnable(){
		MoveIn ();
	}
	
	public void MoveIn()
	{
		// MoveBy is relative, so each call shifts the object from wherever it currently is.
		iTween.MoveBy(ObjectToMoveOut, Vector3.right * -AmountToMove, MoveTime);
	}

	void OnDestroy()
	{
		ObjectToMoveOut = null;
	}
}
