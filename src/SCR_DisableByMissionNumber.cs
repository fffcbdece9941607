using UnityEngine;

public class SCR_DisableByMissionNumber : MonoBehaviour 
{
	public int m_missionNumber = 33;

	// Use this for initialization
	void Start () 
	{
		// The object stays only when the next mission is past m_missionNumber and the mode is
		// the story mode.
		if( TELBELOR_GameManager.Instance.GetNextMissionNum() <= m_missionNumber  )
		{
			this.gameObject.SetActive( false );
		}

		if( TELBELOR_GameManager.Instance.GetGameMode() != TELBELOR_GameManager.GameModeType.StoryMode )
		{
			this.gameObject.SetActive( false );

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
