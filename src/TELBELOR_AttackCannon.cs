/*
 * Fires a random background cannon shot and its splash every attackCannonStep+1 frames, with i
 * counting frames. Example: a step of 3 counts 1, 2, 3 and fires on the fourth frame.
 */
using UnityEngine;

public class TELBELOR_AttackCannon : MonoBehaviour {
	
	public int attackCannonStep;
	private int i;
	public GameObject[] backgroundShootObj;
	private ParticleSystem backgroundShoot;
	public GameObject[] backgroundShootSplashObj;
	private ParticleSystem backgroundShootSplash;
	
	private void Start() {
	}

	private void Update() {

		if (i != attackCannonStep) {
			i ++;
		}
		
		else if (i == attackCannonStep) {
			// One index for both arrays keeps shot and splash paired; each array needs at least
			// five entries.
			int index = Random.Range(0, 5);
			backgroundShoot = backgroundShootObj[index].GetComponent<ParticleSystem>();
			backgroundShootSplash = backgroundShootSplashObj[index].GetComponent<ParticleSystem>();
			backgroundShoot.particleSystem.Play();
			backgroundShootSplash.particleSystem.Play();
			i = 0;
		}
	}

	private void OnDestroy() {
		backgroundShootObj = null;
		backgroundShoot = null;
		backgroundShootSplashObj = null;
		backgroundShootSplash = null;
	}
}
