// Replacement for NGUI (outside UI library): UIGrid (lays its active children out in a row of fixed cells).
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	const float CellWidth = 200f;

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

	// First child at the grid's origin, the next ones to the right.
	void Reposition()
	{
		int x = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (!child.gameObject.activeSelf)
				continue;
			child.localPosition = new Vector3(CellWidth * x++, 0f, child.localPosition.z);
		}
	}
}
