/*
 * Dims a list of objects when this one is clicked, by disabling each collider and setting its
 * TweenAlpha alpha to 0.4; ReverseDim restores a single entry by index. Null entries are skipped,
 * and every other entry needs both a collider and a TweenAlpha.
 */
using UnityEngine;

public class SCR_DimAlphaAndDisable : MonoBehaviour 
{
	public GameObject[] objectList;

	void OnClick()
	{
		DimAllObjects();
	}

	public void DimAllObjects()
	{
		for( int i = 0; i < objectList.Length; ++i)
		{
			DimObject(i);
		}
	}

	public void DimObject(int index)
	{
		if( objectList[index] != null )
		{
			objectList[index].collider.enabled = false;
			objectList[index].GetComponent<TweenAlpha>().alpha = 0.4f;


		}
	}

	public void ReverseDim(int index)
	{
		if( objectList[index] != null )
		{
			objectList[index].collider.enabled = true;
			objectList[index].GetComponent<TweenAlpha>().alpha = 1;
		}
	}

	void OnDestroy()
	{
		objectList = null;
	}
}
