/*
 * Starts survival mode through the game manager when clicked.
 */
using UnityEngine;

public class TELBELOR_LoadSurvivalOnClick : MonoBehaviour
{
	void OnClick()
	{	
		TELBELOR_GameManager.Instance.StartSurvivalMode();
	}
	
	void OnDestroy()
	{
	}
	
}
