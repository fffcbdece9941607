/*
 * Holds two inspector-set values: an enemy count and a maximum bonus.
 */
using UnityEngine;

public class TELBELOR_EnemyDefeatedBonusConfig : MonoBehaviour {

	public int m_amountEnemiesNeeded = 5;
	public float m_maxBonusToAdd = 20f;

	private void Start() {}
	private void Update() {}
	private void OnDestroy() {}
}
