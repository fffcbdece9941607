// Replacement for NGUI (outside UI library): UICheckbox (a checkbox or radio button; keeps its state).
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	// Radio buttons: checking one unchecks the other checkboxes under this transform.
	public Transform radioButtonRoot;

	[SerializeField] bool mChecked;

	public bool isChecked
	{
		get { return mChecked; }
		set
		{
			if (mChecked == value)
				return;
			mChecked = value;
			if (value && radioButtonRoot != null)
			{
				foreach (UICheckbox other in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true))
					if (other != this)
						other.isChecked = false;
			}
		}
	}

	// A touch toggles a checkbox; a radio button only checks.
	void OnClick()
	{
		if (radioButtonRoot == null || !mChecked)
			isChecked = !mChecked;
	}
}
