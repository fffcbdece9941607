// Stand-in for the FingerGestures input library: the component a recognizer asks whether a gesture may begin (GestureRecognizerDelegate).
using UnityEngine;

public abstract class GestureRecognizerDelegate : MonoBehaviour
{
	public abstract bool CanBegin(Gesture gesture, FingerGestures.IFingerList touches);
}
