/*
 * Holds a weapon object reference; clicking does nothing, and destroy clears it.
 */
using UnityEngine;


public class SCR_ButtonShowWeapon : MonoBehaviour {
	public GameObject _showWeapon;

	void OnClick(){
	}
	
	void OnDestroy()
	{ 
		_showWeapon = null; 
	}
}
