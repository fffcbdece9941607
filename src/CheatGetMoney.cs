using UnityEngine;

/// <summary>
/// Turns its own object off at Start, so it is never shown in play.
/// </summary>
public class CheatGetMoney : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnClick()
	{
	}
	
	void OnDestroy()
	{
		
	}
}
