// Replacement for NGUI (outside UI library): UIButton (a button is enabled while its collider is: touches reach only enabled colliders).
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public bool isEnabled
	{
		get
		{
			Collider col = GetComponent<Collider>();
			return col != null && col.enabled;
		}
		set
		{
			Collider col = GetComponent<Collider>();
			if (col != null)
				col.enabled = value;
		}
	}
}
