/*
 * Turns raw pointer input into tap and swipe events and sends them to registered IInputListener
 * objects. Each frame, Update calls UpdateInput, which follows the primary mouse button in
 * normalized screen coordinates. It sends one tap per press, decides whether the drag is long and
 * straight enough, and dispatches at most one swipe per press. A second set of methods, keyed by
 * finger id and built on TouchInfo records, classifies touches and mouse drags by start point,
 * elapsed time and flags that rule out vertical, horizontal or diagonal swipes. Listeners can only
 * be added after Awake has created the list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace com.sellaria
{
    /// <summary>
    /// Swipe record for one pointer: where and when the current measurement began, plus direction
    /// flags. The vertical and horizontal flags are re-allowed on each reset and cleared as
    /// movement rules them out. The diagonal flag starts false and is set when a move falls inside
    /// the diagonal angle band.
    /// </summary>
    public class TouchInfo
    {
        private Vector2 m_vStartPos;
        private float m_fStartTime;
        private bool m_bCouldBeVerticalSwipe;
        private bool m_bCouldBeHorizontalSwipe;
        private bool m_bCouldBeDiagonalSwipe;

        public TouchInfo()
        {
        }

        public Vector2 StartPos
        {
            get { return m_vStartPos; }
            set { m_vStartPos = value; }
        }

        public float StartTime
        {
            get { return m_fStartTime; }
            set { m_fStartTime = value; }
        }

        public bool CouldBeVerticalSwipe
        {
            get { return m_bCouldBeVerticalSwipe; }
            set { m_bCouldBeVerticalSwipe = value; }
        }

        public bool CouldBeHorizontalSwipe
        {
            get { return m_bCouldBeHorizontalSwipe; }
            set { m_bCouldBeHorizontalSwipe = value; }
        }

        public bool CouldBeDiagonalSwipe
        {
            get { return m_bCouldBeDiagonalSwipe; }
            set { m_bCouldBeDiagonalSwipe = value; }
        }
    }

    public class TELBELOR_InputManager : MonoBehaviour
    {
        private List<IInputListener> m_oListeners;
        /// <summary>
        /// A swipe on the finger-id path must cover more than MinSwipeDistance pixels in less than
        /// MaxSwipeTime seconds.
        /// </summary>
        public float MaxSwipeTime = 2.0f;
        public float MinSwipeDistance = 90f;
        /// <summary>
        /// This is the band, in degrees from the nearer axis, in which a move marks the pointer as
        /// a possible diagonal swipe.
        /// </summary>
        private float MinSwipeDiagAngle = 20f;
        private float MaxSwipeDiagAngle = 80f;

        /// <summary>
        /// Width divided by height, set once in Start. UpdateInput works in 0..1 screen
        /// coordinates, and CheckSwipe(float) multiplies x by this value so both axes are measured
        /// in screen heights. On a 1920x1080 screen it is about 1.78.
        /// </summary>
        private float m_screenResolutionFactor = 1f / 1f;

        /// <summary>
        /// One TouchInfo per finger id. The mouse methods use key 0.
        /// </summary>
        private Dictionary<int, TouchInfo> m_oSwipeInfos;

        /// <summary>
        /// State of the current press in UpdateInput: the sum of unit per-frame move directions,
        /// the last and starting positions in normalized coordinates, and how long the pointer has
        /// stayed still.
        /// </summary>
        private Vector2 m_swipeAcumuledDir;
        private Vector2 m_lastScreenPos;
        private Vector2 m_initialScreenPos;
        private float m_errorTime;

        /// <summary>
        /// m_swipeDetected stops further tracking for this press, and m_swipeExecuted makes the
        /// swipe dispatch only once. Both are cleared on the next button press.
        /// </summary>
        private bool m_swipeDetected;
        private bool m_swipeExecuted;

        /// <summary>
        /// The unit direction of the detected swipe, in aspect-scaled space, written by
        /// CheckSwipe(float).
        /// </summary>
        private Vector2 m_moveVector;

        public void Awake()
        {
            m_oListeners = new List<IInputListener>();
            m_oSwipeInfos = new Dictionary<int, TouchInfo>();
        }

        public void OnDestroy()
        {
            m_oListeners.Clear();
            m_oSwipeInfos.Clear();
        }

        public void Start()
        {
            m_screenResolutionFactor = (float)Screen.width / (float)Screen.height;
        }

        public void Update()
        {
            UpdateInput();
        }

        /// <summary>
        /// Null is ignored. A listener added twice receives every event twice, and RemoveListener
        /// removes only one of those entries.
        /// </summary>
        public void AddListener(IInputListener oListener)
        {
            if (oListener != null)
            {
                m_oListeners.Add(oListener);
            }
        }

        public void RemoveListener(IInputListener oListener)
        {
            m_oListeners.Remove(oListener);
        }

        /// <summary>
        /// For every current touch with a positive tapCount, each listener gets OnTap.
        /// </summary>
        private void UpdateTap()
        {
            if (Input.touchCount > 0)
            {
                foreach (Touch touch in Input.touches)
                {
                    if (touch.tapCount > 0)
                    {
                        foreach (IInputListener oListener in m_oListeners)
                        {
                            oListener.OnTap(touch);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Per-finger swipe classification. A TouchInfo is created the first time a finger id
        /// appears. A touch in the bottom quarter keeps its record but is otherwise skipped, even
        /// on Ended. Began, Stationary and Ended restart the measurement from the current position,
        /// and Ended also drops the record. A Moved touch clears direction flags, tests for a
        /// swipe, then restarts the measurement, so each test covers only the motion since the last
        /// restart.
        /// </summary>
        private void UpdateSwipe()
        {
            if (Input.touchCount > 0)
            {
                foreach (Touch touch in Input.touches)
                {
                    if (!m_oSwipeInfos.ContainsKey(touch.fingerId))
                    {
                        m_oSwipeInfos.Add(touch.fingerId, new TouchInfo());
                    }

                    // Bottom of the screen forbidden for swipes to prevent conflict with other button press
                    if (touch.position.y < Screen.height / 4)
                        continue;

                    switch (touch.phase)
                    {
                        case TouchPhase.Began:
                            ResetSwipeInfo(touch);
                            break;
                        case TouchPhase.Moved:
                            // Taking absolute components folds every direction into the first
                            // quadrant, so only steepness matters here. The sign is read later in
                            // CheckSwipe.
                            Vector2 vec = touch.position - m_oSwipeInfos[touch.fingerId].StartPos;
                            vec.Normalize();
                            vec.x = Mathf.Abs(vec.x);
                            vec.y = Mathf.Abs(vec.y);

                            Vector3 refVecRight = new Vector2(1f, 0f);
                            Vector3 refVecUp = new Vector2(0f, 1f);

                            float angleRight = Vector2.Angle(vec, refVecRight);
                            float angleUp = Vector2.Angle(vec, refVecUp);

                            // A mostly vertical move rules out horizontal. In this branch the
                            // angle from up is below 45 degrees, so the diagonal flag is set when
                            // that angle is between 20 and 45. For example, a move of (0.5, 0.87)
                            // is 30 degrees from up and marks the touch as diagonal.
                            if (vec.y > vec.x)
                            {
                                m_oSwipeInfos[touch.fingerId].CouldBeHorizontalSwipe = false;

                                if (angleUp > MinSwipeDiagAngle && angleUp < MaxSwipeDiagAngle)
                                {
                                    m_oSwipeInfos[touch.fingerId].CouldBeDiagonalSwipe = true;
                                }
                            }

                            // A mostly horizontal move rules out vertical, using the same angle
                            // test measured from the right axis. A move at exactly 45 degrees
                            // changes neither flag.
                            if (vec.x > vec.y)
                            {
                                m_oSwipeInfos[touch.fingerId].CouldBeVerticalSwipe = false;

                                if (angleRight > MinSwipeDiagAngle && angleRight < MaxSwipeDiagAngle)
                                {
                                    m_oSwipeInfos[touch.fingerId].CouldBeDiagonalSwipe = true;
                                }
                            }

                            CheckSwipe(touch);

                            ResetSwipeInfo(touch);
                            break;
                        case TouchPhase.Stationary:         // No un swipe, simplemente un tap, resetear
                            ResetSwipeInfo(touch);
                            break;
                        case TouchPhase.Ended:              // Limpieza del finger id que termina
                            ResetSwipeInfo(touch);
                            m_oSwipeInfos.Remove(touch.fingerId);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Restarts the measurement at the touch's current position and time and re-allows both
        /// straight directions. The diagonal flag is left as it is. The record for this finger id
        /// must already exist, or the dictionary indexer throws.
        /// </summary>
        public void ResetSwipeInfo(Touch touch)
        {
            m_oSwipeInfos[touch.fingerId].CouldBeVerticalSwipe = true;
            m_oSwipeInfos[touch.fingerId].CouldBeHorizontalSwipe = true;
            m_oSwipeInfos[touch.fingerId].StartPos = touch.position;
            m_oSwipeInfos[touch.fingerId].StartTime = Time.time;
        }

        /// <summary>
        /// Horizontal is tested before vertical, so a move that still allows both reports as
        /// horizontal. A swipe needs more than MinSwipeDistance pixels in less than MaxSwipeTime
        /// seconds: 100 pixels in 0.1 s qualifies, 80 pixels does not. Mathf.Sign returns 1 for
        /// zero, so zero sideways motion counts as right and zero vertical motion as up. Diagonals
        /// are reported only through the horizontal branch. Returns true when an event was sent.
        /// </summary>
        private bool CheckSwipe(Touch touch)
        {
            float timeInMov = Time.time - m_oSwipeInfos[touch.fingerId].StartTime;
            float lengthInMov = (touch.position - m_oSwipeInfos[touch.fingerId].StartPos).magnitude;

            if (m_oSwipeInfos[touch.fingerId].CouldBeHorizontalSwipe && timeInMov < MaxSwipeTime && lengthInMov > MinSwipeDistance)
            {
                float signed = Mathf.Sign(touch.position.x - m_oSwipeInfos[touch.fingerId].StartPos.x);

                if (signed > 0.0f)
                {
                    foreach (IInputListener oListener in m_oListeners)
                    {
                        if (m_oSwipeInfos[touch.fingerId].CouldBeDiagonalSwipe)
                        {
                            float signedUp = Mathf.Sign(touch.position.y - m_oSwipeInfos[touch.fingerId].StartPos.y);

                            if (signedUp > 0.0f)
                            {
                                oListener.OnDiagonalUpSwipeRight(touch);
                            }
                            else
                            {
                                oListener.OnDiagonalDownSwipeRight(touch);
                            }
                        }
                        else
                        {
                            oListener.OnSwipeRight(touch);
                        }
                    }
                }
                else
                {
                    foreach (IInputListener oListener in m_oListeners)
                    {
                        if (m_oSwipeInfos[touch.fingerId].CouldBeDiagonalSwipe)
                        {
                            float signedUp = Mathf.Sign(touch.position.y - m_oSwipeInfos[touch.fingerId].StartPos.y);

                            if (signedUp > 0.0f)
                            {
                                oListener.OnDiagonalUpSwipeLeft(touch);
                            }
                            else
                            {
                                oListener.OnDiagonalDownSwipeLeft(touch);
                            }
                        }
                        else
                        {
                            oListener.OnSwipeLeft(touch);
                        }
                    }
                }

                // Clearing the flag stops a later check, before the next reset, from repeating a
                // horizontal event.
                m_oSwipeInfos[touch.fingerId].CouldBeHorizontalSwipe = false;
                return true;
            }

            if (m_oSwipeInfos[touch.fingerId].CouldBeVerticalSwipe && timeInMov < MaxSwipeTime && lengthInMov > MinSwipeDistance)
            {
                float signed = Mathf.Sign(touch.position.y - m_oSwipeInfos[touch.fingerId].StartPos.y);

                if (signed > 0.0f)
                {
                    foreach (IInputListener oListener in m_oListeners)
                    {
                        oListener.OnSwipeUp(touch);
                    }
                }
                else
                {
                    foreach (IInputListener oListener in m_oListeners)
                    {
                        oListener.OnSwipeDown(touch);
                    }
                }

                m_oSwipeInfos[touch.fingerId].CouldBeVerticalSwipe = false;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Mouse version of the same classification, stored under key 0. A press restarts the
        /// measurement. On a held frame in the upper three quarters the direction test and swipe
        /// check run; every held frame then restarts the measurement. Release restarts it and
        /// removes the record, which is recreated on the next call.
        /// </summary>
        private void UpdateSwipeMouse()
        {
            if (!m_oSwipeInfos.ContainsKey(0))
            {
                m_oSwipeInfos.Add(0, new TouchInfo());
            }

            if (Input.GetMouseButtonDown(0))
            {
                ResetMouseSwipeInfo();
            }
            else if (Input.GetMouseButton(0))
            {
                // Bottom of the screen forbidden for swipes to prevent conflict with other button press
                Vector2 vPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                if (vPos.y >= Screen.height / 4)
                {
                    Vector2 vec = vPos - m_oSwipeInfos[0].StartPos;
                    vec.Normalize();
                    vec.x = Mathf.Abs(vec.x);
                    vec.y = Mathf.Abs(vec.y);

                    Vector3 refVecRight = new Vector2(1f, 0f);
                    Vector3 refVecUp = new Vector2(0f, 1f);

                    float angleRight = Vector2.Angle(vec, refVecRight);
                    float angleUp = Vector2.Angle(vec, refVecUp);

                    if (vec.y > vec.x)
                    {
                        m_oSwipeInfos[0].CouldBeHorizontalSwipe = false;

                        if (angleUp > MinSwipeDiagAngle && angleUp < MaxSwipeDiagAngle)
                        {
                            m_oSwipeInfos[0].CouldBeDiagonalSwipe = true;
                        }
                    }

                    if (vec.x > vec.y)
                    {
                        m_oSwipeInfos[0].CouldBeVerticalSwipe = false;

                        if (angleRight > MinSwipeDiagAngle && angleRight < MaxSwipeDiagAngle)
                        {
                            m_oSwipeInfos[0].CouldBeDiagonalSwipe = true;
                        }
                    }

                    CheckSwipeMouse();
                }

                ResetMouseSwipeInfo();
            }
            else if (Input.GetMouseButtonUp(0))
            {
                ResetMouseSwipeInfo();
                m_oSwipeInfos.Remove(0);
            }
        }

        /// <summary>
        /// Follows the same rules as CheckSwipe(Touch) but reads the mouse position and passes
        /// listeners a default Touch, so they receive no real touch data. After sending an event it
        /// also clears the diagonal flag.
        /// </summary>
        private bool CheckSwipeMouse()
        {
            Touch touch = new Touch();
            float timeInMov = Time.time - m_oSwipeInfos[0].StartTime;
            Vector2 vTouch = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            float lengthInMov = (vTouch - m_oSwipeInfos[0].StartPos).magnitude;



            if (m_oSwipeInfos[0].CouldBeHorizontalSwipe && timeInMov < MaxSwipeTime && lengthInMov > MinSwipeDistance)
            {
                float signed = Mathf.Sign(vTouch.x - m_oSwipeInfos[0].StartPos.x);

                if (signed > 0.0f)
                {
                    foreach (IInputListener oListener in m_oListeners)
                    {
                        if (m_oSwipeInfos[0].CouldBeDiagonalSwipe)
                        {
                            float signedUp = Mathf.Sign(vTouch.y - m_oSwipeInfos[0].StartPos.y);

                            if (signedUp > 0.0f)
                            {
                                oListener.OnDiagonalUpSwipeRight(touch);
                            }
                            else
                            {
                                oListener.OnDiagonalDownSwipeRight(touch);
                            }
                        }
                        else
                        {
                            oListener.OnSwipeRight(touch);
                        }
                    }
                }
                else
                {
                    foreach (IInputListener oListener in m_oListeners)
                    {
                        if (m_oSwipeInfos[0].CouldBeDiagonalSwipe)
                        {
                            float signedUp = Mathf.Sign(vTouch.y - m_oSwipeInfos[0].StartPos.y);

                            if (signedUp > 0.0f)
                            {
                                oListener.OnDiagonalUpSwipeLeft(touch);
                            }
                            else
                            {
                                oListener.OnDiagonalDownSwipeLeft(touch);
                            }
                        }
                        else
                        {
                            oListener.OnSwipeLeft(touch);
                        }
                    }
                }

                m_oSwipeInfos[0].CouldBeHorizontalSwipe = false;
                m_oSwipeInfos[0].CouldBeDiagonalSwipe = false;
                return true;
            }

            if (m_oSwipeInfos[0].CouldBeVerticalSwipe && timeInMov < MaxSwipeTime && lengthInMov > MinSwipeDistance)
            {
                float signed = Mathf.Sign(vTouch.y - m_oSwipeInfos[0].StartPos.y);

                if (signed > 0.0f)
                {
                    foreach (IInputListener oListener in m_oListeners)
                    {
                        oListener.OnSwipeUp(touch);
                    }
                }
                else
                {
                    foreach (IInputListener oListener in m_oListeners)
                    {
                        oListener.OnSwipeDown(touch);
                    }
                }

                m_oSwipeInfos[0].CouldBeVerticalSwipe = false;
                m_oSwipeInfos[0].CouldBeDiagonalSwipe = false;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Mouse counterpart of ResetSwipeInfo. The key 0 record must exist.
        /// </summary>
        public void ResetMouseSwipeInfo()
        {
            m_oSwipeInfos[0].CouldBeVerticalSwipe = true;
            m_oSwipeInfos[0].CouldBeHorizontalSwipe = true;
            Vector2 vTouch = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            m_oSwipeInfos[0].StartPos = vTouch;
            m_oSwipeInfos[0].StartTime = Time.time;
        }

        /// <summary>
        /// Checks whether the drag since m_initialScreenPos is long and straight enough. Both the
        /// net displacement and the summed directions have x scaled by the aspect ratio. The
        /// displacement must exceed length, and its unit direction must have a dot product above
        /// 0.97 with the normalized sum, so the two can be at most about 14 degrees apart. A zero
        /// sum, as when no held frame has moved since the last restart, skips the straightness
        /// test. Example on 1920x1080: a flat drag from x 0.40 to 0.55 gives a distance of about
        /// 0.27, which passes a length of 0.2.
        /// </summary>
        private bool CheckSwipe(float length)
        {
            Vector2 swipeAcumuledDir = m_swipeAcumuledDir;
            Vector2 dir = m_lastScreenPos - m_initialScreenPos;
            swipeAcumuledDir.x *= m_screenResolutionFactor;
            dir.x *= m_screenResolutionFactor;

            float distance = dir.magnitude;
            if (distance > length)
            {
                dir /= distance;
                swipeAcumuledDir.Normalize();

                float dot = Vector2.Dot(dir, swipeAcumuledDir);
                if (dot > 0.97f || swipeAcumuledDir == Vector2.zero)
                {
                    m_moveVector = dir;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Main per-frame path. On press it records the start point, clears the swipe state and
        /// sends OnTap with a default Touch. While the button is held and no swipe has been found,
        /// each frame adds its unit move direction to the sum and checks against the configured
        /// maximum length. On release it checks once more against the minimum length, using the
        /// final position. A swipe that is found is classified and sent on that same frame.
        /// </summary>
        private void UpdateInput()
        {
            float dTime = Time.deltaTime;
            if (Input.GetMouseButtonDown(0))
            {
                Vector2 screenPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                screenPos.x = screenPos.x / Screen.width;
                screenPos.y = screenPos.y / Screen.height;
                m_lastScreenPos = screenPos;
                m_initialScreenPos = screenPos;
                m_swipeAcumuledDir = Vector2.zero;
                m_errorTime = 0;

                m_swipeDetected = false;
                m_swipeExecuted = false;

                foreach (IInputListener oListener in m_oListeners)
                {
                    oListener.OnTap(new Touch());
                }
            }

            if (Input.GetMouseButton(0) && !m_swipeDetected)
            {
                Vector2 screenPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                screenPos.x = screenPos.x / Screen.width;
                screenPos.y = screenPos.y / Screen.height;

                Vector2 analogicDir = screenPos - m_lastScreenPos;
                // A frame with no movement adds its time to m_errorTime. After more than 0.5 s of
                // stillness, the start point moves to the current position and the sum is cleared,
                // so a pause followed by a drag is judged only on the drag. Any movement resets
                // the counter.
                if (analogicDir == Vector2.zero)
                {
                    m_errorTime += dTime;
                    if (m_errorTime > 0.5f)
                    {
                        m_initialScreenPos = screenPos;
                        m_swipeAcumuledDir = Vector2.zero;
                    }
                }
                else
                {
                    // Each moving frame counts equally in the sum however far the pointer moved,
                    // so the sum reflects how steady the direction was, not the distance.
                    analogicDir.Normalize();
                    m_swipeAcumuledDir += analogicDir;
                    m_errorTime = 0;
                }

                m_lastScreenPos = screenPos;

                m_swipeDetected = CheckSwipe(TELBELOR_GlobalConfig.Instance.m_swipeMaxLength);
            }
            else if (Input.GetMouseButtonUp(0) && !m_swipeDetected)
            {
                Vector2 screenPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                screenPos.x = screenPos.x / Screen.width;
                screenPos.y = screenPos.y / Screen.height;
                m_lastScreenPos = screenPos;

                m_swipeDetected = CheckSwipe(TELBELOR_GlobalConfig.Instance.m_swipeMinLength);
            }
            

            if (m_swipeDetected && !m_swipeExecuted)
            {
                m_swipeExecuted = true;

                float absX = Mathf.Abs(m_moveVector.x);
                float absY = Mathf.Abs(m_moveVector.y);

                Touch touch = new Touch();

                bool checkDiagonals = false;
                // angleRef is (1,2) normalized, about (0.447, 0.894). A move counts as straight
                // vertical only when |y| exceeds 0.894, which means within about 26.6 degrees of
                // the axis; otherwise it goes to the diagonal test. For example, (0.3, 0.95) is
                // vertical and (0.6, 0.8) is diagonal.
                if (absY > absX)
                {
                    Vector2 vertDir = new Vector2(0, 1);
                    Vector2 diagDir = new Vector2(1, 1);
                    Vector2 angleRef = vertDir + diagDir;
                    angleRef.Normalize();
                    if (absY > angleRef.y)
                    {
                        // Vertical Swipe
                        if (m_moveVector.y > 0)
                        {
                            foreach (IInputListener oListener in m_oListeners)
                            {
                                oListener.OnSwipeUp(touch);
                            }
                        }
                        else
                        {
                            foreach (IInputListener oListener in m_oListeners)
                            {
                                oListener.OnSwipeDown(touch);
                            }
                        }
                    }
                    else
                    {
                        checkDiagonals = true;
                    }
                }
                else
                {
                    // This is the same test for horizontal with the reference mirrored: |x| must
                    // exceed 0.894. A tie between |x| and |y| lands in this branch and then counts
                    // as diagonal.
                    Vector2 horDir = new Vector2(1, 0);
                    Vector2 diagDir = new Vector2(1, 1);
                    Vector2 angleRef = horDir + diagDir;
                    angleRef.Normalize();
                    if (absX > angleRef.x)
                    {
                        // Horizontal Swipe
                        if (m_moveVector.x > 0)
                        {
                            foreach (IInputListener oListener in m_oListeners)
                            {
                                oListener.OnSwipeRight(touch);
                            }
                        }
                        else
                        {
                            foreach (IInputListener oListener in m_oListeners)
                            {
                                oListener.OnSwipeLeft(touch);
                            }
                        }
                    }
                    else
                    {
                        checkDiagonals = true;
                    }
                }

                // A move that reaches here has both components at least about 0.447 in size, so
                // neither is zero and the final branch always means down-left.
                if (checkDiagonals)
                {
                    if (m_moveVector.x > 0 && m_moveVector.y > 0)
                    {
                        foreach (IInputListener oListener in m_oListeners)
                        {
                            oListener.OnDiagonalUpSwipeRight(touch);
                        }
                    }
                    else if (m_moveVector.x < 0 && m_moveVector.y > 0)
                    {
                        foreach (IInputListener oListener in m_oListeners)
                        {
                            oListener.OnDiagonalUpSwipeLeft(touch);
                        }
                    }
                    else if (m_moveVector.x > 0 && m_moveVector.y < 0)
                    {
                        foreach (IInputListener oListener in m_oListeners)
                        {
                            oListener.OnDiagonalDownSwipeRight(touch);
                        }
                    }
                    else
                    {
                        foreach (IInputListener oListener in m_oListeners)
                        {
                            oListener.OnDiagonalDownSwipeLeft(touch);
                        }
                    }
                }
            }
        }
    }
}
