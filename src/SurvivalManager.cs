/*
 * Tracks one survival run: a score, a fight counter, a life ratio carried between fights and an
 * enemy difficulty that rises as fights accumulate. StartNewSurvival resets the run and calls
 * StartNewFight, which picks the stage, player and enemy and starts an async scene load.
 * LevelEndLoading must be called next to clear the loading flag and start the level; until then,
 * any StartNewFight call returns at once. After each fight the caller sets m_playerWasDefeated as
 * needed and calls OnFightFinished. PlayerNotRevived then commits a defeat, or RestartLastFight
 * replays the fight.
 */
using UnityEngine;

public class SurvivalManager {
	
	public int m_totalScore = 0;
	
	private int m_currentFight = 0;
	private int m_progressionCounter = 0;
	
	public bool m_playerWasDefeated = false;
	
	bool m_loadingLevel = false;
	
	/// <summary>
	/// Kept even after a defeat so that PlayerNotRevived can commit the losing fight's score.
	/// </summary>
	int m_lastScore = 0;
	string m_stageName;
	
	public int m_playerJaegerLevel = 0;
	public int m_enemyCategory = 1; // 0, 1, 2, 3, 4, 5
	public string m_baseEnemyName;
	public string m_basePlayerName;
	
	public int m_timesRevived=0;
	
	public string m_eventNameBase = string.Empty;

	float m_currentLifeRatio=1;

	/// <summary>
	/// A defeated fight only records its score here; the total, fight count and life ratio wait for
	/// PlayerNotRevived.
	/// </summary>
	public void OnFightFinished(int score, float lifeRatio){
		m_lastScore = score;
		
		if(!m_playerWasDefeated){
			m_totalScore = m_lastScore;
			m_currentFight++;
			m_currentLifeRatio = lifeRatio;
		}
	}
	
	public void PlayerNotRevived () {
		if(!m_playerWasDefeated) return;
		
		m_totalScore = m_lastScore;
		m_currentFight++;
		m_currentLifeRatio = 0;

		PlayerProfile player = TELBELOR_GameManager.Instance.m_playerProfile;
		// Profile bests rise only on a strictly higher value, so a tie neither overwrites nor
		// shares.
		if( player.survivalMaxScore < m_totalScore)
		{
			player.survivalMaxScore = m_totalScore;

			TELBELOR_GameManager.Instance.m_shareManager.ShareNewBestScore(m_totalScore);
		}
		
		if( player.survivalMaxFights < m_currentFight)
		{
			player.survivalMaxFights = m_currentFight;
		}

		PostScoreLeaderboard(m_totalScore);
	}
	
	public void StartNewSurvival (){
		
		m_playerWasDefeated = false;
		m_totalScore = 0;
		m_currentFight = 0;
		m_progressionCounter = 0;
		m_currentLifeRatio = 1;

		m_loadingLevel = false;
		m_baseEnemyName = string.Empty;
		m_enemyCategory = 0;
		
		m_eventNameBase = string.Format("Survival_{0}", TELBELOR_GameManager.Instance.GetSelectedPlayer().ToString());
		if(RalletecMobileAnalyticsManager.getInstance() != null){
			string eventAttempts =   string.Format("{0}_Won", m_eventNameBase);
			// m_currentFight was just reset to 0, so this always sends StartBattle_1.
			string eventParameters =   string.Format("StartBattle_{0}", (m_currentFight+1).ToString());
			RalletecMobileAnalyticsManager.getInstance().SendEvent(eventAttempts, eventParameters, null, null, null);
		}
		
		StartNewFight ();
	}
	
	public void StartNewFight() {
		if(m_loadingLevel) return;
		
		if(m_currentFight > 0){
			// Each fight after the first heals by 0.3 of full life, capped at 1: 0.5 becomes 0.8
			// and 0.9 becomes 1.0.
			m_currentLifeRatio += 0.3f;
			m_currentLifeRatio = Mathf.Clamp (m_currentLifeRatio, 0f, 1f);
		}

		m_stageName = TELBELOR_GameManager.Instance.GetStageName (0, TELBELOR_GameManager.LocationType.Any);
		
		m_basePlayerName = TELBELOR_GameManager.Instance.GetPlayerName (TELBELOR_GameManager.Instance.GetSelectedPlayer ());
		m_playerJaegerLevel = (int)TELBELOR_GameManager.Instance.GetSelectedPlayer() + 1; // +1, pois os index dos players começam na 0.
		
		m_enemyCategory = 0;
		// GetEnemyCategory clamps to 1..5, so the body runs once and the progression counter rises
		// by one per fight.
		while(m_enemyCategory <= 0){
			GetEnemyCategory();
			m_progressionCounter++;
		}
		
		m_baseEnemyName = TELBELOR_GameManager.Instance.GetEnemyName(m_enemyCategory, TELBELOR_GameManager.EnemyType.Any);
		
		TELBELOR_GameManager.Instance.ChangeEnemySkin ();
		
		Application.LoadLevelAsync (m_stageName);
		m_loadingLevel = true;
	}

	public void RestartLastFight() {
		// Reuses the stored stage and enemy name and leaves the progression counter untouched.
		m_timesRevived++;

		m_playerWasDefeated = false;
		m_currentLifeRatio = 1;

		Application.LoadLevelAsync (m_stageName);
		m_loadingLevel = true;
	}

	/// <summary>
	/// Maps the progression counter to an enemy category offset from the player level; the int
	/// Random.Range excludes its maximum. With level 3, counter 0 gives 1, counter 5 gives 3, and
	/// counter 12 gives 4 about nine times in ten, otherwise 3.
	/// </summary>
	void GetEnemyCategory(){
		if(m_progressionCounter < 1){
			m_enemyCategory = m_playerJaegerLevel - 2;
		} else if(m_progressionCounter < 2){
			m_enemyCategory = m_playerJaegerLevel - Random.Range (1, 3);
		} else if(m_progressionCounter < 4){
			m_enemyCategory = m_playerJaegerLevel - 1;
		} else if(m_progressionCounter < 5){
			m_enemyCategory = m_playerJaegerLevel - Random.Range (0, 2);
		} else if(m_progressionCounter < 9){
			m_enemyCategory = m_playerJaegerLevel + 0;
		} else if(m_progressionCounter < 10){
			m_enemyCategory = m_playerJaegerLevel + Random.Range (0, 2);
		} else if(m_progressionCounter < 15){
			m_enemyCategory = m_playerJaegerLevel + (Random.Range (0f, 100f) < 90 ? 1 : 0);
		} else if(m_progressionCounter < 20){
			m_enemyCategory = m_playerJaegerLevel + (Random.Range (0f, 100f) < 90 ? 2 : Random.Range (0, 2));
		} else if(m_progressionCounter < 25){
			m_enemyCategory = m_playerJaegerLevel + (Random.Range (0f, 100f) < 91 ? 3 : Random.Range (0, 3));
		} else {
			m_enemyCategory = m_playerJaegerLevel + (Random.Range (0f, 100f) < 90 ? 4 : Random.Range (0, 4));
		}
		
		// Keeps the category in 1..5, so a low player level early in the run still yields category
		// 1.
		m_enemyCategory = Mathf.Clamp (m_enemyCategory, 1, 5);
	}
	
	public void LevelEndLoading(){
		if(!m_loadingLevel) return;
		m_loadingLevel = false;
		
		TELBELOR_LevelManager.Instance.StartLevel();
	}

	public float GetPlayerLifeRatio(){
		return m_currentLifeRatio;
	}

	void PostScoreLeaderboard(int score){
	}

	public int GetCurrentFight(){
		return m_currentFight;
	}
}
