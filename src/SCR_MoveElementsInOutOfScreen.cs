/*
 * Slides two objects when clicked: one moves left by AmountToMove and the other moves right by the
 * same amount over MoveTime, so one goes off screen as the other comes in.
 */
using UnityEngine;

public class SCR_MoveElementsInOutOfScreen : MonoBehaviour {

public GameObject ObjectToMoveOut;
public GameObject ObjectToMoveIn;
public float AmountToMove;
public float MoveTime;	

int AmountMovedOut;
int AmountMovedIn;

Vector3 TargetIn;
Vector3 TargetOut;

	// Use this for initialization
	void Start () {
	}

	private void OnClick()
	{
		try{
		iTween.MoveBy(ObjectToMoveOut, Vector3.right*-AmountToMove, MoveTime);
		iTween.MoveBy(ObjectToMoveIn, Vector3.right*AmountToMove, MoveTime);

		}
		catch(System.IndexOutOfRangeException e){
			Debug.LogWarning(e);
		}
	}

	void OnDestroy() {
		ObjectToMoveOut = null;
		ObjectToMoveIn = null;
	}
}
