/*
 * Each click scrolls the draggable panel sideways by the set distance, then asks its
 * center-on-child component to recenter.
 */
using UnityEngine;

public class SCR_ButtonDrag : MonoBehaviour {
	public UIDraggablePanel _dragPanel;
	public float _dragDistance = 500;
	
	void OnClick(){
		_dragPanel.MoveRelative(new Vector3(_dragDistance, 0, 0));
		_dragPanel.GetComponentInChildren<UICenterOnChild>().Recenter();
	}
	
	void OnDestroy()
	{ 
		_dragPanel = null; 
	}
}
