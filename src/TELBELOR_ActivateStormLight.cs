/*
 * Shows a randomly rotated lightning object after every third character-light pulse, except in
 * finisher sequences. OnLightCharacter hides the lightning, plays a character light animation and
 * counts the pulse; Update shows and rotates the lightning when the count reaches 3.
 */
using UnityEngine;
using System.Collections;

public class TELBELOR_ActivateStormLight : MonoBehaviour {
	
	private GameObject directionalLightBack;
	private GameObject directionalLightFront;
	public GameObject lighting;
	private Animation animation;
	private int count;
	
	private void Start() {
	}

	private void Update() {
		if (count == 3) {
			lighting.SetActive(true);
			// The int overload gives 0 to 289 degrees; Rotate adds to the current roll rather than
			// setting it.
			float z = Random.Range(0, 290);
			lighting.transform.Rotate(0, 0, z);
			count = 0;
		}
	}
	
	private void OnLightCharacter() {
		lighting.SetActive(false);
		
		if (USSequenceConfig.Instance.typeSquencer != "finisher") {
			directionalLightBack = GameObject.Find("Directional light_CHARACTER_back");
			directionalLightFront = GameObject.Find("Directional light_CHARACTER_front");
			// The back light wins if both exist; if neither is found, nothing plays and the count
			// does not advance.
			if(directionalLightBack) {
				animation = directionalLightBack.GetComponent<Animation>();
				animation.Play("character_light_back");
				count ++;
			}
			else if(directionalLightFront) {
				animation = directionalLightFront.GetComponent<Animation>();
				animation.Play("character_light_front");
				count ++;
			}
		}
	}

	private IEnumerator Wait (float time) {
		yield return new WaitForSeconds(time);
	}

	private void OnDestroy() {
		directionalLightBack = null;
		directionalLightFront = null;
		lighting = null;
		animation = null;
	}
}
