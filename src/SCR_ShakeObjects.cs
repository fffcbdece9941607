/*
 * Plays a fixed shake clip forward on the assigned Animation when ShakeObject is called.
 */
using UnityEngine;

public class SCR_ShakeObjects : MonoBehaviour {

	public Animation goShake;
	
	public void ShakeObject(){
		ActiveAnimation.Play(goShake, "Tally_Shake_StoryMode", AnimationOrTween.Direction.Forward);
	}

	void OnDestroy()
	{
		goShake = null;
	}
}
