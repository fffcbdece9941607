using UnityEngine;

public class SCR_DontDestroyOnLoad : MonoBehaviour 
{
	
	// Use this for initialization
	void Start ()
	{
		// Keeps this object alive across scene loads, the same as SCR_DontDestroy.
		DontDestroyOnLoad( this.transform.gameObject );
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnDestroy()
	{

	}
}
