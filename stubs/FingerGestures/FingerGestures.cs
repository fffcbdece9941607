// Stand-in for the FingerGestures input library (FingerGestures): swipe directions, fingers and finger lists read from the engine's touches.
using System.Collections.Generic;
using UnityEngine;

public class FingerGestures
{
	public enum SwipeDirection
	{
		Right,
		Left,
		Up,
		Down,
		UpRight,
		UpLeft,
		DownRight,
		DownLeft,
	}

	public interface IFingerList
	{
		int Count { get; }
		Finger this[int index] { get; }
	}

	public class Finger
	{
		internal int m_id;
		internal Vector2 m_position;
		internal Vector2 m_deltaPosition;
		internal bool m_isDown;
		internal bool m_wasDown;

		public Vector2 Position { get { return m_position; } }
		public Vector2 DeltaPosition { get { return m_deltaPosition; } }
		public bool IsDown { get { return m_isDown; } }
		public bool WasDown { get { return m_wasDown; } }
	}

	internal class FingerList : IFingerList
	{
		List<Finger> m_fingers = new List<Finger>();

		public int Count { get { return m_fingers.Count; } }
		public Finger this[int index] { get { return m_fingers[index]; } }

		internal void Add(Finger finger)
		{
			m_fingers.Add(finger);
		}
	}
}
