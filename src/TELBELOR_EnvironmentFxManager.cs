/*
 * At start, on the quality level named Fastest, disables the listed effect objects plus the
 * lightning effect's animation and storm-light component.
 */
using UnityEngine;

public class TELBELOR_EnvironmentFxManager : MonoBehaviour {
	
	public GameObject[] fxToDisable;
	public GameObject lightningFx;

	private void Start() {
		string[] gameQualityNames = QualitySettings.names;
		int numberGameQuality = gameQualityNames.Length;
		int fastestLevel = 0;
		for (int i = 0; i < numberGameQuality; i++) {
			// If no level has that name, level 0 is treated as the fastest.
			if (QualitySettings.names[i] == "Fastest") {
				fastestLevel = i;
				break;
			}
		}
		
		if (QualitySettings.GetQualityLevel() == fastestLevel) {
			// Every entry must be set, and lightningFx must carry both components.
			foreach(GameObject currentFx in fxToDisable) {
				currentFx.SetActive(false);
			}

			if (lightningFx != null)
			{
				lightningFx.GetComponent<Animation>().enabled = false;
				// Stops both the animation and the storm flashes driven by TELBELOR_ActivateStormLight.
				lightningFx.GetComponent<TELBELOR_ActivateStormLight>().enabled = false;
			}
		}
	}

	private void Update() {}
	
	private void OnDestroy() {
		for (int i = 0; i < fxToDisable.Length; i++)
		{
			fxToDisable[i] = null;
		}
		
		fxToDisable = null;
		lightningFx = null;
	}
}
