// Replacement for NGUI (outside UI library): UIPopupList (a drop-down list; keeps its selection and sends each new one).
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
	// Gets functionName(selection) when the selection changes; this object when not set.
	public GameObject eventReceiver;
	public string functionName = "OnSelectionChange";

	[SerializeField] string mSelectedItem;

	public string selection
	{
		get { return mSelectedItem; }
		set
		{
			if (mSelectedItem == value)
				return;
			mSelectedItem = value;
			GameObject receiver = eventReceiver != null ? eventReceiver : gameObject;
			if (!string.IsNullOrEmpty(functionName))
				receiver.SendMessage(functionName, mSelectedItem, SendMessageOptions.DontRequireReceiver);
		}
	}
}
