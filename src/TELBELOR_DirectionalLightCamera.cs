/*
 * On enable, chooses which directional light the level manager turns on from the sequence type and
 * from whether this object faces along world forward.
 */
using UnityEngine;

public class TELBELOR_DirectionalLightCamera : MonoBehaviour {

	public string typeSequence = string.Empty;

	private void OnEnable()
	{
		if (TELBELOR_LevelManager.Instance == null)
			return;
		
		if (typeSequence == "finisher" || typeSequence == "death") {
			TELBELOR_LevelManager.Instance.ActiveBothLight(false);
		}
		else if (Vector3.Dot(transform.forward, Vector3.forward) <= 0) {
			if (typeSequence == "Gameplay")
				TELBELOR_LevelManager.Instance.ActiveBackLight();
			else
				TELBELOR_LevelManager.Instance.ActiveFrontLight();
		}
		else if (typeSequence == "Gameplay")
			TELBELOR_LevelManager.Instance.ActiveFrontLight();
		else
			TELBELOR_LevelManager.Instance.ActiveBackLight();
	}

	private void Update() {}
	private void OnDestroy() {}
}
