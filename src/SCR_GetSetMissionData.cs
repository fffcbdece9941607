/*
 * Fills a mission briefing panel for the game manager's next story mission when the attached
 * object is clicked. OnClick writes the mission label and localized name, shows the category and
 * icon of the mission's first enemy, and lists primary and secondary objectives one per line. It
 * then records that mission as selected in the manager and resets the random, beta and
 * black-market selections to -1.
 */
using UnityEngine;

public class SCR_GetSetMissionData : MonoBehaviour
{
	public GameObject[] kaijuCats;
	public GameObject[] kaijuIcons;
	public UILabel kaijuName;
	public UILabel m_missionLbl;
	public UILabel m_missionName;
	public UILabel m_missionDescription;
	public UILabel m_missionDescriptionSecondary;
	
	void Start ()
	{
	}

	void Update ()
	{
	}

	void OnClick ()
	{	
		// Only the mission's first enemy, at index 0, is shown.
		int enemyIndex = 0;
		int selectedMission = TELBELOR_GameManager.Instance.GetNextMissionNum();
		StoryManager.MissionInfo missionInfo = TELBELOR_GameManager.Instance.GetMissionInfo(selectedMission);

		m_missionLbl.text = Localization.Localize("Shatterdome_MiniMap_Mission") + " " + selectedMission + ": ";
		m_missionDescription.transform.parent.Find("Label").gameObject.SetActive(true);

		string missionNameKey = "Shatterdome_Story_MissionName" + selectedMission;
		m_missionName.text = Localization.Localize(missionNameKey).ToUpper();
		// enemyCategory is 1-based: category c activates kaijuCats[c - 1], and every other
		// category object is hidden. A category of 0 or above the array length leaves all of them
		// hidden.
		for (int i = 1; i < kaijuCats.Length + 1; i++) {
			if (i == missionInfo.enemyCategory[enemyIndex]) {
				kaijuCats[missionInfo.enemyCategory[enemyIndex] - 1].SetActive(true);
			}
			else
			{
				kaijuCats[i - 1].SetActive(false);
			}
		}

		// The icon is chosen by the enemy type's name; a name missing from the list leaves the
		// icons as they were.
		kaijuName.text = missionInfo.enemyType[enemyIndex].ToString();
		// select kaiju type
		switch (kaijuName.text) {
			case "Axehead":
				kaijuIcons[0].SetActive(true);
				for (int i = 0; i < kaijuIcons.Length; i++) {
					if (i == 0) {
						continue;
					}
					kaijuIcons[i].SetActive(false);
				}
				break;
			case "Mutavore":
				kaijuIcons[1].SetActive(true);
				for (int i = 0; i < kaijuIcons.Length; i++) {
					if (i == 1) {
						continue;
					}
					kaijuIcons[i].SetActive(false);
				}
				break;
			case "Onibaba":
				kaijuIcons[2].SetActive(true);
				for (int i = 0; i < kaijuIcons.Length; i++) {
					if (i == 2) {
						continue;
					}
					kaijuIcons[i].SetActive(false);
				}
				break;
			case "Leatherback":
				kaijuIcons[3].SetActive(true);
				for (int i = 0; i < kaijuIcons.Length; i++) {
					if (i == 3) {
						continue;
					}
					kaijuIcons[i].SetActive(false);
				}
				break;
			case "Knifehead":
				kaijuIcons[4].SetActive(true);
				for (int i = 0; i < kaijuIcons.Length; i++) {
					if (i == 4) {
						continue;
					}
					kaijuIcons[i].SetActive(false);
				}
				break;
			case "Otachi":
				kaijuIcons[5].SetActive(true);
				for (int i = 0; i < kaijuIcons.Length; i++) {
					if (i == 5) {
						continue;
					}
					kaijuIcons[i].SetActive(false);
				}
				break;
			case "Raiju":
				kaijuIcons[6].SetActive(true);
				for (int i = 0; i < kaijuIcons.Length; i++) {
					if (i == 6) {
						continue;
					}
					kaijuIcons[i].SetActive(false);
				}
				break;
			case "Scunner":
				kaijuIcons[7].SetActive(true);
				for (int i = 0; i < kaijuIcons.Length; i++) {
					if (i == 7) {
						continue;
					}
					kaijuIcons[i].SetActive(false);
				}
				break;
			case "Slattern":
				kaijuIcons[8].SetActive(true);
				for (int i = 0; i < kaijuIcons.Length; i++) {
					if (i == 8) {
						continue;
					}
					kaijuIcons[i].SetActive(false);
				}
				break;
		}
		// Both labels are cleared first because objectives are appended to them. Entries are
		// joined by a newline with none at the end, so two objectives A and B give A, a newline,
		// then B.
		m_missionDescription.text = string.Empty;
		m_missionDescriptionSecondary.text = string.Empty;
		string[] primaryObjectivesDescriptions = TELBELOR_GameManager.Instance.GetMissionPrimaryObjectivesDescriptions(selectedMission);
		for (int i = 0; i < primaryObjectivesDescriptions.Length; i++)
		{
			m_missionDescription.text += primaryObjectivesDescriptions[i];
			if (i < primaryObjectivesDescriptions.Length-1)
			{
				m_missionDescription.text += "\n";
			}
		}
		string[] secondaryObjectivesDescriptions = TELBELOR_GameManager.Instance.GetMissionSecondaryObjectivesDescriptions(selectedMission);
		for (int i = 0; i < secondaryObjectivesDescriptions.Length; i++)
		{
			m_missionDescriptionSecondary.text += secondaryObjectivesDescriptions[i];
			if (i < secondaryObjectivesDescriptions.Length - 1)
			{
				m_missionDescriptionSecondary.text += "\n";		
			}
		}

		// Selecting a story mission clears the other mission kinds by setting each of them to -1.
		TELBELOR_GameManager.Instance.SelectedMissionNum = selectedMission;
		TELBELOR_GameManager.Instance.SelectedRandomMissionIdx = -1;
		TELBELOR_GameManager.Instance.SelectedBetaMission = -1;
		TELBELOR_GameManager.Instance.SelectedBlackMarketMissionIdx = -1;
	}

	
	void OnDestroy()
	{
		kaijuCats = null;
		kaijuIcons = null;
		kaijuName = null;
		m_missionLbl = null;
		m_missionName = null;
		m_missionDescription = null;
		m_missionDescriptionSecondary = null;
	}
}
