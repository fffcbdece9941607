/*
 * Holds references to FPS and version info objects and drops both on destroy.
 */
using UnityEngine;

public class TELBELOR_InfoHandler : MonoBehaviour {

    public GameObject InfoFPSObject;
    public GameObject InfoVersionObject;

	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnDestroy()
    {
        InfoFPSObject = null;
        InfoVersionObject = null;
    }
}
