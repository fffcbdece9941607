// Stand-in for the FingerGestures input library: the gestures it reports (Gesture, SwipeGesture, DragGesture).
using UnityEngine;

public class Gesture
{
	internal FingerGestures.FingerList m_fingers = new FingerGestures.FingerList();

	public FingerGestures.IFingerList Fingers { get { return m_fingers; } }
}

public class SwipeGesture : Gesture
{
	internal FingerGestures.SwipeDirection m_direction;
	internal float m_velocity;

	public FingerGestures.SwipeDirection Direction { get { return m_direction; } }
	// Screen pixels per second.
	public float Velocity { get { return m_velocity; } }
}

public class DragGesture : Gesture
{
	internal Vector2 m_deltaMove;

	// Screen pixels moved since the last OnDrag.
	public Vector2 DeltaMove { get { return m_deltaMove; } }
}
