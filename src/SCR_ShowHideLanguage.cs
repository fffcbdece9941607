/*
 * Shows exactly one of three labels to match the current localization language: Korean, Japanese,
 * or the third label for every other language.
 */
using UnityEngine;

public class SCR_ShowHideLanguage : MonoBehaviour {
	public GameObject lblKorean, lblJapanese, lblEFIGS;

	// Use this for initialization
	void Start () {
		ChangeLabels ();
	}

	/// <summary>
	/// Public so it can be called again after the language changes; Start calls it once.
	/// </summary>
	public void ChangeLabels()
	{
		if (Localization.instance.currentLanguage == "Korean")
		{
			lblKorean.SetActive(true);
			lblJapanese.SetActive(false);
			lblEFIGS.SetActive(false);
		}
		else if (Localization.instance.currentLanguage == "Japanese")
		{
			lblKorean.SetActive(false);
			lblJapanese.SetActive(true);
			lblEFIGS.SetActive(false);
		}
		else
		{
			lblEFIGS.SetActive(true);
			lblKorean.SetActive(false);
			lblJapanese.SetActive(false);
		}
	}

	void OnDestroy()
	{
		lblKorean = null;
		lblJapanese = null;
		lblEFIGS = null;
	}
}
