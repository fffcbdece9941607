using UnityEngine;

public class SCR_LoadingClick : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    
    void OnDestroy() {
        
    }
}
