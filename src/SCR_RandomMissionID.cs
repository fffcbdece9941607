/*
 * Stores an integer id that other code sets and reads through the getter and setter.
 */
using UnityEngine;

public class SCR_RandomMissionID : MonoBehaviour {

	int myID;

	public int getMyID(){
		return myID;
	}

	public void setMyID(int id){
		myID = id;
	}

	void OnDestroy () {
	}
}
