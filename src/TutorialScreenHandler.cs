/*
 * Drives one tutorial step while its GameObject is enabled. Enabling it can block attacks and call
 * FillSpecial, and it always turns on the linked HUD buttons, stops running tweens and shows the
 * helper objects. Disabling it unblocks attacks when they were blocked, can disable the HUD
 * buttons, hides the helper objects and reports an analytics event chosen by m_eventToCall. While
 * it is active, swipe handlers turn gesture directions into attack directions and forward them to
 * the level manager, either after a short frame delay or only when they match m_swipeDirection. A
 * click hides the tutorial through the game manager.
 */
using System;
using UnityEngine;
using com.sellaria;

public class TutorialScreenHandler : MonoBehaviour
{
    public enum TutorialType
    {
        EvadeRight = 0,
        EvadeLeft = 1,
        Attack1 = 2,
        Block = 3,
        Crouch = 4,
        Attack2 = 5,
        Parry1 = 6,
        Parry2 = 7,
        Parry3 = 8,
        Counter = 9,
        Special = 10,
        Finisher = 11,
    }

    /// <summary>
    /// Selects which analytics event OnDisable sends; None sends nothing.
    /// </summary>
    public enum EventTypes
    {
        None = 0,
        EvadeRight = 1,
        EvadeLeft = 2,
        SwipeAtt1 = 3,
        Block = 4,
        Crouch = 5,
        SwipeAtt2 = 6,
        Parry1 = 7,
        Parry2 = 8,
        Parry3 = 9,
        CounterAtt = 10,
        Special = 11,
        Continue = 12,
        Won = 13,
        Weapon = 14
    }

    public bool m_isSpecial;
    /// <summary>
    /// When set, attacks are blocked on enable and unblocked on disable.
    /// </summary>
    public bool m_blockAttacks = true;
    public TELBELOR_Player.AttackDirection m_swipeDirection;
	
	public GameObject[] m_HudElementAssociated;
	/// <summary>
	/// Buttons are always enabled on enable, but they are disabled again on disable only when this
	/// is set.
	/// </summary>
	public bool m_hideButtonsOnDisable;
    public EventTypes m_eventToCall;

    public GameObject[] m_activeOnTutorial;

    /// <summary>
    /// Update copies the frame count into m_currentFrame, and OnEnable stores its own frame in
    /// m_initialFrame; OnSwipe compares the two.
    /// </summary>
    private int m_currentFrame;
    private int m_initialFrame;

    void Start()
    {
    }

    void Update()
    {
        m_currentFrame = Time.frameCount;
    }

    void OnEnable()
    {
        // Stamps the enable frame so OnSwipe can ignore swipes during the next 20 frames.
        m_initialFrame = Time.frameCount;
        if (m_blockAttacks)
        {
            TELBELOR_LevelManager.Instance.SetBlockAttacks(true);
        }
        SetShowTutorialHUD(true);
        if (m_isSpecial) TELBELOR_LevelManager.Instance.FillSpecial();
        // Exceptions from iTween.Stop are swallowed so the rest of enabling still runs.
        try
        {
            iTween.Stop();
        }catch(System.Exception)
        {
        }

        // Null entries in m_activeOnTutorial are skipped here and in OnDisable.
        foreach(GameObject go in m_activeOnTutorial)
        {
            if (go != null) go.SetActive(true);
        }
    }

