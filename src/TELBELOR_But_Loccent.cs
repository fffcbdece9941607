using UnityEngine;

/// <summary>
/// Shows up to six panels together with this button's marker, and hides three other panels and
/// their markers.
/// </summary>
public class TELBELOR_But_Loccent : MonoBehaviour {

	public GameObject	ShowPanel1;		// Reference to the panel to display when this button is clicked
	public GameObject	ShowPanel2;	// Reference to the panel to display when this button is clicked
	public GameObject	ShowPanel3;	// Reference to the panel to display when this button is clicked
	public GameObject	ShowPanel4;	// Reference to the panel to display when this button is clicked
	public GameObject	ShowPanel5;	// Reference to the panel to display when this button is clicked
	public GameObject	ShowPanel6;	// Reference to the panel to display when this button is clicked
	public GameObject	ShowSelect;		// Reference to the selection sprite that will track this button and scale to match
	
	public GameObject	RemovePanel1;	// We will need to remove any new or shown panels first!
	public GameObject	RemoveSelect;
	
	public GameObject	RemovePanel2;	// We will need to remove any new or shown panels first!
	public GameObject	RemoveSelect2;
	
	public GameObject	RemovePanel3;	// We will need to remove any new or shown panels first!
	public GameObject	RemoveSelect3;

	void OnClick() {
	
		// All show calls run before the hide calls. A panel listed in both groups ends up hidden.
		NGUITools.SetActive(ShowPanel1,true);
		NGUITools.SetActive(ShowPanel2,true);
		NGUITools.SetActive(ShowPanel3,true);
		NGUITools.SetActive(ShowPanel4,true);
		NGUITools.SetActive(ShowPanel5,true);
		NGUITools.SetActive(ShowPanel6,true);
	
		NGUITools.SetActive(RemovePanel1,false);
		NGUITools.SetActive(RemovePanel2,false);
		NGUITools.SetActive(RemovePanel3,false);
		
		NGUITools.SetActive(ShowSelect,true);
		NGUITools.SetActive(RemoveSelect,false);
		NGUITools.SetActive(RemoveSelect2,false);
		NGUITools.SetActive(RemoveSelect3,false);
		
	}	
	
	
	void OnDestroy()
	{
		ShowPanel1 = null;
		ShowPanel2 = null;
		ShowPanel3 = null;
		ShowPanel4 = null;
		ShowPanel5 = null;
		ShowPanel6 = null;
		ShowSelect = null;
		RemovePanel1 = null;
		RemoveSelect = null;
		RemovePanel2 = null;
		RemoveSelect2 = null;
		RemovePanel3 = null;
		RemoveSelect3 = null;
	}

}
