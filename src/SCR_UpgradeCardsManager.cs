/*
 * Runs the upgrade card carousel as a singleton card manager. Awake collects the child transforms
 * as cards. OnEnable stops, refreshes and hides every card, then shows only the first. Moving
 * between cards refreshes the preview bars on the shared profile display. Those bars are first set
 * back to the current stat values, then the bar for the selected card's upgrade type gets its next
 * value. Disabling sets them back again.
 */
using UnityEngine;

public class SCR_UpgradeCardsManager: SCR_ItemCardManager{
	
	/// <summary>
	/// Set by the latest Awake and cleared in OnDestroy, so Instance is null before Awake and after
	/// destruction.
	/// </summary>
	private static SCR_UpgradeCardsManager m_instance = null;
	
	public static SCR_UpgradeCardsManager Instance{
		get{
			return m_instance;
		}
	}

	
	void Awake(){
		m_instance = this;
		
		// Children are added in hierarchy order, and that order is the card index order.
		foreach(Transform t in transform){
			m_cardsList.Add(t);
		}
	}
	
	void OnEnable(){
		
	SCR_JBayManager.Instance.SelectFocusedJaeger();
		
		m_canMoveWeaponCards = true;
		foreach(Transform t in m_cardsList){
			// Any running tween is stopped first so it can't overwrite the position and scale set
			// just below.
			iTween.Stop(t.gameObject);
			
			t.localPosition = Vector3.zero;
			t.localScale = TELBELOR_GameManager.s_scaleZero;
			t.gameObject.GetComponent<SCR_UpgradesItemCard>().ForceUpdate();
			if(!t.gameObject.activeSelf)
				t.gameObject.SetActive(true);
		}
		
		// Only the first card is shown at full scale and made current; with no child cards this
		// index throws.
		m_cardsList[0].localScale = Vector3.one;
		m_currentIndex = 0;
		
		ShowUpgradesJaegerBars();
	}
	
	void Start(){
		ResetCardsState();
		
	}
	
	public void ResetCardsState(){
		foreach(Transform t in m_cardsList){
		
			t.gameObject.GetComponent<SCR_UpgradesItemCard>().UpdateCardInfo();
		}
		
		// Starting at 1 keeps the first card's scale while every other card is hidden.
		for(int i=1; i<m_cardsList.Count; ++i){
			m_cardsList[i].localScale = TELBELOR_GameManager.s_scaleZero;
		}
		
	}
	
	public override void MoveItems(int direction){
		base.MoveItems(direction);
		
		ShowUpgradesJaegerBars();
	}
	
	public void ShowUpgradesJaegerBars(){
	
		GameObject selectedCard = cardsList[m_currentIndex].gameObject;
		SCR_UpgradesItemCard card = selectedCard.GetComponent<SCR_UpgradesItemCard>();
		JaegerUpgrades.EType selectedType = (JaegerUpgrades.EType)card.m_storeId;
		SCR_GetSetLoccentPlayerInfo profileImage = SCR_GetSetLoccentPlayerInfo.Instance;
		float[] stats;
		
		// All bars are reset first, so the early returns below leave a preview on the selected
		// type's bar only.
		ResetUpgradesJaegerBars();

		TELBELOR_GameManager.PlayerType selectedJaeger = 
				(TELBELOR_GameManager.PlayerType)TELBELOR_GameManager.Instance.m_playerProfile.jaegerSelected;
		
		if(JaegerUpgrades.IsHullPlate(selectedType))
		{
			profileImage.m_playerUpgradeArmor.sliderValue = profileImage.GetNextHullPlatesValue(selectedJaeger);
			return;
		}
			
		if(JaegerUpgrades.IsEnergyCore(selectedType))
		{
			profileImage.m_playerUpgradePower.sliderValue = profileImage.GetNextEnergyCoreValue(selectedJaeger);
			return;
		}
			
		if(JaegerUpgrades.IsInertialDamper(selectedType))
		{
			profileImage.m_playerUpgradeSpeed.sliderValue = profileImage.GetNextInertialDamperValue(selectedJaeger);
			return;
		}
		
		// A mark upgrade sets all three bars from one array read as speed, power, armor. A type
		// matching none of the four checks, such as a pons system card, leaves the bars at their
		// reset values.
		if(JaegerUpgrades.IsMarkUpgrade(selectedType))
		{
			stats = profileImage.GetNextMarkValues(selectedJaeger);
			profileImage.m_playerUpgradeSpeed.sliderValue = stats[0];
			profileImage.m_playerUpgradePower.sliderValue = stats[1];
			profileImage.m_playerUpgradeArmor.sliderValue = stats[2];
		}
	}
	
	public void ResetUpgradesJaegerBars(){
	
		SCR_GetSetLoccentPlayerInfo profileImage = SCR_GetSetLoccentPlayerInfo.Instance;
	
		profileImage.m_playerUpgradeSpeed.sliderValue = profileImage.m_playerSpeed.sliderValue;
		profileImage.m_playerUpgradePower.sliderValue = profileImage.m_playerPower.sliderValue;
		profileImage.m_playerUpgradeArmor.sliderValue = profileImage.m_playerArmor.sliderValue;
		
	}
	
	/// <summary>
	/// Puts the bars back to current values when the carousel hides, so no preview lingers.
	/// </summary>
	void OnDisable(){
		ResetUpgradesJaegerBars();
		
		
	}


void OnDestroy()
	{
		m_instance = null;
	}

}
