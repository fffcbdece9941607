/*
 * Turns this object toward an aim object found by one of three names. A later name overrides an
 * earlier one, so CAM_Lookat_joint wins over camera1_aim. FixedUpdate searches again only when the
 * target is gone.
 */
using UnityEngine;

public class TELBELOR_LookAtCamera : MonoBehaviour 
{

	private GameObject target;
	

	void Awake ()
	{
		if(GameObject.Find("camera1_aim")) {
			target = GameObject.Find("camera1_aim");   }
		if(GameObject.Find("CAM_lookat_joint")) {
			target = GameObject.Find("CAM_lookat_joint");   }
		if(GameObject.Find("CAM_Lookat_joint")) {
			target = GameObject.Find("CAM_Lookat_joint");   }
		transform.LookAt(target.transform.position);
	}

	void FixedUpdate () 
	{
		if(!target) {
			if(GameObject.Find("camera1_aim")) {
					target = GameObject.Find("camera1_aim");}
			if(GameObject.Find("CAM_lookat_joint")) {
					target = GameObject.Find("CAM_lookat_joint");}
			if(GameObject.Find("CAM_Lookat_joint")) {
					target = GameObject.Find("CAM_Lookat_joint");}
	}
		if(target)
			transform.LookAt(target.transform.position);
	}
}
