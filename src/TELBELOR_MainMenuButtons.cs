/*
 * A MonoBehaviour whose only member is an empty OnDestroy, so it adds no behaviour.
 */
using UnityEngine;

public class TELBELOR_MainMenuButtons : MonoBehaviour
{
	void OnDestroy()
	{
	}
}
