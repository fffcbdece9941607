// Replacement for NGUI (outside UI library): UIFont (a bitmap font; keeps the font it is replaced by).
using UnityEngine;

public class UIFont : MonoBehaviour
{
	[SerializeField] UIFont mReplacement;

	public UIFont replacement
	{
		get { return mReplacement; }
		set { mReplacement = value; }
	}
}
