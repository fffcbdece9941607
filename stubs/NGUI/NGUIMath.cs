// Replacement for NGUI (outside UI library): NGUIMath (world-space bounds of the widgets under a transform).
using UnityEngine;

public static class NGUIMath
{
	// Each widget is a box centred on its position, as large as its scale down the hierarchy (NGUI sizes widgets by scale).
	public static Bounds CalculateAbsoluteWidgetBounds(Transform trans)
	{
		UIWidget[] widgets = trans.GetComponentsInChildren<UIWidget>();
		if (widgets.Length == 0)
			return new Bounds(trans.position, Vector3.zero);
		Bounds b = new Bounds(widgets[0].transform.position, WorldScale(widgets[0].transform));
		for (int i = 1; i < widgets.Length; i++)
			b.Encapsulate(new Bounds(widgets[i].transform.position, WorldScale(widgets[i].transform)));
		return b;
	}

	static Vector3 WorldScale(Transform t)
	{
		Vector3 s = new Vector3(1f, 1f, 1f);
		for (; t != null; t = t.parent)
			s = new Vector3(s.x * Mathf.Abs(t.localScale.x), s.y * Mathf.Abs(t.localScale.y), s.z * Mathf.Abs(t.localScale.z));
		return s;
	}
}
