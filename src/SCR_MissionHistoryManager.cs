/*
 * Fills the mission history screen and its briefing popup. Start writes status, name and
 * percentage into one tile for each mission up to the next mission, and marks later tiles as not
 * available or blocked. Tile buttons call GetSetMissionBriefing with a 1-based mission number; it
 * rebuilds the popup's objective rows and remembers that mission. StartSelectedLevel later hands
 * that mission to the game manager and starts it. The popup uses one list of rows: primaries
 * first, then a secondary heading, then the secondaries.
 */
using UnityEngine;

public class SCR_MissionHistoryManager : MonoBehaviour
{

    /// <summary>
    /// One row of the history list; Serializable so an array of them can be filled in the
    /// Inspector.
    /// </summary>
    [System.Serializable]
    public class MissionTiles
    {

        public UILabel missionStatus;
        public UILabel missionPercent;
        public UILabel missionName;
        public GameObject buttonInfo;
    }

    public UILabel popUpMissionName;
    public UILabel popUpPercent;
    public UILabel popUpSatus;
    public UILabel popUpDeploy;
    public GameObject loadingLogo;
    public GameObject thisScene;
    public MissionTiles[] missions;
    public UILabel popUpBriefingTitle;
    public UILabel[] popUpObjectives;
    public GameObject[] m_objectivesComplete;
    public GameObject[] m_objectivesIncomplete;


    /// <summary>
    /// Set by GetSetMissionBriefing and read by StartSelectedLevel; it stays 0 until a briefing has
    /// been opened.
    /// </summary>
    int lastSelectedMission;

    void Start()
    {
        // Tile i shows mission i + 1. missions needs PlayerProfile.MaxStoryMissions entries,
        // because later tiles are filled too.
        for (int i = 0; i < TELBELOR_GameManager.Instance.GetNextMissionNum(); i++)
        {
            // Below 100 counts as incomplete and exactly 100 as complete; any other value only
            // logs and leaves the status text as it was.
            if (TELBELOR_GameManager.Instance.GetMissionProgressPercentage(i + 1) < 100.0f)
            {
                missions[i].missionStatus.text = Localization.Localize("Mission_Status_Incomplete");
            }
            else if (TELBELOR_GameManager.Instance.GetMissionProgressPercentage(i + 1) == 100.0f)
            {
                missions[i].missionStatus.text = Localization.Localize("Mission_status_Complete");
            }
            else
            {
                Debug.Log("Not recognized mission progression value");
            }

            string missionNameKey = "Shatterdome_Story_MissionName" + (i + 1);
            missions[i].missionName.text = Localization.Localize(missionNameKey).ToUpper();

            missions[i].missionPercent.text = TELBELOR_GameManager.Instance.GetMissionProgressPercentage(i + 1).ToString() + "%";
            // Only tiles that have been reached get their info button collider turned on; the
            // others keep the state the scene gives them.
            missions[i].buttonInfo.collider.enabled = true;

            // On the last reached tile, all later tiles are overwritten; e.g. next mission 3 with
            // 5 max missions fills tiles 3 and 4 (missions 4 and 5) as not available and blocked.
            if (i + 1 == TELBELOR_GameManager.Instance.GetNextMissionNum())
            {
                //Fill new level with not available data
                for (int a = TELBELOR_GameManager.Instance.GetNextMissionNum(); a < PlayerProfile.MaxStoryMissions; a++)
                {
                    missions[a].missionName.text = Localization.Localize("Mission_Status_NA");
                    missions[a].missionPercent.text = Localization.Localize("Mission_Status_NA");
                    missions[a].missionStatus.text = Localization.Localize("Mission_Status_Blocked");
                }
            }
        }
    }

