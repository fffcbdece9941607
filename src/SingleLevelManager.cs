using UnityEngine;
using System.Security;
using System.Security.Cryptography;

/// <summary>
/// Level management class.
/// </summary>
public class SingleLevelManager
{
	public SingleLevelManager()
	{
	}
	
	/// <summary>
	/// Called when the player has finished the current challenge in this level.
	/// </summary>
	public void OnFightFinished( int score )
	{
		// Scores accumulate across fights until something resets the total.
		m_totalScore += score;
	}

	/// <summary>
	/// Starts a new level.
	/// </summary>
	public void StartNewLevel(	TELBELOR_GameManager.PlayerType	player, 
								TELBELOR_GameManager.EnemyType	enemy,
								int 						enemyCat,
								TELBELOR_GameManager.LocationType 	location,
								int							locationId)
	{
		m_enemyType	= enemy;
	
		// Get base name
		m_basePlayerName	= TELBELOR_GameManager.Instance.GetPlayerName( player );
		m_baseEnemyName		= TELBELOR_GameManager.Instance.GetEnemyName( enemyCat, enemy );
		m_enemyCategory		= enemyCat;
		m_stageName			= TELBELOR_GameManager.Instance.GetStageName( locationId, location );
		
		// The analytics event is skipped when no analytics instance exists; the stage still loads.
		if( RalletecMobileAnalyticsManager.getInstance() != null )
		{
			string eventName		= string.Empty;
			string eventParameters	= string.Empty;
			
			eventName				= "Custom_" + TELBELOR_GameManager.Instance.GetEnemyBaseName( enemy ) + "-Cat" + enemyCat + "_" + TELBELOR_GameManager.Instance.GetPlayerBaseName( player );
			eventParameters			= "Deploy_" + m_stageName;
			
			RalletecMobileAnalyticsManager.getInstance().SendEvent( eventName, eventParameters, null, null, null );
		}
				
		// The scene loads asynchronously, so the level is not started here; LevelEndLoading starts
		// it once loading completes, and only while this flag is set.
		Application.LoadLevelAsync( m_stageName );
		m_loadingLevel	= true;
	}
	
	/// <summary>
	/// Called when the loading of current level is done.
	/// </summary>
	public void LevelEndLoading()
	{
		// Ignores calls that come without a pending StartNewLevel load, so a stray or repeated
		// load-finished notification cannot start the level twice; the flag is cleared before
		// StartLevel runs.
		if( !m_loadingLevel )
		{
			return;
		}
		
		m_loadingLevel	= false;
		
		TELBELOR_LevelManager.Instance.StartLevel();
	}
	
	public int					m_enemyCategory	= 1;
	public string				m_stageName;
	public string				m_baseEnemyName;
	public string				m_basePlayerName;
	public int					m_totalScore;
	public TELBELOR_GameManager.EnemyType	m_enemyType;
	
	private bool				m_loadingLevel				= false;
}
