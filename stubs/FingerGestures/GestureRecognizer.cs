// Stand-in for the FingerGestures input library: recognizers that follow one finger of the engine's touches and send their gesture to their object (GestureRecognizer, SwipeRecognizer, DragRecognizer).
using UnityEngine;

public abstract class GestureRecognizer : MonoBehaviour
{
	// Scene data: the delegate that may refuse a gesture's start (none: every gesture may start).
	public GestureRecognizerDelegate Delegate;
	public bool UseSendMessage = true;
	// Scene data: the message the gesture is sent with (empty: OnSwipe, OnDrag).
	public string EventMessageName;

	protected FingerGestures.Finger m_finger;
	protected Vector2 m_startPosition;
	protected float m_startTime;

	void Update()
	{
		Touch[] touches = Input.touches;

		if(m_finger == null)
		{
			for(int i = 0; i < touches.Length; ++i)
			{
				if(touches[i].phase != TouchPhase.Began)
					continue;
				FingerGestures.Finger finger = NewFinger(touches[i]);
				Gesture gesture = NewGesture();
				gesture.m_fingers.Add(finger);
				if(Delegate != null && !Delegate.CanBegin(gesture, AllFingers(touches)))
					continue;
				m_finger = finger;
				m_startPosition = finger.m_position;
				m_startTime = Time.realtimeSinceStartup;
				break;
			}
			return;
		}

		bool found = false;
		Touch touch = default(Touch);
		for(int i = 0; i < touches.Length; ++i)
		{
			if(touches[i].fingerId == m_finger.m_id)
			{
				touch = touches[i];
				found = true;
				break;
			}
		}

		m_finger.m_wasDown = m_finger.m_isDown;
		Vector2 last = m_finger.m_position;
		if(found)
			m_finger.m_position = touch.position;
		m_finger.m_deltaPosition = Minus(m_finger.m_position, last);
		m_finger.m_isDown = found && touch.phase != TouchPhase.Ended;

		OnFingerStep();

		if(!m_finger.m_isDown)
			m_finger = null;
	}

	// Called each frame while the followed finger is down, and once on the frame it lifts.
	protected abstract void OnFingerStep();

	protected abstract Gesture NewGesture();

	protected abstract string DefaultMessageName { get; }

	protected void Send(Gesture gesture)
	{
		if(UseSendMessage)
			gameObject.SendMessage(string.IsNullOrEmpty(EventMessageName) ? DefaultMessageName : EventMessageName, gesture, SendMessageOptions.DontRequireReceiver);
	}

	protected static Vector2 Minus(Vector2 a, Vector2 b)
	{
		return new Vector2(a.x - b.x, a.y - b.y);
	}

	protected static float Length(Vector2 v)
	{
		return System.MathF.Sqrt(v.x * v.x + v.y * v.y);
	}

	static FingerGestures.Finger NewFinger(Touch touch)
	{
		FingerGestures.Finger finger = new FingerGestures.Finger();
		finger.m_id = touch.fingerId;
		finger.m_position = touch.position;
		finger.m_isDown = true;
		return finger;
	}

	static FingerGestures.IFingerList AllFingers(Touch[] touches)
	{
		FingerGestures.FingerList list = new FingerGestures.FingerList();
		for(int i = 0; i < touches.Length; ++i)
			if(touches[i].phase != TouchPhase.Ended)
				list.Add(NewFinger(touches[i]));
		return list;
	}
}

// A quick straight stroke, told when the finger lifts: at least MinDistance pixels within MaxDuration
// seconds, at MinVelocity pixels a second or more; the direction is the nearest of eight.
public class SwipeRecognizer : GestureRecognizer
{
	const float MinDistance = 40f;
	const float MaxDuration = 1f;
	const float MinVelocity = 100f;

	protected override string DefaultMessageName { get { return "OnSwipe"; } }

	protected override Gesture NewGesture()
	{
		return new SwipeGesture();
	}

	protected override void OnFingerStep()
	{
		if(m_finger.IsDown)
			return;
		Vector2 move = Minus(m_finger.Position, m_startPosition);
		float duration = System.MathF.Max(Time.realtimeSinceStartup - m_startTime, 1e-4f);
		float distance = Length(move);
		float velocity = distance / duration;
		if(distance < MinDistance || duration > MaxDuration || velocity < MinVelocity)
			return;

		SwipeGesture gesture = new SwipeGesture();
		gesture.m_fingers.Add(m_finger);
		gesture.m_velocity = velocity;
		gesture.m_direction = DirectionOf(move);
		Send(gesture);
	}

	static FingerGestures.SwipeDirection DirectionOf(Vector2 move)
	{
		float angle = System.MathF.Atan2(move.y, move.x) * 180f / System.MathF.PI;
		int sector = (int)System.MathF.Floor((angle + 22.5f + 360f) / 45f) % 8;
		switch(sector)
		{
		case 0: return FingerGestures.SwipeDirection.Right;
		case 1: return FingerGestures.SwipeDirection.UpRight;
		case 2: return FingerGestures.SwipeDirection.Up;
		case 3: return FingerGestures.SwipeDirection.UpLeft;
		case 4: return FingerGestures.SwipeDirection.Left;
		case 5: return FingerGestures.SwipeDirection.DownLeft;
		case 6: return FingerGestures.SwipeDirection.Down;
		default: return FingerGestures.SwipeDirection.DownRight;
		}
	}
}

// Starts once the finger has moved MoveTolerance pixels; then sends a DragGesture every frame the
// finger is down and once more when it lifts (its finger no longer IsDown).
public class DragRecognizer : GestureRecognizer
{
	const float MoveTolerance = 5f;

	bool m_dragging;

	protected override string DefaultMessageName { get { return "OnDrag"; } }

	protected override Gesture NewGesture()
	{
		return new DragGesture();
	}

	protected override void OnFingerStep()
	{
		DragGesture gesture = new DragGesture();
		gesture.m_deltaMove = m_finger.DeltaPosition;
		if(!m_dragging)
		{
			if(Length(Minus(m_finger.Position, m_startPosition)) < MoveTolerance)
				return;
			m_dragging = true;
			gesture.m_deltaMove = Minus(m_finger.Position, m_startPosition);
		}

		gesture.m_fingers.Add(m_finger);
		if(!m_finger.IsDown)
			m_dragging = false;
		Send(gesture);
	}
}
