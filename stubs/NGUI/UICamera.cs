// Replacement for NGUI (outside UI library): UICamera (the camera that handles UI touches; the latest one made is the current one).
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static Camera currentCamera;

	void Awake()
	{
		currentCamera = GetComponent<Camera>();
	}
}
