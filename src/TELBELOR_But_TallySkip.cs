/*
 * On click, sets the tally manager's skip flag and hides this button.
 */
using UnityEngine;

public class TELBELOR_But_TallySkip : MonoBehaviour {

	void OnClick(){
		SCR_TallyManager.Instance.m_tallySkip = true;
        gameObject.SetActive(false);
	}
	
	void OnDestroy()
	{

	}
}
