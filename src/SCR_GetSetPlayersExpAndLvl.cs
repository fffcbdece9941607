/*
 * Holds experience, level and money labels and a level-up object. Start calls GetExpLvlMoney with
 * true, and OnDestroy releases the label and level-up references.
 */
using UnityEngine;

public class SCR_GetSetPlayersExpAndLvl : MonoBehaviour 
{
	private int m_playerExpCurr ;
	private int m_playerLvlCurr ;
     private int m_playerMoneyCurr;
     public UILabel m_playerExpUI;
     public UILabel m_PlayerLvlUI;
     public UILabel m_PlayerMoneyUI;
     public GameObject levelUpAd;
     private int targetExp;
     private int targetMoney;
	
	void Start()
	{
		GetExpLvlMoney(true);
	}
	
	private void GetExpLvlMoney(bool doIt)
	{          
	}
	
	void OnDestroy()
	{
		m_playerExpUI = null;
		m_PlayerLvlUI = null;
		m_PlayerMoneyUI = null;
        levelUpAd = null;
	}
}
