using UnityEngine;

/// <summary>
/// Scrolls this object horizontally within x from -4.25 to 0 using finger gestures. A drag moves it
/// directly. A swipe sets a speed and a direction, and Update keeps moving it with a decaying
/// velocity until it passes a limit or a new press stops it. Start registers swipeArea with the
/// gesture delegate and enables it, then may show the next tutorial dialog.
/// </summary>
public class SCR_KSciSwipeHandler : MonoBehaviour
{
	public AreaGestureRecognizerDelegate m_AreaGestureDelegate;
    public UIWidget swipeArea;
    private bool move = false;
    private float momentum;
    private float velocity;
    private Vector3 direction;
    /// <summary>
    /// World-space bounds on transform.position.x, used by both Update and OnDrag.
    /// </summary>
    private float leftSwipeLimit = -4.25f;
    private float rightSwipeLimit = 0;
    
       
	
	// Use this for initialization
    void Start()
    {
		m_AreaGestureDelegate.AddWidget(swipeArea);
		m_AreaGestureDelegate.Enabled = true;
	
        if (TELBELOR_GameManager.Instance.MustShowTutorialWhenEnteringMenu())
        {
            TELBELOR_GameManager.Instance.ShowNextTutorialDialog();
        }
    }

	// Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Any new press cancels the momentum left over from an earlier swipe.
            move = false;
        }

        if (move == true)
        {
            // The limit is checked before moving, so one frame can overshoot; the next frame snaps
            // back to the limit and stops the motion.
            if (transform.position.x > rightSwipeLimit)
            {
                transform.position = new Vector3(rightSwipeLimit, transform.position.y, transform.position.z);
                move = false;
                
            }
            else if (transform.position.x < leftSwipeLimit)
            {
                transform.position = new Vector3(leftSwipeLimit, transform.position.y, transform.position.z);
                move = false;
            }
            else
            {
                float elapsed = Time.deltaTime;
                // Speed is velocity / 1700 units per second; e.g. velocity 1700 over a 0.02 s
                // frame moves 0.02 units.
                transform.Translate(direction * elapsed * velocity / 1700);
                // Each second removes about 60% of the speed, scaled by frame time; e.g. 1000 at
                // 0.02 s becomes 988. Below 0.1 it is set to 0.
                velocity = velocity - 0.6f * velocity * elapsed;
                if (velocity < 0.1f)
                {
                    velocity = 0;
                }
            }

        }
    }

    

	
    void OnSwipe(SwipeGesture myGesture)
    {
        move = true;
       
        velocity = myGesture.Velocity;
       

		// Only Right and Left set direction; any other swipe keeps the previous direction but
		// still starts motion with the new velocity.
		if (myGesture.Direction.ToString() == "Right") {
			direction = Vector3.right;
        }

        if (myGesture.Direction.ToString() == "Left") {
            direction = Vector3.left;
		}
    }

    void OnDrag(DragGesture gesture)
    {


        FingerGestures.Finger finger = gesture.Fingers[0];
        // As in Update, a drag that starts past a limit only snaps back to it, and that event's
        // movement is dropped.
        if (transform.position.x > rightSwipeLimit)
        {
            transform.position = new Vector3(rightSwipeLimit, transform.position.y, transform.position.z);
        }
        else if(transform.position.x < leftSwipeLimit)
        {
            transform.position = new Vector3(leftSwipeLimit, transform.position.y, transform.position.z);
        }
        else
        {
            Vector3 pos = gameObject.transform.position;
            // The gesture's x delta is divided by 600; e.g. a delta of 60 moves 0.1 units.
            pos.x += gesture.DeltaMove.x/600;
            gameObject.transform.position = pos;
        }
    }

    void OnDestroy() {

        m_AreaGestureDelegate = null;
        swipeArea = null;
    }
}
