// Replacement for NGUI (outside UI library): UIGrid (lays its children out in rows or columns of fixed cells).
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	// Cells per row (or column); 0 puts all in one line.
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;
	// Set to lay the children out again on the next frame.
	public bool repositionNow = false;

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	// First child at the grid's origin, the next ones to the right (x) and downwards (-y).
	void Reposition()
	{
		int x = 0, y = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (hideInactive && !child.gameObject.activeSelf)
				continue;
			float z = child.localPosition.z;
			if (arrangement == Arrangement.Horizontal)
				child.localPosition = new Vector3(cellWidth * x, -cellHeight * y, z);
			else
				child.localPosition = new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				y++;
			}
		}
	}
}
