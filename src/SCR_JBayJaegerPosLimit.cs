/*
 * Wraps a jaeger's x position to keep it within a strip, leaving y and z unchanged.
 */
using UnityEngine;

public class SCR_JBayJaegerPosLimit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	public void SetJaegerPositionToLimit()
	{
        // Past either limit, x shifts 6.6 units the other way: 3.979 minus 6.6 gives -2.621, and
        // -3.921 plus 6.6 gives 2.679.
        if (transform.position.x > 3.978998f){
            transform.position = new Vector3(-2.621003f, transform.position.y, transform.position.z);
        }else if (transform.position.x < -3.921004f){ 
            transform.position = new Vector3(2.678997f, transform.position.y, transform.position.z);
        }
	}

    void OnDestroy()
    {

    }

}
