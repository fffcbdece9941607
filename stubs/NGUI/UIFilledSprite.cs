// Replacement for NGUI (outside UI library): UIFilledSprite (a sprite shown in part; keeps its fill amount).
using UnityEngine;

public class UIFilledSprite : UISprite
{
	[SerializeField] float mFillAmount = 1f;

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}
