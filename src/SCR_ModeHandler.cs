/*
 * In Awake, activates mini map city targets by game mode. Single-level mode shows target 1 only.
 * Survival shows targets 0 to 3 but turns off the colliders of 0 to 2, so those three cannot be
 * clicked. m_cityTargets needs at least four entries.
 */
using UnityEngine;

public class SCR_ModeHandler : MonoBehaviour
{
    public GameObject[] m_cityTargets;
    
    void Awake()
    {
        // Other modes leave every target as the scene set it.
        if(TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.SingleLevelMode)
        { m_cityTargets[1].SetActive(true); }


        if(TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.SurvivalMode)
        { 
            m_cityTargets[0].SetActive(true); 
            m_cityTargets[1].SetActive(true); 
            m_cityTargets[2].SetActive(true); 
            m_cityTargets[3].SetActive(true);
            m_cityTargets[0].collider.enabled = false;
            m_cityTargets[1].collider.enabled = false;
            m_cityTargets[2].collider.enabled = false;
        }

    }

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
    
    void OnDestroy() {
        m_cityTargets = null;
    }
}
