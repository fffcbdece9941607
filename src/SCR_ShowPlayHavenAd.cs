/*
 * On click, sends the assigned object a message to request ad content, or does nothing if none is
 * set.
 */
using UnityEngine;

public class SCR_ShowPlayHavenAd : MonoBehaviour {
	
	public GameObject playHavenAd;

	void OnClick(){
		if(playHavenAd){
			playHavenAd.SendMessage("RequestPlayHavenContent");
		}
	}

	void OnDestroy()
	{
		playHavenAd = null;
	}
}
