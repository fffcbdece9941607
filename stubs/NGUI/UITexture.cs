// Replacement for NGUI (outside UI library): UITexture (a widget showing one texture; keeps it).
using UnityEngine;

public class UITexture : UIWidget
{
	[SerializeField] Texture mTexture;

	public Texture mainTexture
	{
		get { return mTexture; }
		set { mTexture = value; }
	}

	// NGUI sizes the widget to the texture's pixels; the stand-in's placeholder textures have no size, so the widget keeps its scale.
	public void MakePixelPerfect()
	{
	}
}
