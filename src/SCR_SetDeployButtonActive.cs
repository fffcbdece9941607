using UnityEngine;

/// <summary>
/// Reveals the deploy button on click; nothing here hides it again.
/// </summary>
public class SCR_SetDeployButtonActive : MonoBehaviour {
	
	public GameObject deployButton;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick(){
		deployButton.SetActive(true);
	}
	
	void OnDestroy()
	{
		deployButton = null;
	}
}
