using UnityEngine;

/// <summary>
/// Checks at start that the assigned skybox material has a main texture, and logs an error if it
/// has none.
/// </summary>
public class TELBELOR_SkyboxController : MonoBehaviour 
{
	public Material skybox_mat;

	// Use this for initialization
	void Start() 
	{
		Texture texMain = skybox_mat.GetTexture("_MainTex");
		if(texMain != null)
		{
		}
		else
			Debug.LogError("I gave not maintex");
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnDestroy()
	{
		
	}
}
