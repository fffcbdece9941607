// Replacement for NGUI (outside UI library): UILabel (a text widget; keeps its text and line limits, draws nothing).
using UnityEngine;

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";
	[SerializeField] int mLineWidth = 0;
	[SerializeField] int mMaxLineCount = 0;

	public string text
	{
		get { return mText; }
		set { mText = value; }
	}

	public int lineWidth
	{
		get { return mLineWidth; }
		set { mLineWidth = value; }
	}

	public int maxLineCount
	{
		get { return mMaxLineCount; }
		set { mMaxLineCount = value; }
	}
}
