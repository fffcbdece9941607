/*
 * On click, asks the mission history manager to fill the briefing popup, passing ID as the 1-based
 * mission number.
 */
using UnityEngine;

public class SCR_MissionHistoryButtonInfo : MonoBehaviour
{
    public SCR_MissionHistoryManager manager;
    public int ID;

    void OnClick() 
    { 
        manager.GetSetMissionBriefing(ID) ;
    }
    
    void OnDestroy() {
        manager = null;
    }
}
