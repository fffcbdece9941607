/*
 * Builds in code the objects of the shatterdome city-map scene, so tests can drive the map handler
 * and the Loccent dialogue scripts against them. The constructor first makes the briefing panel's
 * labels. Next it makes three cities of hidden markers, whose briefing scripts are wired to those
 * shared labels through Briefing and SetField. Then it creates the map and dialogue roots
 * inactive, assigns every reference they use, activates both and runs one EngineLoop frame. Tests
 * read the public fields back to see which markers, pointers and dialogues the scripts turned on,
 * using City and Marker to find a mission's slot.
 */
using UnityEngine;
using static MenuScene;

// The shatterdome scene's objects (city map, briefing panel, Loccent dialogue), as the scene holds them.
// City slots follow the map script: 0 Hong Kong, 1 San Francisco, 2 Sydney.
public class HubScene
{
	public SCR_ShatterdomeModeHandler m_map;
	public SCR_LoccentGetDialogue m_dialogue;
	public GameObject[] m_story, m_survival, m_pointers;
	/// <summary>
	/// Each is indexed [city slot][marker]. The constructor gives every city six markers, so Marker
	/// accepts stage ids 1 to 6 and throws IndexOutOfRangeException outside them.
	/// </summary>
	public GameObject[][] m_main = new GameObject[3][], m_random = new GameObject[3][], m_beta = new GameObject[3][], m_bmr = new GameObject[3][];
	// Briefing panel
	public GameObject[] m_cats, m_icons;
	public UILabel m_kaijuName, m_missionLbl, m_missionName, m_description, m_secondary;
	public GameObject m_descriptionTitle;
	// Dialogue
	public GameObject m_storyDialogue, m_survivalDialogue, m_missionTab, m_blackMarket;
	public UILocalize m_storyText, m_survivalText;
	public UILabel m_speaker;
	public GameObject m_deploy, m_loadingLogo, m_next;

	/// <summary>
	/// Any location other than Hong Kong or San Francisco falls into slot 2, so an unexpected stage
	/// type reads as the third city's slot and is not rejected.
	/// </summary>
	public static int City(TELBELOR_GameManager.LocationType location)
	{
		return location == TELBELOR_GameManager.LocationType.HongKong ? 0 : location == TELBELOR_GameManager.LocationType.SanFrancisco ? 1 : 2;
	}

	// The map's marker of a mission's first stage.
	public GameObject Marker(GameObject[][] markers, StoryManager.MissionInfo mission)
	{
		// Only the first stage counts, and stage ids start at 1: a Hong Kong mission whose first
		// stageId is 3 gives markers[0][2].
		return markers[City(mission.stageType[0])][mission.stageId[0] - 1];
	}

