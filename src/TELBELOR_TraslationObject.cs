/*
 * Animates its object every frame in one mode, checked in this order: move forward while facing an
 * optional target, spin about Z, or spin about Y.
 */
using UnityEngine;

public class TELBELOR_TraslationObject : MonoBehaviour {

	public bool OnRotateZ;
	public bool OnRotateY;
	public bool OnTranslate;
	public GameObject target;
	public bool range;
	public float drag = 1;
	public float maxAng = 250;
	public float minAng = 120;

	float change = 0.1f;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(OnTranslate){
			// Moves 1/drag units per second along local forward, then LookAt aims the next frame's
			// move at the target.
			transform.Translate(Vector3.forward*Time.deltaTime/drag);
			if(target != null){transform.LookAt(target.transform.position);}
		}else if(OnRotateZ){
			// Turns 0.1/drag degrees per frame, not scaled by time; with range set, it reverses
			// above maxAng and below minAng, reading angles in 0..360.
			transform.Rotate(0,0,change/drag);
			if(range){
				if(transform.eulerAngles.z > maxAng){change = -0.1f;}
				if(transform.eulerAngles.z < minAng){change = 0.1f;}
			}
		}else if(OnRotateY){
			transform.Rotate(0,change/drag,0);
			if(range){
				if(transform.eulerAngles.y > maxAng){change = -0.1f;}
				if(transform.eulerAngles.y < minAng){change = 0.1f;}
			}
		}
	}

	void OnDestroy(){
		target = null;
	}
}
