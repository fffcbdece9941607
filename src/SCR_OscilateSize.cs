/*
 * Pulses the object's scale with two tweens that chain through their completion callbacks: ScaleUp
 * starts ScaleDown when it ends, and ScaleDown starts ScaleUp. Update also calls ScaleUpdate
 * toward 1.2 on every axis each frame.
 */
using UnityEngine;

public class SCR_OscilateSize : MonoBehaviour {
	public Vector3 growSize;
	public float growTime;

	public Vector3 shrinkSize;
	public float shrinkTime;

	// Use this for initialization
	void Start () {
	
		
		// Both targets are set to one here, which replaces any values given in the inspector.
		growSize = Vector3.one;
		shrinkSize = Vector3.one;
		
		ScaleUp();
	}
	
	// Update is called once per frame
	void Update () {
		iTween.ScaleUpdate(gameObject, iTween.Hash("x", 1.2f, "y", 1.2f, "z", 1.2f, "time", 1.5));
	}
	
	private void ScaleUp()
  	{
		// onCompleteTarget is this object, so the private ScaleDown is reached by name on
		// completion.
		iTween.ScaleTo(gameObject, iTween.Hash("x", growSize.x, "y", growSize.y, "z", growSize.z, "time", growTime, "onComplete", "ScaleDown", "onCompleteTarget",gameObject));
	}
	
	private void ScaleDown()
  	{
		iTween.ScaleTo(gameObject, iTween.Hash("x", shrinkSize.x, "y", shrinkSize.y, "z", shrinkSize.z, "time", shrinkTime, "onComplete", "ScaleUp", "onCompleteTarget",gameObject));
	}

	void OnDestroy () {
	}
}
