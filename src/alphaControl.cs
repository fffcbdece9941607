/*
 * Sets this renderer material's alpha, either at once or faded over time, keeping its RGB.
 */
using UnityEngine;
using System.Collections;

public class alphaControl : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	}
	
	public IEnumerator FadeTo(float aValue, float aTime) 
	{
		Color color = this.transform.renderer.material.color;
		float alpha = color.a;
		// Each frame lerps by the elapsed fraction; for example, 0.5 s of a 1 s fade from 1 to 0
		// gives 0.5. The line after the loop then sets aValue exactly.
		for (float t = 0.0f; t <= aTime; t += Time.deltaTime) 
		{
			Color newColor = new Color(color.r, color.g, color.b, Mathf.Lerp(alpha, aValue, t / aTime));
			transform.renderer.material.color = newColor;
			yield return null;
		}
		transform.renderer.material.color = new Color(color.r, color.g, color.b, aValue);
	}


	public void SetAlpha(float value) 
	{
		Color color = this.transform.renderer.material.color;
		Color newColor = new Color(color.r, color.g, color.b, value);
		transform.renderer.material.color = newColor;
	}

}
