using UnityEngine;

/// <summary>
/// Picks the fighter set in the inspector for this button.
/// </summary>
public class TELBELOR_CustomSelectPlayerButton : MonoBehaviour
{
    public TELBELOR_GameManager.PlayerType player;

    // Use this for initialization
    void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
	}

    void OnClick()
    {
        // Only records the choice; nothing starts here.
        TELBELOR_GameManager.Instance.SetSelectedPlayer(player);
    }

    void OnDestroy()
    {
    }
}
