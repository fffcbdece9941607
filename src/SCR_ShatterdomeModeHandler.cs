/*
 * Sets up the mission map when the scene loads. Awake registers the first instance, shows the logo
 * set for the build type, then acts by game mode. Story mode lights up mission markers; survival
 * mode shows all survival markers with their colliders off. In story mode the passes run
 * black-market, random, beta, then main, so the main pass can hide a random marker in the same
 * slot. The main pass also remembers its marker per city so AutoSelectMainMission can click it
 * later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SCR_ShatterdomeModeHandler : MonoBehaviour
{
	
	/// <summary>
	/// Holds the first instance to wake; later instances still run their setup but do not replace
	/// it.
	/// </summary>
	private static SCR_ShatterdomeModeHandler m_instance = null;
	public static SCR_ShatterdomeModeHandler Instance
	{
		get { return m_instance; }
	}
	
	/// <summary>
	/// By the switches below, elements 0, 1 and 2 are the Hong Kong, San Francisco and Sydney
	/// groups, and element 3 is turned on for every story visit.
	/// </summary>
	public GameObject[] storyObjects;
	public GameObject[] survivalObjects;
	/// <summary>
	/// Location arrays are indexed by stageId - 1, so stageId 1 uses element 0 and a stageId
	/// outside 1..Length throws.
	/// </summary>
	public GameObject[] HKMainLocations;
	public GameObject[] SFMainLocations;
	public GameObject[] SYMainLocations;
	public GameObject[] HKRandomLocations;
	public GameObject[] SFRandomLocations;
	public GameObject[] SYRandomLocations;
	public GameObject[] HKBetaLocations;
	public GameObject[] SFBetaLocations;
	public GameObject[] SYBetaLocations;
	public GameObject[] HKBMRLocations;
	public GameObject[] SFBMRLocations;
	public GameObject[] SYBMRLocations;
	public GameObject HKPointer;
	public GameObject SFPointer;
	public GameObject SYPointer;
	public GameObject[] qualcomAndRadarLogos;
	public GameObject[] kaijuAlertSystemLogos;
	public UIFont[] fonts;

	/// <summary>
	/// One slot per city (0 Hong Kong, 1 San Francisco, 2 Sydney); CheckForMainMission fills at
	/// most one.
	/// </summary>
	private GameObject[] m_mainMissionObjects = new GameObject[3];

	void Awake()
	{
		if (m_instance == null)
		{
			m_instance = this;
		}
		CheckIfAndroid();
		if (TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.StoryMode)
		{
			CheckForBlackMarketRequestMission();
			CheckForRandomMissions();
			CheckForBetaMission();
			CheckForMainMission();
			storyObjects[3].SetActive(true);
		}
		else if (TELBELOR_GameManager.Instance.GetGameMode() == TELBELOR_GameManager.GameModeType.SurvivalMode)
		{
			for (int i = 0; i < survivalObjects.Length; i++)
			{
				NGUITools.SetActive(survivalObjects[i], true);
				// Survival markers are visible but cannot be clicked.
				survivalObjects[i].collider.enabled = false;
			}
		}
	}
	
	// Use this for initialization
	void Start () {
		TELBELOR_GameManager.Instance.CheckForMusic();
	}
	
	void CheckForMainMission()
	{
		//Dont need to punish the player for missing a main event, if he finished it previously
		if (TELBELOR_GameManager.Instance.AllMainMissionsFinished())
			return;
		
		// Only the first stage of the mission places a marker.
		int index = 0;
		int missionNum = TELBELOR_GameManager.Instance.GetNextMissionNum ();
		StoryManager.MissionInfo missionInfo = TELBELOR_GameManager.Instance.GetMissionInfo(missionNum);
		
		//Reset all main missions to null
		m_mainMissionObjects[0] = null;
		m_mainMissionObjects[1] = null;
		m_mainMissionObjects[2] = null;
		
		// Besides the marker, this enables that city's pointer and group; any other location type
		// leaves every slot null.
		switch (missionInfo.stageType[index])
		{
				case TELBELOR_GameManager.LocationType.HongKong:
					HKPointer.SetActive(true);
					NGUITools.SetActive(storyObjects[0], true);
					m_mainMissionObjects[0] = HKMainLocations[missionInfo.stageId[index]-1];
					HKMainLocations[missionInfo.stageId[index]-1].SetActive(true);
					
					// A random marker lit earlier at the same stage is hidden so the main marker
					// takes its place.
					if (HKRandomLocations[missionInfo.stageId[index]-1].activeSelf)
					{
						HKRandomLocations[missionInfo.stageId[index]-1].SetActive(false);
					}
					break;
				case TELBELOR_GameManager.LocationType.SanFrancisco:
					SFPointer.SetActive(true);
					NGUITools.SetActive(storyObjects[1], true);
					m_mainMissionObjects[1] = SFMainLocations[missionInfo.stageId[index]-1];
					SFMainLocations[missionInfo.stageId[index]-1].SetActive(true);
					
					if (SFRandomLocations[missionInfo.stageId[index]-1].activeSelf)
					{
						SFRandomLocations[missionInfo.stageId[index]-1].SetActive(false);
					}
					break;
				case TELBELOR_GameManager.LocationType.Sydney:
					SYPointer.SetActive(true);
					NGUITools.SetActive(storyObjects[2], true);
					m_mainMissionObjects[2] = SYMainLocations[missionInfo.stageId[index]-1];
					SYMainLocations[missionInfo.stageId[index]-1].SetActive(true);
					
					if (SYRandomLocations[missionInfo.stageId[index]-1].activeSelf)
					{
						SYRandomLocations[missionInfo.stageId[index]-1].SetActive(false);
					}
					break;
				default:
					break;
		}
	}
	
	void CheckForRandomMissions()
	{
		int index = 0;
		List<StoryManager.MissionInfo> randomMissionsInfo = TELBELOR_GameManager.Instance.GetRandomEventsInfo ();
		
		// Each random mission lights its stage's marker and tags it with its list position; when
		// two missions share a stage, the later position stays on the marker.
		for (int i = 0; i < randomMissionsInfo.Count; i++)
		{
			if (randomMissionsInfo.Count == 0)
			{
				break;
			}
			
			switch (randomMissionsInfo[i].stageType[index])
			{
			case TELBELOR_GameManager.LocationType.HongKong:
				NGUITools.SetActive(storyObjects[0], true);
				HKRandomLocations[randomMissionsInfo[i].stageId[index]-1].SetActive(true);
				HKRandomLocations[randomMissionsInfo[i].stageId[index]-1].GetComponent<SCR_RandomMissionID>().setMyID(i);
				break;
			case TELBELOR_GameManager.LocationType.SanFrancisco:
				NGUITools.SetActive(storyObjects[1], true);
				SFRandomLocations[randomMissionsInfo[i].stageId[index]-1].SetActive(true);
				SFRandomLocations[randomMissionsInfo[i].stageId[index]-1].GetComponent<SCR_RandomMissionID>().setMyID(i);
				break;
			case TELBELOR_GameManager.LocationType.Sydney:
				NGUITools.SetActive(storyObjects[2], true);
				SYRandomLocations[randomMissionsInfo[i].stageId[index]-1].SetActive(true);
				SYRandomLocations[randomMissionsInfo[i].stageId[index]-1].GetComponent<SCR_RandomMissionID>().setMyID(i);
				break;
			default:
				break;
			}
		}
	}
	
	void CheckForBetaMission()
	{
		int index = 0;
		StoryManager.MissionInfo betaTestMissionInfo = TELBELOR_GameManager.Instance.GetBetaTestMissionInfo ();
		
		// An empty stage list means there is no beta mission.
		if (betaTestMissionInfo.stageType.Count == 0)
		{
			return;
		}
		
		// A stageId of 0 also means none, and keeps the index below from becoming -1.
		if (betaTestMissionInfo.stageId[index] != 0)
		{
			switch(betaTestMissionInfo.stageType[index])
			{
			case TELBELOR_GameManager.LocationType.HongKong:
				NGUITools.SetActive(storyObjects[0], true);
				HKBetaLocations[betaTestMissionInfo.stageId[index]-1].SetActive(true);
				break;
			case TELBELOR_GameManager.LocationType.SanFrancisco:
				NGUITools.SetActive(storyObjects[1], true);
				SFBetaLocations[betaTestMissionInfo.stageId[index]-1].SetActive(true);
				break;
			case TELBELOR_GameManager.LocationType.Sydney:
				NGUITools.SetActive(storyObjects[2], true);
				SYBetaLocations[betaTestMissionInfo.stageId[index]-1].SetActive(true);
				break;
			default:
				break;
			}
		}
	}

	void CheckForBlackMarketRequestMission()
	{
		List<StoryManager.MissionInfo> BMRInfo = TELBELOR_GameManager.Instance.GetBlackMarketMissionsInfo();
		int index = 0;
		
		// Works like the random pass, but tags markers with their black-market list position.
		for(int i = 0; i < BMRInfo.Count; i++)
		{
			if(BMRInfo.Count == 0)
			{
				break;
			}
			
			switch(BMRInfo[i].stageType[index])
			{
			case TELBELOR_GameManager.LocationType.HongKong:
				NGUITools.SetActive(storyObjects[0], true);
				HKBMRLocations[BMRInfo[i].stageId[index]-1].SetActive(true);
				HKBMRLocations[BMRInfo[i].stageId[index]-1].GetComponent<SCR_BlackMarketMissionID>().setMyID(i);
				break;
			case TELBELOR_GameManager.LocationType.SanFrancisco:
				NGUITools.SetActive(storyObjects[1], true);
				SFBMRLocations[BMRInfo[i].stageId[index]-1].SetActive(true);
				SFBMRLocations[BMRInfo[i].stageId[index]-1].GetComponent<SCR_BlackMarketMissionID>().setMyID(i);
				break;
			case TELBELOR_GameManager.LocationType.Sydney:
				NGUITools.SetActive(storyObjects[2], true);
				SYBMRLocations[BMRInfo[i].stageId[index]-1].SetActive(true);
				SYBMRLocations[BMRInfo[i].stageId[index]-1].GetComponent<SCR_BlackMarketMissionID>().setMyID(i);
				break;
			default:
				break;
			}
		}
	}

	void CheckIfAndroid()
	{
		// Google Play builds show one logo set; every other build shows the other.
		if (TELBELOR_GameManager.Instance.IsGooglePlayBuild())
		{
			for (int i = 0; i < qualcomAndRadarLogos.Length; i++)
			{
				qualcomAndRadarLogos[i].SetActive(true);
			}
		}
		else
		{
			for (int i = 0; i < kaijuAlertSystemLogos.Length; i++)
			{
				kaijuAlertSystemLogos[i].SetActive(true);
			}
		}
	}

	/// <summary>
	/// Index 0 clicks the Hong Kong marker, 1 San Francisco, and any other value Sydney; an empty
	/// slot does nothing.
	/// </summary>
	public void AutoSelectMainMission(int index)
	{
		StartCoroutine(WaitAndSelectMainMission(index));
	}

	IEnumerator WaitAndSelectMainMission(int index)
	{
		// The coroutine resumes on a later frame; input is unblocked before the click is sent.
		yield return new WaitForSeconds(0);
		TELBELOR_GameManager.Instance.UnblockInput();
		if (index == 0)
		{
			if (m_mainMissionObjects[0] != null)
			{
				// SendMessage runs the marker's OnClick, the same handler a tap triggers.
				m_mainMissionObjects[0].SendMessage("OnClick");
			}
		}
		else if (index == 1)
		{
			if (m_mainMissionObjects[1] != null)
			{
				m_mainMissionObjects[1].SendMessage("OnClick");
			}
		}
		else
		{
			if (m_mainMissionObjects[2] != null)
			{
				m_mainMissionObjects[2].SendMessage("OnClick");
			}
		}
	}
	
	void OnDestroy()
	{
		storyObjects = null;
		survivalObjects = null;
		HKMainLocations = null;
		SFMainLocations = null;
		SYMainLocations = null;
		HKRandomLocations = null;
		SFRandomLocations = null;
		SYRandomLocations = null;
		HKBetaLocations = null;
		SFBetaLocations = null;
		SYBetaLocations = null;
		HKBMRLocations = null;
		SFBMRLocations = null;
		SYBMRLocations = null;
		HKPointer = null;
		SFPointer = null;
		SYPointer = null;
		qualcomAndRadarLogos = null;
		kaijuAlertSystemLogos = null;
		fonts = null;

		m_mainMissionObjects = null;
		// After this object is destroyed, Instance returns null.
		m_instance = null;
	}
}
