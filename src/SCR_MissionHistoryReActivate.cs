/*
 * Deploy button; a click asks the history manager to start the mission last opened in the briefing
 * popup.
 */
using UnityEngine;

public class SCR_MissionHistoryReActivate : MonoBehaviour
{
			public SCR_MissionHistoryManager manager;

			void OnClick (){ 
					manager.StartSelectedLevel();
			}
			
			void OnDestroy() {
			manager = null;
			}
}
