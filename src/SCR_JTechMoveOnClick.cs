/*
 * Arrow button that, when clicked, broadcasts MoveItems to MoveHandler and all its children with a
 * step of -1 for Left and +1 otherwise.
 */
using UnityEngine;

public class SCR_JTechMoveOnClick : MonoBehaviour {

public GameObject MoveHandler;
public enum ArrowDirection
    {
        Left,
        Right
    };
    //Parameters for engine
    public ArrowDirection m_direction;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick()
	{
        if (m_direction == ArrowDirection.Left)
        { 
			MoveHandler.BroadcastMessage("MoveItems", -1); 
		}
		else
		{
			// With only two enum values, this branch is the Right arrow.
			MoveHandler.BroadcastMessage("MoveItems", +1); 
		}
			
	}

	void OnDestroy()
	{
		MoveHandler = null;
	}
}
