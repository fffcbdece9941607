/*
 * On click, fades one sprite in and a set of others out, giving a toggle look.
 */
using UnityEngine;

public class SCR_ShatterdomeToggleButtonState : MonoBehaviour {
	
	public GameObject spriteToShow;
	public GameObject[] spritesToHide;
	public float timeToFadeOut = 0.15f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnClick()
	{
		if (spriteToShow != null)
		{
			// The fade-in always takes 0.15 seconds; timeToFadeOut only sets the fade-out time.
			TweenAlpha.Begin(spriteToShow, 0.15f, 1.0f);
		}
		
		foreach (GameObject go in spritesToHide)
		{
			TweenAlpha.Begin(go, timeToFadeOut, 0.0f);
		}
	}

	void OnDestroy()
	{
		spriteToShow = null;
		spritesToHide = null;
	}
}
