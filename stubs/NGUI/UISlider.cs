// Replacement for NGUI (outside UI library): UISlider (a 0..1 value shown by its foreground and thumb; sends its changes).
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public Transform foreground;
	public Transform thumb;
	// The foreground's size at 1 (taken from the foreground's scale when left at zero).
	public Vector2 fullSize;

	[SerializeField] float rawValue = 1f;

	public float sliderValue
	{
		get { return rawValue; }
		set { Set(value, false); }
	}

	// The start shows the value and sends it once, so receivers begin with it.
	void Start()
	{
		Set(rawValue, true);
	}

	void Set(float value, bool force)
	{
		value = Mathf.Clamp01(value);
		if (!force && value == rawValue)
			return;
		rawValue = value;
		UpdateVisuals();
		// Its object gets OnSliderChange(value).
		gameObject.SendMessage("OnSliderChange", rawValue, SendMessageOptions.DontRequireReceiver);
	}

	// Horizontal bar: the foreground is scaled (or filled) to the value; the thumb sits at the value's length from the bar's start.
	void UpdateVisuals()
	{
		if (foreground != null && fullSize.x == 0f && fullSize.y == 0f)
			fullSize = new Vector2(foreground.localScale.x, foreground.localScale.y);
		if (foreground != null)
		{
			UIFilledSprite filled = foreground.GetComponent<UIFilledSprite>();
			if (filled != null)
				filled.fillAmount = rawValue;
			else
				foreground.localScale = new Vector3(fullSize.x * rawValue, fullSize.y, foreground.localScale.z);
		}
		if (thumb != null)
		{
			Vector3 pos = thumb.localPosition;
			pos.x = fullSize.x * rawValue;
			thumb.localPosition = pos;
		}
	}
}
