/*
 * Sets its TweenAlpha to fully opaque when ShowButtons is invoked.
 */
using UnityEngine;

public class SCR_ShowButtons : MonoBehaviour {

    void ShowButtons()
    {
        GetComponent<TweenAlpha>().alpha = 1.0f;
    }

	void OnDestroy()
	{
	}
}
