using UnityEngine;

public class SCR_TallyGetScoreNow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick(){
		// Tells every child tally to show its final score at once.
		BroadcastMessage("GetScore", true);
	}

	void OnDestroy()
	{
	}
}
