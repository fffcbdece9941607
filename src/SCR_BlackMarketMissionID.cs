/*
 * Holds a mission id that other scripts set and read; it starts at 0.
 */
using UnityEngine;

public class SCR_BlackMarketMissionID : MonoBehaviour {
	private int myID;

	public int getMyID(){
		return myID;
	}
	public void setMyID(int id){
		myID = id;
	}
	void OnDestroy()
	{ 
	}
}
