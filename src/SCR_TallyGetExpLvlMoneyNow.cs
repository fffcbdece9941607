using UnityEngine;

public class SCR_TallyGetExpLvlMoneyNow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick(){
		// Sends the message to this object and all its children, telling each tally to jump to its
		// final value.
		BroadcastMessage("GetExpLvlMoney", true);
	}

	void OnDestroy()
	{
	}
}
