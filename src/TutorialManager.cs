/*
 * Runs a scripted tutorial fight with a fixed stage, player and enemy, and steps through the
 * tutorial screens. StartNewFight begins an async load that is held back from activating, and
 * LevelEndLoading then starts the level. ShowNextTutorial counts the steps shown and, at the
 * tenth, lifts the tutorial restriction and enables parry.
 */
using UnityEngine;

public class TutorialManager {
	
	int m_tutorialCount = 0;
	
	public int m_totalScore = 0;
	
	bool m_loadingLevel = false;
	
	string m_stageName;
	
	public int m_playerJaegerLevel = 0;
	public int m_enemyCategory = 1; // 0, 1, 2, 3, 4, 5
	public string m_baseEnemyName;
	public string m_basePlayerName;

	int m_attackNumber = 0;
	public bool m_canParry = false;

	public bool m_isTutorialBound = true;
	bool m_lastWasOpenTutorial = false;
	
	public AsyncOperation async;

	bool m_firstTutorialSpecial = true;

	public void OnFightFinished(int score){

		m_totalScore = score;
	}

	public void StartNewTutorial(){
		m_loadingLevel = false;
		m_baseEnemyName = string.Empty;
		
		StartNewFight();		
	}

	public void StartNewFight() {
		if(m_loadingLevel) return;
		
		m_stageName = TELBELOR_GameManager.Instance.GetStageName (5, TELBELOR_GameManager.LocationType.SanFrancisco);
		
		m_basePlayerName = TELBELOR_GameManager.Instance.GetPlayerName (TELBELOR_GameManager.PlayerType.GipsyDanger);
		// Setting the selection first makes GetSelectedPlayer below return this player's index.
		TELBELOR_GameManager.Instance.SetSelectedPlayer(TELBELOR_GameManager.PlayerType.GipsyDanger);
		
		m_playerJaegerLevel = (int)TELBELOR_GameManager.Instance.GetSelectedPlayer() + 1; // +1, pois os index dos players começam na 0.
		
		m_baseEnemyName = TELBELOR_GameManager.Instance.GetEnemyName(1, TELBELOR_GameManager.EnemyType.Leatherback);
		
		TELBELOR_GameManager.Instance.ChangeEnemySkin ();
		async = Application.LoadLevelAsync (m_stageName);
		// The scene does not activate until other code sets async.allowSceneActivation to true.
		async.allowSceneActivation = false;
		m_loadingLevel = true;
	}
	
	
	public void LevelEndLoading(){
		if(!m_loadingLevel) return;
		m_loadingLevel = false;
		
		TELBELOR_LevelManager.Instance.StartLevel();
	}

	public bool ShowNextTutorial(bool isOpenState){
		
		// Two open-state requests in a row show nothing the second time, so only the first counts
		// as an attack.
		if(isOpenState && m_lastWasOpenTutorial){
			return false;
		} 
		
		if(isOpenState){
			m_lastWasOpenTutorial = true;
			m_attackNumber++;
		} else {
			m_lastWasOpenTutorial = false;
		}

		TELBELOR_GameManager.Instance.ShowTutorial(m_tutorialCount);
		m_tutorialCount++;

		// Returns true only on the call that shows the tenth step; later calls return false as the
		// count passes 10.
		if(m_tutorialCount == 10){
			
			m_isTutorialBound = false;
			m_canParry = true;
			
			return true;
		}

		return false;

	}
	
	public int GetAttackNumber(){
		return m_attackNumber;
	}
	
	public bool IsTutorialSpecial(){
		
		// Returns true on the first call only and false after that.
		bool temp = m_firstTutorialSpecial;
		m_firstTutorialSpecial = false;
		
		return temp;
	}
	
	public bool AddExtraDamageTutorial(){
		// True only once exactly ten steps have been shown, until another step is shown.
		return m_tutorialCount == 10;
	}
}
