/*
 * Holds inspector-editable numbers for support items; the component itself has no behaviour.
 */
using UnityEngine;

public class TELBELOR_SupportItemsConfig : MonoBehaviour {

	public float m_nanoBotsPartialDamageRepair = 4f; 

	public float m_attackDronesDamage = 10f; 
	public float m_attackDronesTime = 2f; 

	public float m_intelDroneWeaknessTimeBonus = 2f; 

	public float m_heavySupportDamage = 15f; 
	public float m_heavySupportTime = 5f; 

	void Start () {
	}
	
	void Update () {
	
	}

	void OnDestroy(){
	}
}
