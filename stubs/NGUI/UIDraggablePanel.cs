// Replacement for NGUI (outside UI library): UIDraggablePanel (a scrolling list; moving it scrolls its contents through a fixed view).
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
	// Where ResetPosition puts the contents, relative to their bounds; the stand-in measures no contents, so a reset goes back to the start, which is (0,0).
	public Vector2 relativePositionOnReset;

	// The contents' move since the start; the view stays where it was, so its centre in the panel's space is the opposite.
	Vector3 mMoved = Vector3.zero;

	internal Vector3 viewCenter { get { return -mMoved; } }

	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition = transform.localPosition + relative;
		mMoved = mMoved + relative;
	}

	public void ResetPosition()
	{
		MoveRelative(-mMoved);
	}
}
