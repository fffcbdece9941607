using UnityEngine;

public class SCR_ButtonDisplayWeapons : MonoBehaviour {
	public GameObject _displayWeapons, _rotateArrow;
	
	public bool _hideCollider=false;
	private bool _toggle= false;

	/// <summary>
	/// With _hideCollider set, a click only ever closes the weapon list.
	/// </summary>
	void OnClick(){
		if(_hideCollider){
			TurnOff();
		}
		else{
			RotateArrow();
		}

	}

	public void RotateArrow(){
		// _toggle is true while this arrow has the list open; the hide collider closes the list
		// without it, so a closed list opens on the next tap.
		if(!_toggle || !_displayWeapons.activeSelf){
			_displayWeapons.SetActive(true);
			SCR_CustomMatchManager.Instance.MeleeGunsUpdate();
								
			// The arrow turns to 180 when the list opens and back to 0 in TurnOff.
			iTween.RotateTo(_rotateArrow, iTween.Hash("z", 180, "time", 0.05f, "easetype", "linear"));
			
			_toggle = true;
		}
		else{
			TurnOff();
		}
	}
	
	private void TurnOff(){
		_displayWeapons.SetActive(false);
		iTween.RotateTo(_rotateArrow, iTween.Hash("z", 0, "time", 0.05f, "easetype", "linear"));
		_toggle = false;
	}
	
	void OnDestroy()
	{ 
		_displayWeapons = null; 
		_rotateArrow = null; 
	}
}
