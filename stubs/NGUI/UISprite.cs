// Replacement for NGUI (outside UI library): UISprite (an atlas sprite widget; keeps its sprite name).
using UnityEngine;

public class UISprite : UIWidget
{
	[SerializeField] string mSpriteName = "";

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}
}
