/*
 * When this object starts, asks TELBELOR_GameManager to change its skin color.
 */
using UnityEngine;

public class TELBELOR_ChangeSkin : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        TELBELOR_GameManager.Instance.ChangeSkinColor(gameObject);
	}

    void OnDestroy()
    {
    }
}
