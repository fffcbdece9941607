// Replacement for NGUI (outside UI library): UIButtonSound (a button's sound; no clip here, so playing it does nothing).
using UnityEngine;

public class UIButtonSound : MonoBehaviour
{
	public void PlaySoundByScript() { }
}
