/*
 * Turns an NGUI press into block and release calls on TELBELOR_LevelManager. A press also hides
 * the tutorial, and m_isBlocking records whether a block is being held.
 */
using UnityEngine;

public class TELBELOR_DefenseButton : MonoBehaviour
{
    private bool m_isBlocking = false;

    // Use this for initialization
    void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
	}

    void OnPress(bool isDown)
    {
        if (isDown)
        {
            TELBELOR_GameManager.Instance.HideTutorial();
            TELBELOR_LevelManager.Instance.OnBlockClicked();
            m_isBlocking = true;
        }
        else
        {
            TELBELOR_LevelManager.Instance.OnBlockReleased();
            m_isBlocking = false;
        }
    }

    /// <summary>
    /// If the button is switched off while it is held, this sends the release itself so the block
    /// does not stay on.
    /// </summary>
    void OnDisable()
    {
        if (m_isBlocking)
        {
            TELBELOR_LevelManager.Instance.OnBlockReleased();
            m_isBlocking = false;
        }
    }

    void OnDestroy()
    {
    }
}
