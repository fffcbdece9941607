/*
 * Quits the application when its button is clicked.
 */
using UnityEngine;

public class TELBELOR_ExitGame : MonoBehaviour 
{
	void OnClick () 
	{
		Application.Quit();
	}//oc

	void OnDestroy () 
	{
	}//ondestroy
}//class
