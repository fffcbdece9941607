/*
 * Slides a target object left when clicked and blocks game input for as long as the slide lasts,
 * then unblocks it with a delayed Invoke of CallUnblockInput. In story mode it also sends a "Next"
 * analytics event. When a dialogue instance exists, it marks the story dialog as closed and hides
 * the consumables glow. After the slide ends, a coroutine either shows the next tutorial dialog,
 * granting repair nano bots once at a set tutorial step, or hides the dark background and disables
 * buttons for the tutorial.
 */
using UnityEngine;
using System.Collections;

public class SCR_MoveElementOutofScreen : MonoBehaviour {

public GameObject ObjectToMoveOut;
public float AmountToMove;
public float MoveTime;	

	private void OnClick()
	{
    // A click while input is blocked, including during this object's own slide, is ignored.
    if(TELBELOR_GameManager.Instance.IsInputBlocked()) return ;
		TELBELOR_GameManager.Instance.BlockInput();
		iTween.MoveBy(ObjectToMoveOut, iTween.Hash("x", -AmountToMove, "time", MoveTime, "easetype", iTween.EaseType.easeInOutExpo));
    // The delay equals the tween time, so input comes back when the slide finishes.
    Invoke("CallUnblockInput", MoveTime);
    //zapak
    if (ZapakMobileAnalyticsManager.getInstance () != null && TELBELOR_GameManager.Instance.GetGameMode () == TELBELOR_GameManager.GameModeType.StoryMode) {
			ZapakMobileAnalyticsManager.getInstance ().SendEvent ("StoryMode", "Next", null, null, null);
		}

    if (SCR_LoccentGetDialogue.Instance != null)
    {
      SCR_LoccentGetDialogue.Instance.m_storyDialogUp = false;
      // The tutorial branch is taken only if the game manager wants a tutorial from this dialog
      // and no dialogs of the current mission have been shown yet.
      if (TELBELOR_GameManager.Instance.MustShowTutorialFromDialog() && TELBELOR_GameManager.Instance.m_playerProfile.currentMissionDialogsShown == 0)
      {
        StartCoroutine(WaitAndShowDialog(true));
      }
      else
      {
        StartCoroutine(WaitAndShowDialog(false));
      }
      
      if(SCR_LoccentGetDialogue.Instance.m_consumablesGlow.activeSelf)
        SCR_LoccentGetDialogue.Instance.m_consumablesGlow.SetActive(false);
    }
	}


  void CallUnblockInput ()
  {
    TELBELOR_GameManager.Instance.UnblockInput();
  }


  private IEnumerator WaitAndShowDialog(bool show)
  {
    // Waits 0.1 s past the slide, so with MoveTime 0.5 the dialog step runs at about 0.6 s, after
    // the tween has ended.
    yield return new WaitForSeconds(MoveTime + 0.1f);
    if (show)
    {

      TELBELOR_GameManager.Instance.ShowNextTutorialDialog();
      // tutorialNanoBotsGiven makes this a one-time grant: the first pass adds 0.3, sets the flag
      // to 1 and saves, so later passes skip it.
      if (TELBELOR_GameManager.Instance.GetKeyForNextTutorial().Equals("Shatterdome_Dialog_Mission2_Tutorial3") && TELBELOR_GameManager.Instance.m_playerProfile.tutorialNanoBotsGiven == 0)
      {
        TELBELOR_GameManager.Instance.m_playerProfile.NanoBotsAmount += 0.3f;
            TELBELOR_GameManager.Instance.m_playerProfile.tutorialNanoBotsGiven = 1;
        TELBELOR_GameManager.Instance.SaveProfile(false);
        // Equips the nano bots and plays the icon button's sound only when they are not already
        // equipped.
        if (TELBELOR_GameManager.Instance.m_playerProfile.NanoBotsEquipped != 1)
        {
          TELBELOR_GameManager.Instance.EquipSupportItem(TELBELOR_GameManager.SupportItemType.RepairNanoBots, true);
          SCR_GetSetLoccentPlayerInfo.Instance.m_nanoIcon.transform.parent.GetComponent<UIButtonSound>().PlaySoundByScript();
        }

        SCR_GetSetLoccentPlayerInfo.Instance.UpdateProfileLabels();
      }
    }
    else
    {
      // Runs only for a click that found a dialogue instance, because the coroutine is started
      // only inside that check.
      SCR_LoccentGetDialogue.Instance.m_darkBackground.SetActive(false);
      TELBELOR_GameManager.Instance.DisableButtonsForTutorial();
    }
  }

	void OnDestroy () {
		ObjectToMoveOut = null;
	}
}