    public void GetSetMissionBriefing(int missionNum)
    {
        // Read once and used for the primary flags, the status text and the percentage label.
        float missionProgressPercentage = TELBELOR_GameManager.Instance.GetMissionProgressPercentage(missionNum);

        //Clean objectives bulletins
        foreach (UILabel obj in popUpObjectives)
        {
            obj.text = string.Empty;
        }

        //Hide completed and incompleted Jaeger flags
        foreach (GameObject obj in m_objectivesComplete)
        {
            obj.SetActive(false);
        }

        foreach (GameObject obj in m_objectivesIncomplete)
        {
            obj.SetActive(false);
        }


        popUpDeploy.text = Localization.instance.Get("Button_Deploy");
        popUpBriefingTitle.text = Localization.Localize("MiniMap_PrimaryObjectives");

        string[] primaryObjs = TELBELOR_GameManager.Instance.GetMissionPrimaryObjectivesDescriptions(missionNum);
        

        for (int i = 0; i < primaryObjs.Length; i++)
        {
            // Primaries share one threshold: at 50% or more all show as complete, e.g. 40% shows
            // every primary as incomplete.
            if (missionProgressPercentage >= 50.0f)
            { m_objectivesComplete[i].SetActive(true); }
            else
            { m_objectivesIncomplete[i].SetActive(true); }

            popUpObjectives[i].text = primaryObjs[i];
        }

        // The row right after the primaries becomes the secondary heading, so popUpObjectives
        // needs at least one more row than there are primaries.
        popUpObjectives[primaryObjs.Length].text = Localization.Localize("MiniMap_SecondaryObjectives");

        int firstSecondaryIndex = primaryObjs.Length + 1;

        string[] secondaryObjs = TELBELOR_GameManager.Instance.GetMissionSecondaryObjectivesDescriptions(missionNum);

        for (int i = 0; i < secondaryObjs.Length; i++)
        {
            // Example: 2 primaries put secondaries at 3, 4, ...; the index is capped at the last
            // slot.
            int slotIndex = (i + firstSecondaryIndex < m_objectivesComplete.Length) ? i + firstSecondaryIndex : m_objectivesComplete.Length - 1;

            // Secondary completion comes from the profile, which counts missions from 0, hence
            // missionNum - 1.
            if (TELBELOR_GameManager.Instance.m_playerProfile.IsSecondaryMissionsComplete(missionNum - 1, i))
            { m_objectivesComplete[slotIndex].SetActive(true); }
            else
            { m_objectivesIncomplete[slotIndex].SetActive(true); }

            // When the index is capped, several secondaries write the same last row and only the
            // final text remains.
            popUpObjectives[slotIndex].text = secondaryObjs[i];
        }


        // Same thresholds as in Start: exactly 100 is complete, anything below is incomplete.
        if (missionProgressPercentage < 100)
        {
            popUpSatus.text = Localization.Localize("Mission_Status_Incomplete");
        }
        else if (missionProgressPercentage == 100)
        {
            popUpSatus.text = Localization.Localize("Mission_status_Complete");
        }
        else
        {
            Debug.Log("Not recognized mission progression value");
        }

        string missionNameKey = "Shatterdome_Story_MissionName" + missionNum;
        popUpMissionName.text = Localization.Localize(missionNameKey).ToUpper();

        popUpPercent.text = missionProgressPercentage.ToString() + "%";
        // Remembered so the deploy button's StartSelectedLevel launches this mission.
        lastSelectedMission = missionNum;

    }

    public void StartSelectedLevel()
    {
        // Set before StartSelectedGameMode so the game manager starts the chosen mission.
        TELBELOR_GameManager.Instance.SelectedMissionNum = lastSelectedMission;
       

        loadingLogo.SetActive(true);
        thisScene.SetActive(false);
        TELBELOR_GameManager.Instance.StartSelectedGameMode();
    }
    
    void OnDestroy() {
        popUpMissionName = null;
        popUpPercent = null;
        popUpSatus = null;
        popUpDeploy = null;
        loadingLogo = null;
        thisScene = null;
        // Each tile's references are cleared before the array itself is released.
        for(int i = 0; i < missions.Length; i++){
            missions[i].missionStatus = null;
            missions[i].missionPercent = null;
            missions[i].missionName = null;
            missions[i].buttonInfo = null;
        }
        missions = null;

        popUpBriefingTitle = null;
        popUpObjectives = null;
        m_objectivesComplete = null;
        m_objectivesIncomplete = null;
    }
}