	// Builds the map and its dialogue, wakes them as the scene load does and runs their first frame.
	public HubScene()
	{
		GameObject panel = Go("Briefing");
		// Cats are numbered from 1 and icons from 0, so m_cats[i] stands for kaiju category i + 1,
		// which is why the tests compare it with enemyCategory - 1.
		m_cats = Many(5, i => Go("Cat" + (i + 1), panel.transform));
		m_icons = Many(9, i => Go("Icon" + i, panel.transform));
		m_kaijuName = Label("KaijuName", panel.transform);
		m_missionLbl = Label("MissionLbl", panel.transform);
		m_missionName = Label("MissionName", panel.transform);
		GameObject objectives = Go("Objectives", panel.transform);
		m_descriptionTitle = Go("Label", objectives.transform);
		m_description = Label("Description", objectives.transform);
		m_secondary = Label("Secondary", objectives.transform);

		// The prefix order must match City's slots, because m_main[c] is handed to the map as that
		// city's locations.
		string[] cities = { "HK", "SF", "SY" };
		for (int c = 0; c < 3; c++)
		{
			// Markers start hidden, so any marker a test finds active was switched on by the map
			// handler.
			m_main[c] = Inactive(cities[c] + "Main", 6);
			m_random[c] = Inactive(cities[c] + "Random", 6);
			m_beta[c] = Inactive(cities[c] + "Beta", 6);
			m_bmr[c] = Inactive(cities[c] + "BMR", 6);
			for (int i = 0; i < 6; i++)
			{
				// The panel fields above must already exist here, because Briefing copies them
				// into each of the four briefing script types.
				Briefing(m_main[c][i].AddComponent<SCR_GetSetMissionData>());
				m_random[c][i].AddComponent<SCR_RandomMissionID>();
				Briefing(m_random[c][i].AddComponent<SCR_GetSetRandomMissionLabels>());
				m_bmr[c][i].AddComponent<SCR_BlackMarketMissionID>();
				Briefing(m_bmr[c][i].AddComponent<SCR_GetSetBlackMarketMissionData>());
				Briefing(m_beta[c][i].AddComponent<SCR_GetSetBetaMissionData>());
			}
		}
		// Survival cities get colliders so that a test can check the map turns their touch off.
		m_story = Inactive("StoryCity", 4);
		m_survival = Inactive("SurvivalCity", 3);
		foreach (GameObject city in m_survival)
			city.AddComponent<BoxCollider>();
		m_pointers = Inactive("Pointer", 3);

		// Created inactive so that the handler's Awake and OnEnable cannot run before every field
		// below is set.
		GameObject mapGo = Go("Shatterdome", null, false);
		m_map = mapGo.AddComponent<SCR_ShatterdomeModeHandler>();
		m_map.storyObjects = m_story;
		m_map.survivalObjects = m_survival;
		m_map.HKMainLocations = m_main[0]; m_map.SFMainLocations = m_main[1]; m_map.SYMainLocations = m_main[2];
		m_map.HKRandomLocations = m_random[0]; m_map.SFRandomLocations = m_random[1]; m_map.SYRandomLocations = m_random[2];
		m_map.HKBetaLocations = m_beta[0]; m_map.SFBetaLocations = m_beta[1]; m_map.SYBetaLocations = m_beta[2];
		m_map.HKBMRLocations = m_bmr[0]; m_map.SFBMRLocations = m_bmr[1]; m_map.SYBMRLocations = m_bmr[2];
		m_map.HKPointer = m_pointers[0]; m_map.SFPointer = m_pointers[1]; m_map.SYPointer = m_pointers[2];
		m_map.qualcomAndRadarLogos = Inactive("Qualcom", 1);
		m_map.kaijuAlertSystemLogos = Inactive("KaijuAlert", 1);
		m_map.fonts = new UIFont[0];

		GameObject loccent = Go("Loccent", null, false);
		m_dialogue = loccent.AddComponent<SCR_LoccentGetDialogue>();
		m_storyDialogue = Go("StoryDialogue", loccent.transform, false);
		m_storyText = Go("StoryText", m_storyDialogue.transform).AddComponent<UILocalize>();
		m_storyText.gameObject.AddComponent<UILabel>();
		GameObject speaker = Go("Speaker", m_storyDialogue.transform);
		m_speaker = Label("Label_StackerName", speaker.transform);
		SCR_SlideDialogueIn slideIn = m_storyDialogue.AddComponent<SCR_SlideDialogueIn>();
		slideIn.ObjectToMoveOut = m_storyDialogue;
		SCR_MoveElementOutofScreen next = Button("BUT_Next", m_storyDialogue.transform).AddComponent<SCR_MoveElementOutofScreen>();
		next.ObjectToMoveOut = m_storyDialogue;
		// One chained assignment gives the slide-in and the slide-out the same half-second time.
		next.MoveTime = slideIn.MoveTime = 0.5f;
		m_next = next.gameObject;
		m_survivalDialogue = Go("SurvivalDialogue", loccent.transform, false);
		m_survivalText = Go("SurvivalText", m_survivalDialogue.transform).AddComponent<UILocalize>();
		m_survivalText.gameObject.AddComponent<UILabel>();
		m_missionTab = Go("MissionTab", loccent.transform, false);
		m_blackMarket = Go("BlackMarket", null, false);
		// The black market root is a hidden top-level object, and this button's ShowItems is what
		// reveals it.
		TELBELOR_ShowAndHide show = Go("BUT_BlackMarket", loccent.transform).AddComponent<TELBELOR_ShowAndHide>();
		show.ShowItems = new GameObject[] { m_blackMarket };
		show.HideItems = new GameObject[0];
		GameObject banner = Go("UpperBanner", loccent.transform);
		banner.AddComponent<BoxCollider>();
		banner.AddComponent<TweenAlpha>().enabled = false;
		// The banner is its own dimming target, next to a TweenAlpha that starts disabled.
		SCR_DimAlphaAndDisable dim = banner.AddComponent<SCR_DimAlphaAndDisable>();
		dim.objectList = new GameObject[] { banner };
		m_dialogue.messageLabelStory = m_storyText.gameObject;
		m_dialogue.messageLabelSurvival = m_survivalText.gameObject;
		m_dialogue.storyDialogue = m_storyDialogue;
		m_dialogue.survivalDialogue = m_survivalDialogue;
		m_dialogue.fightHistoryButton = Go("BUT_FightHistory", loccent.transform);
		m_dialogue.m_showBlackMarket = show;
		m_dialogue.m_dimUpperBanner = dim;
		m_dialogue.m_darkBackground = Go("DarkBackground", loccent.transform, false);
		m_dialogue.m_missionTab = m_missionTab;
		m_dialogue.m_chauIcon = Go("ChauIcon", speaker.transform, false).AddComponent<UITexture>();
		m_dialogue.m_tutorialGlowIcons = new GameObject[0];
		m_dialogue.m_tutorialMissionTarget = Go("TutorialTarget", loccent.transform, false);
		m_dialogue.m_jBayBlocker = Go("JBayBlocker", loccent.transform, false);
		m_dialogue.m_consumablesGlow = Go("ConsumablesGlow", loccent.transform, false);

		m_loadingLogo = Go("LoadingLogo", null, false);
		m_deploy = Go("BUT_Deploy", panel.transform);
		TELBELOR_LoadGameModeOnClick deploy = m_deploy.AddComponent<TELBELOR_LoadGameModeOnClick>();
		deploy.loadingLogo = m_loadingLogo;
		deploy.thisScene = panel;

		// The map is activated before the dialogue, then one engine frame runs both scripts' first
		// update.
		mapGo.SetActive(true);
		loccent.SetActive(true);
		EngineLoop.Frame();
	}

