/*
 * Sets up the tally screen for the current game mode in Awake. It enables the matching object
 * group, swaps in side-mission objects, labels the survival or single-level row, and asks the
 * victory or failure ad object for content. Start then has the pop-up manager check for messages.
 */
using UnityEngine;

public class SCR_TallyModeHandler : MonoBehaviour {
	
	public GameObject storyModeObjects;
	public GameObject survivalModeObjects;
	public GameObject singleLevelModeObjects;
	public GameObject[] sideMissionActiveObjects;
	public GameObject[] sideMissionInactiveObjects;

	public GameObject victoryAd;
	public GameObject failedAd;

	public GameObject popUp;

	public UILabel winItSurvival;
	public UILabel winItSingleLevel;

	// Use this for initialization
	void Awake () {
		if ( TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.ScriptedMission ) {
			
			storyModeObjects.SetActive(true);
			// The side-mission swap applies only in scripted missions.
			if ( TELBELOR_GameManager.Instance.IsInSideMission() ) {
				foreach ( GameObject sObj in sideMissionActiveObjects ) {
					sObj.SetActive(true);
				}
				foreach ( GameObject sObj in sideMissionInactiveObjects ) {
					sObj.SetActive(false);
				}
			}
		}

		if ( TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.SurvivalMode ) {
			winItSurvival.text = "VICTORIES";
			survivalModeObjects.SetActive(true);
		}
		if ( TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.SingleLevelMode ) {
			winItSingleLevel.text = "VICTORIES";
			singleLevelModeObjects.SetActive(true);
		}

		if ( TELBELOR_GameManager.Instance.WasVictory() ) {
			// SendMessage calls RequestPlayHavenContent on every component of the object that has
			// it; if none does, Unity logs an error.
			victoryAd.SendMessage("RequestPlayHavenContent");
		} else {
			failedAd.SendMessage("RequestPlayHavenContent");
		}
	}

	void Start() {
		popUp.GetComponent<SCR_PopUpManager>().CheckForMessages();
	}
	
	void OnDestroy() {
		storyModeObjects = null;
		survivalModeObjects = null;
		singleLevelModeObjects = null;
		sideMissionActiveObjects = null;
		sideMissionInactiveObjects = null;
		victoryAd = null;
		failedAd = null;
		popUp = null;
		winItSurvival = null;
		winItSingleLevel = null;
	}
}
