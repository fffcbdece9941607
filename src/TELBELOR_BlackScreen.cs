/*
 * When OnBlackScreen runs, turns on the BlackScreen child of the object named cinematicCamera,
 * which is looked up once in Start.
 */
using UnityEngine;

public class TELBELOR_BlackScreen : MonoBehaviour {
	
	private GameObject cinematicCamera;

	private void Start() {
		cinematicCamera = GameObject.Find("cinematicCamera");
	}

	private void Update() {
	}

	private void OnBlackScreen() {
		cinematicCamera.transform.Find("BlackScreen").gameObject.SetActive(true);
	}

	private void OnDestroy() {
		cinematicCamera = null;
	}
}
