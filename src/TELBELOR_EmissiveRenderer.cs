/*
 * Drives the "_Multiplier" float on a renderer's shared material. While allTime is true the value
 * ramps up to 0.3, and otherwise the current multiplier is held; OnEmissive and OffEmissive switch
 * between the two modes.
 */
using UnityEngine;

public class TELBELOR_EmissiveRenderer : MonoBehaviour
{
	public bool allTime = true;
	
    [HideInInspector]
	public Renderer m_emissiveRenderer;
    public GameObject emissiveContent;

    public float multiplier = 0.1f;


    // Use this for initialization
    void Start ()
    {
        if (emissiveContent.name == "raiju_rig:FK:MSH_raiju_body")
            m_emissiveRenderer = emissiveContent.GetComponent<Renderer>();
        else
            m_emissiveRenderer = emissiveContent.GetComponentInChildren<Renderer>();
            
			
        // Changing sharedMaterial affects every renderer that uses this material. Start always
        // sets 0.1, whatever value multiplier holds.
        m_emissiveRenderer.sharedMaterial.SetFloat( "_Multiplier", 0.1f );

	}
	
	// Update is called once per frame
	void Update ()
    {
        if(!allTime)
        {
            m_emissiveRenderer.sharedMaterial.SetFloat( "_Multiplier", multiplier );
        }
        
        if (allTime)
        {
            // The value rises by 0.001 each frame, so going from 0.1 takes about 200 frames to
            // reach 0.3, where it is clamped.
            if (multiplier < 0.3f)
                multiplier += 0.001f;
            else
                multiplier = 0.3f;
            
            m_emissiveRenderer.sharedMaterial.SetFloat( "_Multiplier", multiplier );
        }
    }
	
	void OnEmissive()
	{
		allTime = true;
	}
	
	void OffEmissive()
	{
		allTime = false;
	}
    
    void OnDestroy()
    {
        m_emissiveRenderer = null;
        emissiveContent = null;
    }
}
