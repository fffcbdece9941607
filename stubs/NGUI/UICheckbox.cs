// Replacement for NGUI (outside UI library): UICheckbox (a checkbox or radio button; keeps its state and sends its changes).
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	// Shown while checked.
	public UIWidget checkSprite;
	// Radio buttons: checking one unchecks the other checkboxes under this transform.
	public Transform radioButtonRoot;
	// Gets functionName(isChecked) when the state changes; this object when not set.
	public GameObject eventReceiver;
	public string functionName = "OnActivate";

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
			if (checkSprite != null)
				checkSprite.alpha = value ? 1f : 0f;
			GameObject receiver = eventReceiver != null ? eventReceiver : gameObject;
			if (!string.IsNullOrEmpty(functionName))
				receiver.SendMessage(functionName, value, SendMessageOptions.DontRequireReceiver);
		}
	}

	// A touch toggles a checkbox; a radio button only checks.
	void OnClick()
	{
		if (radioButtonRoot == null || !mChecked)
			isChecked = !mChecked;
	}
}
