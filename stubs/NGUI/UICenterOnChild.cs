// Replacement for NGUI (outside UI library): UICenterOnChild (scrolls its draggable panel so the child nearest the view's centre sits there).
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	GameObject mCenteredObject;

	public GameObject centeredObject { get { return mCenteredObject; } }

	void OnEnable()
	{
		Recenter();
	}

	public void Recenter()
	{
		UIDraggablePanel panel = FindPanel();
		// With no draggable panel above it, nearness is measured from its parent's origin and
		// nothing scrolls.
		Transform space = panel != null ? panel.transform : transform.parent;
		Vector3 center = panel != null ? panel.viewCenter : Vector3.zero;

		Transform nearest = null;
		Vector3 nearestPos = Vector3.zero;
		float nearestDist = float.MaxValue;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (!child.gameObject.activeInHierarchy)
				continue;
			Vector3 pos = space != null ? space.InverseTransformPoint(child.position) : child.position;
			float dx = pos.x - center.x, dy = pos.y - center.y;
			float dist = dx * dx + dy * dy;
			if (dist < nearestDist)
			{
				nearest = child;
				nearestPos = pos;
				nearestDist = dist;
			}
		}
		if (nearest == null)
			return;
		mCenteredObject = nearest.gameObject;
		// Moves the panel at once in this stub, while NGUI springs it there over several frames.
		if (panel != null)
			panel.MoveRelative(new Vector3(center.x - nearestPos.x, center.y - nearestPos.y, 0f));
	}

	UIDraggablePanel FindPanel()
	{
		for (Transform t = transform; t != null; t = t.parent)
		{
			UIDraggablePanel panel = t.GetComponent<UIDraggablePanel>();
			if (panel != null)
				return panel;
		}
		return null;
	}
}
