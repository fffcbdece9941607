using UnityEngine;

/// <summary>
/// Turns this object to face "camera1_aim" every frame.
/// </summary>
public class TELBELOR_CameraFollow : MonoBehaviour
{
    private Transform m_cameraTransform;

    // Use this for initialization
    void Start()
    {
        GameObject cameraObj = GameObject.Find("camera1_aim");
        m_cameraTransform = cameraObj.transform;
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(m_cameraTransform.position);
    }

    void OnDestroy()
    {
        m_cameraTransform = null;
    }
}
