// Stand-in for the PlayHaven ads plugin's content requester, the component src sends RequestPlayHavenContent to: it shows nothing.
using UnityEngine;

public class PlayHavenContentRequester : MonoBehaviour
{
	void RequestPlayHavenContent()
	{
		Debug.Log("PlayHaven: no content to show for " + gameObject.name);
	}
}
