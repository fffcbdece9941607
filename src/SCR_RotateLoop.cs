using UnityEngine;

/// <summary>
/// Spins its object about z at a constant rate, using one endless linear iTween rotation started in
/// Start.
/// </summary>
public class SCR_RotateLoop : MonoBehaviour {
	public int speed;
	public int z_angle;

	// Use this for initialization
	void Start () {
		iTween.RotateBy(gameObject, iTween.Hash("z", z_angle, "speed", speed, "easetype", "linear", "looptype", "loop"));
	}
	
	void OnDestroy (){

	}
}
