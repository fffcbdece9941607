using UnityEngine;

/// <summary>
/// Starts the plasma slide particles on both sides when the right-side effect exists in the scene.
/// </summary>
public class TELBELOR_WeaponAnchorConfig : MonoBehaviour 
{
	public enum AnchorPointType
	{
		L,
		R,
		C
	}
	public AnchorPointType m_weaponAnchorPoint;
	
	// Use this for initialization
	void Start () 
	{
		if(GameObject.Find("PFB_PLasma_Slide_FX_R"))
		{
			// Only the right-side object is looked up first. The left one is assumed to exist
			// alongside it.
			if(GameObject.Find("Jaeger")){ // when its not null particles should only start AFTER the intro scene.
				// Inside the intro sequence the particles stay off here.
				if (USSequenceConfig.Instance.typeSquencer != "intro")
				{
					GameObject.Find("PFB_PLasma_Slide_FX_R").GetComponent<ParticleSystem>().Play();
					GameObject.Find("PFB_PLasma_Slide_FX_L").GetComponent<ParticleSystem>().Play();
				}
			}
			else
			{
				GameObject.Find("PFB_PLasma_Slide_FX_R").GetComponent<ParticleSystem>().Play();
				GameObject.Find("PFB_PLasma_Slide_FX_L").GetComponent<ParticleSystem>().Play();
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnDestroy()
	{
		
	}
}