	void Briefing(MonoBehaviour briefing)
	{
		// Fields are set by name because four script types share them; a name that a type lacks is
		// skipped.
		SetField(briefing, "kaijuCats", m_cats);
		SetField(briefing, "kaijuIcons", m_icons);
		SetField(briefing, "kaijuName", m_kaijuName);
		SetField(briefing, "m_missionLbl", m_missionLbl);
		SetField(briefing, "m_missionName", m_missionName);
		SetField(briefing, "m_missionDescription", m_description);
		SetField(briefing, "m_missionDescriptionSecondary", m_secondary);
		SetField(briefing, "dominantLabels", new GameObject[0]);
	}

	// The scene's serialized field of that name, where the script has one.
	static void SetField(object target, string field, object value)
	{
		// Type.GetField(string) searches public fields only, so a non-public field of the same
		// name is not set.
		System.Reflection.FieldInfo info = target.GetType().GetField(field);
		if (info != null)
			info.SetValue(target, value);
	}

	public static bool Only(GameObject[] items, int index)
	{
		// True when only the item at index is active. An index outside the array, such as -1,
		// passes only when every item is inactive, and an empty array always passes.
		for (int i = 0; i < items.Length; i++)
			if (items[i].activeSelf != (i == index))
				return false;
		return true;
	}
}
