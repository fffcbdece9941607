using UnityEngine;

/// <summary>
/// Picks the enemy tier (1 to 5) set in the inspector for this radio button of the custom match.
/// </summary>
public class TELBELOR_CustomSelectEnemyCategoryButton : MonoBehaviour
{
    public int category = 1;

    void OnClick()
    {
        // Only records the choice; a dimmed tier has its collider off and gets no click.
        TELBELOR_GameManager.Instance.SetSelectedEnemyCategory(category);
    }
}
