/*
 * On click, opens the rate-us prompt through its singleton.
 */
using UnityEngine;

public class SCR_RateUsButton : MonoBehaviour {

	private void OnClick()
	{
		RateUs.Instance.Open ();
	}

	void OnDestroy () {
	}
}
