using UnityEngine;

public class TELBELOR_EvadeRightButton : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
	}

    /// <summary>
    /// Acts on press-down only; release is ignored.
    /// </summary>
    void OnPress(bool isDown)
    {
        if (isDown)
        {
            TELBELOR_GameManager.Instance.HideTutorial();
            TELBELOR_LevelManager.Instance.OnEvadeRightClicked();
        }
    }

    void OnDestroy()
    {
    }
}
