/*
 * In story mode, fills the label with the localized mission heading, a space and the next mission
 * number, such as a heading followed by " 3"; in any other mode it hides its own object.
 */
using UnityEngine;

public class TELBELOR_MissionLabelCheck : MonoBehaviour {

    public UILabel m_missionText;

    void Start()
    {
		if (TELBELOR_GameManager.Instance.GetGameMode () == TELBELOR_GameManager.GameModeType.StoryMode) {
						int missionNumber = TELBELOR_GameManager.Instance.GetNextMissionNum ();
						m_missionText.text = Localization.Localize ("Shatterdome_MiniMap_Mission") + " " + missionNumber.ToString ();
				} else {
						gameObject.SetActive (false);	
				}
    }

	void OnDestroy()
	{
	    m_missionText = null;
	}
}
