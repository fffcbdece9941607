/*
 * On start, adds a widget collider to the assigned object and resets the drag panel's position;
 * dragPanel must be assigned or Start fails.
 */
using UnityEngine;

public class SCR_UpdateCollider : MonoBehaviour 
{
	public GameObject goColliderUpdated = null;
	public UIDraggablePanel dragPanel = null;
	// Use this for initialization
	void Start () 
	{
		NGUITools.AddWidgetCollider( goColliderUpdated );
		dragPanel.ResetPosition();
	}

	void OnDestroy() {
		goColliderUpdated = null;
		dragPanel = null;
	}	
}