    void OnDisable()
    {
        if (m_blockAttacks)
        {
            TELBELOR_LevelManager.Instance.SetBlockAttacks(false);
        }
        if (m_hideButtonsOnDisable)
            SetShowTutorialHUD(false);

        // Events go out only if the analytics manager instance exists; without it, disabling still
        // restores the HUD state and hides the helper objects.
        if (RalletecMobileAnalyticsManager.getInstance() != null)
        {
            switch (m_eventToCall)
            {
                case EventTypes.SwipeAtt2:
                    RalletecMobileAnalyticsManager.getInstance().SendEvent("ftue_2ndattack", "swipeattack", null, null, null);
                    break;
                case EventTypes.Block:
                    RalletecMobileAnalyticsManager.getInstance().SendEvent("ftue_block", "block", null, null, null);
                    break;
                case EventTypes.Continue:
                    RalletecMobileAnalyticsManager.getInstance().SendEvent("ftue_continue", "continue", null, null, null);
                    break;
                case EventTypes.Crouch:
                    RalletecMobileAnalyticsManager.getInstance().SendEvent("ftue_crouch", "crouch", null, null, null);
                    break;
                case EventTypes.CounterAtt:
                    RalletecMobileAnalyticsManager.getInstance().SendEvent("ftue_counterattack", "swipeattack", null, null, null);
                    break;
                case EventTypes.EvadeLeft:
                    RalletecMobileAnalyticsManager.getInstance().SendEvent("Ftue_Evade", "LeftEvade", null, null, null);
                    break;
                case EventTypes.EvadeRight:
                    RalletecMobileAnalyticsManager.getInstance().SendEvent("Ftue_evade", "RightEvade", null, null, null);
                    break;
                case EventTypes.Parry1:
                    RalletecMobileAnalyticsManager.getInstance().SendEvent("ftue_parry1", "parry1", null, null, null);
                    break;
                case EventTypes.Parry2:
                    RalletecMobileAnalyticsManager.getInstance().SendEvent("ftue_parry2", "parry2", null, null, null);
                    break;
                case EventTypes.Parry3:
                    RalletecMobileAnalyticsManager.getInstance().SendEvent("ftue_parry3", "parry3", null, null, null);
                    break;
                case EventTypes.Special:
                    RalletecMobileAnalyticsManager.getInstance().SendEvent("ftue_specialattack", "specialattack", null, null, null);
                    break;
                case EventTypes.SwipeAtt1:
                    RalletecMobileAnalyticsManager.getInstance().SendEvent("ftue_attack", "swipeattack", null, null, null);
                    break;
                case EventTypes.Weapon:
                    RalletecMobileAnalyticsManager.getInstance().SendEvent("ftue_weaponattack", "weaponattack", null, null, null);
                    break;
                case EventTypes.Won:
                    RalletecMobileAnalyticsManager.getInstance().SendEvent("Ftue_win", "ftue_won", null, null, null);
                    break;
            }
        }

        // Helper objects are deactivated after the event is sent, mirroring OnEnable.
        foreach (GameObject go in m_activeOnTutorial)
        {
            if (go != null) go.SetActive(false);
        }
    }

    /// <summary>
    /// Maps each of the eight gesture directions to the matching attack direction, diagonals
    /// included; for example, DownRight becomes AD_RIGHT_DOWN.
    /// </summary>
    TELBELOR_Player.AttackDirection GetDirectionFromSwipe(FingerGestures.SwipeDirection dir)
    {
        // Any direction not listed stays AD_NONE.
        TELBELOR_Player.AttackDirection dirResult = TELBELOR_Player.AttackDirection.AD_NONE;
        switch (dir)
        {
            case FingerGestures.SwipeDirection.Right:
                dirResult = TELBELOR_Player.AttackDirection.AD_RIGHT;
                break;
            case FingerGestures.SwipeDirection.Left:
                dirResult = TELBELOR_Player.AttackDirection.AD_LEFT;
                break;
            case FingerGestures.SwipeDirection.Up:
                dirResult = TELBELOR_Player.AttackDirection.AD_UP;
                break;
            case FingerGestures.SwipeDirection.Down:
                dirResult = TELBELOR_Player.AttackDirection.AD_DOWN;
                break;
            case FingerGestures.SwipeDirection.DownRight:
                dirResult = TELBELOR_Player.AttackDirection.AD_RIGHT_DOWN;
                break;
            case FingerGestures.SwipeDirection.DownLeft:
                dirResult = TELBELOR_Player.AttackDirection.AD_LEFT_DOWN;
                break;
            case FingerGestures.SwipeDirection.UpRight:
                dirResult = TELBELOR_Player.AttackDirection.AD_RIGHT_UP;
                break;
            case FingerGestures.SwipeDirection.UpLeft:
                dirResult = TELBELOR_Player.AttackDirection.AD_LEFT_UP;
                break;
        }
        return dirResult;
    }

    private void OnSwipe(SwipeGesture myGesture)
    {
        // Uses the frame seen by the last Update, so with enable at frame 100, a swipe is
        // forwarded only once Update has run on frame 121 or later.
        if (m_currentFrame - m_initialFrame > 20)
        {
            TELBELOR_LevelManager.Instance.ForceSwipe(GetDirectionFromSwipe(myGesture.Direction));
        }
    }

    private void OnSwipeRestricted(SwipeGesture myGesture)
    {
        // There is no frame delay here; any swipe whose mapped direction differs from
        // m_swipeDirection is dropped.
        TELBELOR_Player.AttackDirection dir = GetDirectionFromSwipe(myGesture.Direction);
        if (m_swipeDirection == dir)
            TELBELOR_LevelManager.Instance.ForceSwipe(dir);
    }

    public void SetShowTutorialHUD(bool show)
    {
		// Each non-null element must carry a UIButton, and its isEnabled follows show.
		foreach(GameObject go in m_HudElementAssociated)
		{
        	if (go != null)
				go.GetComponent<UIButton>().isEnabled = show;
		}
    }

    void OnClick()
    {
        TELBELOR_GameManager.Instance.HideTutorial();
    }

    void OnDestroy()
    {
        // Drops the references to the linked objects; the objects themselves are left as they are.
        m_HudElementAssociated = null;
        m_activeOnTutorial = null;
    }
}
