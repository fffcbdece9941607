/*
 * Scrolls the container sideways by finger drag, keeping local x between -910 and 0.
 */
using UnityEngine;

public class SCR_SupportItemContainer : MonoBehaviour
{
    private float m_direction;

    private float m_rightLimit = 0f;
    private float m_leftLimit = -910.0f;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // A new press zeroes the drag delta, so the list stops rather than carrying on the
            // last drag.
            m_direction = 0.0f;
        }

        // The last drag delta keeps being added every frame until the next press, so the list
        // glides; for example, a delta of 12 at x -5 gives 7, which clamps to 0.
        if (IsDragging())
        {
            Vector3 position = transform.localPosition;
            position.x += m_direction;
            position.x = Mathf.Clamp(position.x, m_leftLimit, m_rightLimit);
            transform.localPosition = position;
        }
	}

	void OnDrag(DragGesture gesture)
	{
		// Only the first finger is read.
		FingerGestures.Finger finger = gesture.Fingers[0]; //this case only works with one touch
		m_direction = finger.DeltaPosition.x;
		
		if (IsDragging())
        {
			Vector3 position = transform.localPosition;
            position.x += m_direction;
            position.x = Mathf.Clamp(position.x, m_leftLimit, m_rightLimit);
            transform.localPosition = position;
        }
	}
    
	public bool IsDragging()
    {
        return (Mathf.Abs(m_direction) > float.Epsilon);
    }

	void OnDestroy()
	{
	}
}
