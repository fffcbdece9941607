using UnityEngine;

/// <summary>
/// Has empty lifecycle methods and does nothing when attached.
/// </summary>
public class SCR_TestScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDestroy() {
	}
}
