// Replacement for NGUI (outside UI library): UIPopupList (a drop-down list; keeps its selection and sends each new one).
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
	[SerializeField] string mSelectedItem;

	public string selection
	{
		get { return mSelectedItem; }
		set
		{
			if (mSelectedItem == value)
				return;
			mSelectedItem = value;
			// Its object gets OnSelectionChange(selection).
			gameObject.SendMessage("OnSelectionChange", mSelectedItem, SendMessageOptions.DontRequireReceiver);
		}
	}
}
