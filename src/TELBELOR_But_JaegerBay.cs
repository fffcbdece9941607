using UnityEngine;

/// <summary>
/// Panel switch button for the jaeger bay. Unlike the similar buttons, it hides only panels 1–7 and
/// the first two selection markers.
/// </summary>
public class TELBELOR_But_JaegerBay : MonoBehaviour {

	public GameObject	ShowPanel;		// Reference to the panel to display when this button is clicked
	public GameObject	ShowSelect;		// Reference to the selection sprite that will track this button and scale to match
	
	public GameObject	RemovePanel1;	// We will need to remove any new or shown panels first!
	public GameObject	RemovePanel2;
	public GameObject	RemovePanel3;
	public GameObject	RemovePanel4;
	public GameObject	RemovePanel5;
	public GameObject	RemovePanel6;
	public GameObject	RemovePanel7;
	public GameObject	RemovePanel8;
	//Remove these selection elements
	public GameObject	RemoveSelect;
	public GameObject	RemoveSelect2;
	public GameObject	RemoveSelect3;
	// We don't actually need an update because we just want our OnClick to work properly
	void OnClick() {
		// Remove the panels from the old and other views
		NGUITools.SetActive(ShowPanel,true);// Show our new one
		NGUITools.SetActive(RemovePanel1,false);//Hide All the other Views (screens)
		NGUITools.SetActive(RemovePanel2,false);
		NGUITools.SetActive(RemovePanel3,false);
		NGUITools.SetActive(RemovePanel4,false);
		NGUITools.SetActive(RemovePanel5,false);
		NGUITools.SetActive(RemovePanel6,false);
		NGUITools.SetActive(RemovePanel7,false);
		
		// Now our new panel is the only one displayed
		
		NGUITools.SetActive(ShowSelect,true);//Just to make sure that the arrow above is on
		NGUITools.SetActive(RemoveSelect,false);//Turn the others off
		NGUITools.SetActive (RemoveSelect2,false);
		
		
	}	
	void OnDestroy()
	{
		ShowPanel = null;
		ShowSelect = null;
		RemovePanel1 = null;
		RemovePanel2 = null;
		RemovePanel3 = null;
		RemovePanel4 = null;
		RemovePanel5 = null;
		RemovePanel6 = null;
		RemovePanel7 = null;
		RemovePanel8 = null;
		RemoveSelect = null;
		RemoveSelect2 = null;
		RemoveSelect3 = null;
	}
}
