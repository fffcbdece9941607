/*
 * Runs the robot hangar screen. In Awake it spawns a spinning display model under each anchor in
 * jaegers and creates one weapon list per robot. Each time the screen is enabled it greys every
 * robot out and gives only the focused one its real material. The swipe handler and the tab
 * buttons drive it through UpdateFocusedJaeger, BlockScreens and the MoveSelectedJaeger methods.
 * Focusing a robot swaps its material, reapplies its custom texture and rebuilds its weapons a
 * frame later. The jaegers array is indexed by PlayerType value, and BlockScreens with Update
 * forms a timed lock that turns all tab colliders off for about 1.1 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Saves and Loads Jaeger Preferences. Also handles Jaeger Selector pos. 
/// </summary>
public class SCR_JBayManager : MonoBehaviour
{

	/// <summary>
	/// Only its SwipeRecognizer is used: it stops sending messages when the focused robot is moved
	/// aside to the right.
	/// </summary>
	public GameObject jaegerBox;
	/// <summary>
	/// Anchors indexed by PlayerType value, each receiving a spawned display model as a child.
	/// SetJaegerPositionToLimit and ranged weapons read SCR_JBayJaegerPosLimit and
	/// TELBELOR_WeaponAnchorConfig from them.
	/// </summary>
	public GameObject[] jaegers;
	/// <summary>
	/// Tab buttons by position. Entries 1, 3 and 5 are faded and locked for a robot the player does
	/// not own, and actualButton indexes into this array.
	/// </summary>
	public GameObject[] buttons;

	public GameObject CardsHandler;
	public GameObject cardBuy;
	public GameObject cardSelect;
	public GameObject cardSelected;
	public GameObject m_upgradeCardsHandler;

	public SCR_PopUpManager m_sharePopUp;

	/// <summary>
	/// PlayerType value of the focused robot; it indexes jaegers, m_jaegerObj and
	/// m_currentlyEquippedWeapons alike.
	/// </summary>
	[HideInInspector]
	public int m_jaegerIndex;
	/// <summary>
	/// False while the BlockScreens timer runs. Tab clicks and the re-enabling of colliders both
	/// check it.
	/// </summary>
	[HideInInspector]
	public bool m_canChangeScreen = true;
	
	/// <summary>
	/// Counts down in Update; the lock lifts once it reaches zero.
	/// </summary>
	private float m_screensTimer;
	/// <summary>
	/// Index into buttons of the open tab, set by the tab buttons through setActualButton and kept
	/// disabled when the lock ends.
	/// </summary>
	private int actualButton;
	
	/// <summary>
	/// Set in Start, and only by the first manager to run it.
	/// </summary>
	private static SCR_JBayManager m_instance = null;
	
	/// <summary>
	/// Start stores the focused anchor's world position shifted one unit left in x;
	/// MoveSelectedJaegerAsideRight moves two units right of it.
	/// </summary>
	private Vector3 targetPosition;
	
	/// <summary>
	/// Stops MoveSelectedJaegerAside from repeating until ResetJaegersToPosition clears it.
	/// </summary>
	private bool m_isJaegerAside = false;

	/// <summary>
	/// Resources names. Awake overwrites slots 0 to 8, so the inspector array needs at least nine
	/// entries.
	/// </summary>
	public string[] m_prefabPath;

	/// <summary>
	/// Spawned display models, parallel to jaegers; ApplyMaterial compares against these, not the
	/// anchors.
	/// </summary>
	private GameObject[] m_jaegerObj;

	/// <summary>
	/// Overwritten on every loadJaegerModel call, so after Awake it holds only the last model's
	/// spin component.
	/// </summary>
	private SCR_SpinJaeger m_spinComp = null;

	public static SCR_JBayManager Instance
	{
		get
		{
			return m_instance;
		}
	}
	//unavailable Material
	public Material m_unavalaibleMaterial;
	
	/// <summary>
	/// Focus before the latest change; ApplyMaterial unloads its textures and greys it out.
	/// </summary>
	private GameObject m_lastJaegerInFocus = null;
	/// <summary>
	/// Model that currently has its real material; ApplyMaterial returns early when asked to focus
	/// it again.
	/// </summary>
	private GameObject m_currJaegerInFocus = null;

	private void Awake()
	{
		//don't want actual jaegers to remain in the scene...so instantiate them instead.
		m_jaegerObj = new GameObject[jaegers.Length];

		m_prefabPath[0] = "PFB_Coyote_GUI";
		m_prefabPath[1] = "PFB_Crimson_GUI";
		m_prefabPath[2] = "PFB_gipsy_GUI";
		m_prefabPath[3] = "PFB_Cherno_GUI";
		m_prefabPath[4] = "PFB_striker_GUI";
		m_prefabPath[5] = "PFB_romeo_GUI";
		m_prefabPath[6] = "PFB_horizon_GUI";
		m_prefabPath[7] = "PFB_tacit_GUI";
		m_prefabPath[8] = "PFB_brawler_GUI";

		//load jaeger models
		for(int i = 0; i < jaegers.Length; i++)
		{
			// Needs m_jaegerObj sized and m_prefabPath filled, both done just above.
			loadJaegerModel(i);
		}

		//Initialize Global Melee & Range Weapon Arrays
		m_currentlyEquippedWeapons[0] = new List<GameObject>();
		m_currentlyEquippedWeapons[1] = new List<GameObject>();
		m_currentlyEquippedWeapons[2] = new List<GameObject>();
		m_currentlyEquippedWeapons[3] = new List<GameObject>();
		m_currentlyEquippedWeapons[4] = new List<GameObject>();
		m_currentlyEquippedWeapons[5] = new List<GameObject>();
		m_currentlyEquippedWeapons[6] = new List<GameObject>();
		m_currentlyEquippedWeapons[7] = new List<GameObject>();
		m_currentlyEquippedWeapons[8] = new List<GameObject>();
	}


	/// <summary>
	/// Spawns the display model for one slot. The loaded prefab's transform is kept so its local
	/// scale, position and rotation can be copied after parenting, which makes them relative to the
	/// anchor rather than the world.
	/// </summary>
	private void loadJaegerModel(int index)
	{
		//load the real model first, just to extract settings.
		GameObject dummy = Resources.Load(m_prefabPath[index]) as GameObject;
		Transform dummyTranform = dummy.transform;
		dummy = Instantiate(dummy) as GameObject;
		dummy.name = m_prefabPath[index];
		//need to position it correctly..
		//could parent it to the prefab under Jbay, but they want to update them all the time, so easier to parent it to the jaeger anchor.
		dummy.AddComponent<SCR_SpinJaeger>();
		// Every model spins at speedRotation 35, unpaused.
		m_spinComp = dummy.GetComponent<SCR_SpinJaeger>();
		m_spinComp.speedRotation = 35.0f;
		m_spinComp.isPaused = false;

		// Parenting keeps world values, so the local values are reassigned on the next lines.
		dummy.transform.parent = jaegers[index].transform;
		dummy.transform.localScale = dummyTranform.localScale;
		dummy.transform.localPosition = dummyTranform.localPosition;
		dummy.transform.localRotation = dummyTranform.localRotation;
		dummy.SetActive(true);
		m_jaegerObj[index] = dummy;
		dummyTranform = null;
		dummy = null;
	}

	void OnDisable()
	{
		// Asks Unity to free loaded assets that nothing references any more.
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Clearing both focus fields means ApplyMaterial below cannot return early, so the focused
	/// robot always gets its material again.
	/// </summary>
	void OnEnable()
	{
		//clean the iGUI value everytime JBay is loaded.
		m_lastJaegerInFocus = null;
		m_currJaegerInFocus = null;

		// Falls back to slot 0 when no swipe handler has registered yet.
		if(SCR_JBaySwipeHandler.Instance != null)
			m_jaegerIndex = SCR_JBaySwipeHandler.Instance.jaegerIndex;
		else
			m_jaegerIndex = 0;

		// Greys every robot first, so only the focused one ends up with a real material.
		MakeAllJaegersUnavailable();

		ApplyMaterial(m_jaegerIndex);
	}

	/// <summary>
	/// Destroys the spawned models and every recorded weapon, then drops references before freeing
	/// unused assets.
	/// </summary>
	void OnDestroy()
	{
		for(int i = 0; i < jaegers.Length; i++)
		{
			jaegers[i] = null;
			DestroyObject(m_jaegerObj[i]);
			m_jaegerObj[i] = null;
		}

		for(int I = 0; I < m_currentlyEquippedWeapons.Length; I++)
		{
			List<GameObject> listWeapons = m_currentlyEquippedWeapons[I];
			int itemsInList = listWeapons.Count;
			// Runs once per original count. Each pass destroys and removes the first entry, so the
			// list ends empty.
			for(int j = 0; j < itemsInList; j++)
			{
				if(listWeapons.Count > 0)
				{
					GameObject weaponToDestroy = listWeapons[0];
					DestroyObject(weaponToDestroy);
					listWeapons.RemoveAt(0);
				}
			}
			m_currentlyEquippedWeapons[I] = null;
		}

		m_lastJaegerInFocus = null;
		m_currJaegerInFocus = null;
		m_currentlyEquippedWeapons = null;
		m_jaegerObj = null;
		jaegers = null;
		CardsHandler = null;
		cardBuy = null;
		cardSelected = null;
		cardSelect = null;
		m_upgradeCardsHandler = null;

		Resources.UnloadUnusedAssets();
	}

	private void Start()
	{
		// Only the first manager to start becomes Instance.
		if(m_instance == null) 
		{
			m_instance = this;
		}

		// With the focused anchor at (5, 0, 2) this stores (4, 0, 2).
		targetPosition = new Vector3(jaegers[m_jaegerIndex].transform.position.x - 1, jaegers[m_jaegerIndex].transform.position.y, jaegers[m_jaegerIndex].transform.position.z);

		CardsHandler.SetActive(false);

		SCR_GetSetLoccentPlayerInfo.Instance.UpdateProfileLabels();
		UpdateFocusedJaeger(m_jaegerIndex);

		PlayerProfile playerProfile = TELBELOR_GameManager.Instance.m_playerProfile;
		int jaegerIndex = playerProfile.jaegerSelected;
		TELBELOR_GameManager.OrderedMeleeWeapons orderedMeleeWeaponEquipped = (TELBELOR_GameManager.OrderedMeleeWeapons)playerProfile.m_meleeWeaponsSelectedArray[jaegerIndex];
		// The level is 0 when no melee weapon is equipped, so the first branch below fails in that
		// case as well.
		int meleeWeaponLevel = (orderedMeleeWeaponEquipped == TELBELOR_GameManager.OrderedMeleeWeapons.None) ? 0 : playerProfile.meleeWeaponLevel[(int)orderedMeleeWeaponEquipped];
		// Unblocks the hangar if the selected robot has a melee weapon at level 1 or more, or one
		// mission dialog was shown, or the mode is not story mode; only otherwise is the
		// blocker shown.
		if(orderedMeleeWeaponEquipped != TELBELOR_GameManager.OrderedMeleeWeapons.None && meleeWeaponLevel >= 1)
		{
			SCR_LoccentGetDialogue.Instance.m_jBayBlocker.SetActive(false);
		}
		else
		{
			if(TELBELOR_GameManager.Instance.m_playerProfile.currentMissionDialogsShown == 1)
			{
				SCR_LoccentGetDialogue.Instance.m_jBayBlocker.SetActive(false);
			}
			else
			{
				if(TELBELOR_GameManager.Instance.GetGameMode() != TELBELOR_GameManager.GameModeType.StoryMode)
				{
					SCR_LoccentGetDialogue.Instance.m_jBayBlocker.SetActive(false);
				}
				else
				{
					SCR_LoccentGetDialogue.Instance.m_jBayBlocker.SetActive(true);
				}
			}
		}
		// Checked after the blocker is set, so a tutorial dialog can open on top of it.
		if(TELBELOR_GameManager.Instance.MustShowTutorialWhenEnteringMenu())
		{
			TELBELOR_GameManager.Instance.ShowNextTutorialDialog();
		}

	}

	/// <summary>
	/// Fades buttons 1, 3 and 5 to 0.4 alpha and disables their colliders, or restores full alpha.
	/// On restore the colliders come back only when no lock is active; otherwise
	/// disableSelfEnableOthers re-enables them when the lock ends.
	/// </summary>
	private void FadeAndBlockJbayButtons(bool doBlock)
	{
		if(doBlock)
		{
			buttons[1].GetComponent<TweenAlpha>().alpha = 0.4f;
			buttons[3].GetComponent<TweenAlpha>().alpha = 0.4f;
			buttons[5].GetComponent<TweenAlpha>().alpha = 0.4f;

			buttons[1].collider.enabled = false;
			buttons[3].collider.enabled = false;
			buttons[5].collider.enabled = false;
		}
		else
		{
			buttons[1].GetComponent<TweenAlpha>().alpha = 1.0f;
			buttons[3].GetComponent<TweenAlpha>().alpha = 1.0f;
			buttons[5].GetComponent<TweenAlpha>().alpha = 1.0f;

			if(m_canChangeScreen == true) 
			{
				buttons[1].collider.enabled = true;
				buttons[3].collider.enabled = true;
				buttons[5].collider.enabled = true;
			}
		} //end if
	}

	/// <summary>
	/// Example: BlockScreens sets 1.1. At 60 frames per second the timer reaches zero after about
	/// 66 frames, the lock lifts and the tab colliders are restored.
	/// </summary>
	private void Update()
	{
		m_screensTimer -= Time.deltaTime;

		if(m_screensTimer <= 0 && !m_canChangeScreen)
		{
			m_canChangeScreen = true;
			disableSelfEnableOthers();
		}
	}

	/// <summary>
	/// Starts the lock: every tab collider goes off, and Update restores them after 1.1 seconds.
	/// </summary>
	public void BlockScreens()
	{
		m_canChangeScreen = false;
		m_screensTimer = 1.1f;
		disableAllButtons();
	}
		
	/// <summary>
	/// Deactivates the upgrade cards, reactivates them on a later frame through the coroutine, then
	/// resets their card state.
	/// </summary>
	public void ReactivateUpgradesScreen( )
	{
		m_upgradeCardsHandler.SetActive(false);
		StartCoroutine( WaitAndActivateUpgradesScreen() );
	}
		
	private IEnumerator WaitAndActivateUpgradesScreen( )
	{
		// A zero wait still suspends the coroutine, so reactivation happens on a later frame than
		// the deactivation.
		yield return new WaitForSeconds(0);
		NGUITools.SetActive(m_upgradeCardsHandler, true);
		m_upgradeCardsHandler.GetComponent<SCR_UpgradeCardsManager>().ResetCardsState();
	}

	public void ShowNewJaegerShare()
	{
		m_sharePopUp.CheckForMessages();
	}

	/// <summary>
	/// Makes m_jaegerIndex the player's robot only when it is unlocked, then refreshes the cards. A
	/// locked robot leaves everything unchanged.
	/// </summary>
	public void setSelectedJaeger()
	{
		if(TELBELOR_GameManager.Instance.IsJaegerUnlocked((TELBELOR_GameManager.PlayerType)m_jaegerIndex))
		{
			TELBELOR_GameManager.Instance.SetSelectedPlayer((TELBELOR_GameManager.PlayerType)m_jaegerIndex);
			UpdateFocusedJaeger(m_jaegerIndex);
		}
	}


	/// <summary>
	/// Gives every renderer under each anchor the unavailable material. The jaegers array must hold
	/// an entry for every PlayerType value except Any.
	/// </summary>
	private void MakeAllJaegersUnavailable()
	{
		foreach (TELBELOR_GameManager.PlayerType child in System.Enum.GetValues(typeof(TELBELOR_GameManager.PlayerType)))
		{
			if(child != TELBELOR_GameManager.PlayerType.Any)
			{
				Renderer[] _compMesh = jaegers[(int)child].GetComponentsInChildren<Renderer>();
				
				for(int i = 0; i < _compMesh.Length; i++)
				{
					//assign the new one
					_compMesh[i].sharedMaterial = null;
					_compMesh[i].sharedMaterial = m_unavalaibleMaterial;
					
				}
			}
		}
	}
	
	/// <summary>
	/// Moves the real material to the model at jaegerIndex. The previous focus has its main, decal
	/// and bump textures and its material unloaded, then is greyed out. The new focus loads the
	/// material named by GetMaterialForJaeger for its anchor's robot type and gets its custom
	/// texture, which also rebuilds its weapons. BrawlerYukon also gets its light texture.
	/// </summary>
	public void ApplyMaterial(int jaegerIndex)
	{
		//if already in the HANGER, no need to reload !!!
		if(m_currJaegerInFocus == m_jaegerObj[jaegerIndex])
		{
			return;
		}

		if(null != m_currJaegerInFocus)
		{
			// Only replaced when a focus exists, so the first call after OnEnable leaves
			// m_lastJaegerInFocus null and unloads nothing.
			m_lastJaegerInFocus = m_currJaegerInFocus;
		}
		m_currJaegerInFocus = m_jaegerObj[jaegerIndex];

		if(null != m_lastJaegerInFocus)
		{
			SCR_GetCardOrStore getCardOrStoreScrTmp = m_lastJaegerInFocus.transform.parent.GetComponent<SCR_GetCardOrStore>();

			Renderer[] _compMesh = m_lastJaegerInFocus.GetComponentsInChildren<Renderer>();
			for(int i = 0; i < _compMesh.Length; i++)
			{
				//Unload texture...
				Resources.UnloadAsset(_compMesh[i].sharedMaterial.mainTexture);
				// Decal and bump textures are unloaded only when the material's shader declares
				// those properties.
				if(_compMesh[i].sharedMaterial.HasProperty("_DecalTex"))
				Resources.UnloadAsset(_compMesh[i].sharedMaterial.GetTexture("_DecalTex"));
				if(_compMesh[i].sharedMaterial.HasProperty("_BumpMap"))
				Resources.UnloadAsset(_compMesh[i].sharedMaterial.GetTexture("_BumpMap"));

				//Unload Mat...
				Resources.UnloadAsset(_compMesh[i].sharedMaterial);
				
				//assign the new one
				_compMesh[i].sharedMaterial = null;
				_compMesh[i].sharedMaterial = m_unavalaibleMaterial;
			}
		}

		if(null != m_currJaegerInFocus)
		{
			// The parent anchor's SCR_GetCardOrStore decides which material and textures are used,
			// not jaegerIndex itself.
			SCR_GetCardOrStore getCardOrStoreScrTmp = m_currJaegerInFocus.transform.parent.GetComponent<SCR_GetCardOrStore>();

			Renderer[] _compMesh = m_currJaegerInFocus.GetComponentsInChildren<Renderer>();
			for(int i = 0; i < _compMesh.Length; i++)
			{
				//assign the new one
				_compMesh[i].sharedMaterial = null;
				_compMesh[i].sharedMaterial =  Resources.Load(GetMaterialForJaeger(getCardOrStoreScrTmp.m_jaegerIndex)) as Material;

			}	

			ApplyCustomColor((int)getCardOrStoreScrTmp.m_jaegerIndex, TELBELOR_GameManager.Instance.GetSelectedTextureForJaeger(getCardOrStoreScrTmp.m_jaegerIndex));

			if(getCardOrStoreScrTmp.m_jaegerIndex == TELBELOR_GameManager.PlayerType.BrawlerYukon)
			{
				ApplyMarkLightUpgrade((int)getCardOrStoreScrTmp.m_jaegerIndex, TELBELOR_GameManager.Instance.GetSelectedLightTextureForJaeger(getCardOrStoreScrTmp.m_jaegerIndex));
			}
		}
	 
	}

	/// <summary>
	/// Maps a robot type to a material name under Resources; any type not listed, such as Any,
	/// returns null.
	/// </summary>
	public string GetMaterialForJaeger (TELBELOR_GameManager.PlayerType _jaegerType)
	{
		switch (_jaegerType)
		{
		case (TELBELOR_GameManager.PlayerType.ChernoAlpha):
			return "MAT_cherno_CATIV";
			
		case (TELBELOR_GameManager.PlayerType.CoyoteTango):
			return "MAT_coyote_MK1";
			
		case (TELBELOR_GameManager.PlayerType.CrimsonTyphoon):
			return "MAT_crimson_typhoon_CATI";
			
		case (TELBELOR_GameManager.PlayerType.GipsyDanger):
			return "MAT_gipsy_CATI";
			
		case (TELBELOR_GameManager.PlayerType.RomeoBlue):
			return "MAT_romeo_CAT1";
			
		case (TELBELOR_GameManager.PlayerType.HorizonBrave):
			return "MAT_horizon_CAT1";
			
		case (TELBELOR_GameManager.PlayerType.TacitRonin):
			return "MAT_tacit_CATV";
			
		case (TELBELOR_GameManager.PlayerType.StrikerEureka):
			return "MAT_striker_CATV";
			
		case (TELBELOR_GameManager.PlayerType.BrawlerYukon):
			return "MAT_brawler_CAT1";

		}
		return null;
	}

	//returns the index of the selected Jeager
	public int GetIndexForJaeger(int _displayIndex)
	{
		// Converts a carousel position into a PlayerType value by finding the anchor whose
		// m_disaplayIndex matches. Anchors without SCR_GetCardOrStore are skipped, the first match
		// wins, and -1 is returned when none match.
		for(int i = 0; i < jaegers.Length; ++i)
		{
			SCR_GetCardOrStore ScrTmp = jaegers[i].GetComponent<SCR_GetCardOrStore>();
			if(null != ScrTmp && ScrTmp.m_disaplayIndex == _displayIndex)
			{
				return (int)ScrTmp.m_jaegerIndex;
			}
		}
		return -1;
	}

	/// <summary>
	/// Focuses jaegerIndex. Unlocked robots get the select card and usable tabs; locked ones get
	/// the buy card and faded tabs. The selected card shows only when this is already the profile's
	/// robot, and ApplyMaterial then updates the models.
	/// </summary>
	public void UpdateFocusedJaeger(int jaegerIndex)
	{
		m_jaegerIndex = jaegerIndex;
		if(TELBELOR_GameManager.Instance.IsJaegerUnlocked((TELBELOR_GameManager.PlayerType)m_jaegerIndex))
		{
			FadeAndBlockJbayButtons(false);
			cardSelect.SetActive(true);
			cardBuy.SetActive(false);
		}
		else
		{
			FadeAndBlockJbayButtons(true);
			cardBuy.SetActive(true);
			cardSelect.SetActive(false);
		}
		
		if(m_jaegerIndex == TELBELOR_GameManager.Instance.m_playerProfile.jaegerSelected)
		{
			cardSelected.SetActive(true);
		}
		else
		{
			cardSelected.SetActive(false);
		}
		ApplyMaterial(jaegerIndex);
	}
	
	public void SelectFocusedJaeger()
	{
		// Reads the carousel's current robot from the swipe handler, so that instance must exist.
		m_jaegerIndex = SCR_JBaySwipeHandler.Instance.jaegerIndex;
		setSelectedJaeger();
	}
	
	public void SetJaegerPositionToLimit()
	{
		for(int i = 0; i < jaegers.Length; ++i)
		{
			// Each anchor must carry SCR_JBayJaegerPosLimit.
			jaegers[i].GetComponent<SCR_JBayJaegerPosLimit>().SetJaegerPositionToLimit();
		}
	}

	public GameObject GetSelectedJaegerObject()
	{
		// Returns the anchor, not the spawned display model.
		return jaegers[m_jaegerIndex];
	}
	
	/// <summary>
	/// One list per robot slot, nine in all, filled in Awake. It records every attached weapon
	/// instance so it can be destroyed before reattaching or on destroy. Field initializers run
	/// before Awake, so the array already exists when Awake fills it.
	/// </summary>
	private List<GameObject>[] m_currentlyEquippedWeapons = new List<GameObject>[9];
	
	public void UpdateAttachedWeapons()
	{
		UpdateAttachedWeapons(m_jaegerIndex);
	}
	
	/// <summary>
	/// Destroys and forgets the weapons recorded for index, then attaches fresh ones from the
	/// profile on a later frame.
	/// </summary>
	public void UpdateAttachedWeapons(int index)
	{
		//remove the weapons associated with the model first
		List<GameObject> listWeapons = m_currentlyEquippedWeapons[index];
		for(int i = 0; i < listWeapons.Count; i++)
		{
			if(listWeapons[i] != null)
			{
				Destroy(listWeapons[i]);
			}
		}
		listWeapons.Clear(); //this removes the items from the list, but doesnt destroy the game objects in them
		// Destroy takes effect at the end of the frame, and the coroutine's zero wait puts the new
		// attachment after that.
		StartCoroutine( WaitAndAttachWeapons(index) );
	}
	
	private IEnumerator WaitAndAttachWeapons(int index)
	{
		yield return new WaitForSeconds(0);	
		GameObject selectedJaeger = jaegers[index];
		AttachWeaponsToModel(selectedJaeger.transform, index);
		// Runs after attachment, so each new instance gets unit local scale and the anchor's
		// layer.
		FixWeaponsForJBay(index, selectedJaeger.layer);
	}
	
	/// <summary>
	/// Reads the profile's melee and ranged choices for jaegerIndex and loads the prefab for each
	/// level from Resources. Each instance is placed at a named anchor under model, tagged,
	/// parented and recorded in that robot's weapon list. A None choice attaches nothing of that
	/// kind.
	/// </summary>
	private void AttachWeaponsToModel(Transform model, int jaegerIndex)
	{
		PlayerProfile playerProfiler = TELBELOR_GameManager.Instance.m_playerProfile;
		TELBELOR_GameManager.OrderedMeleeWeapons orderedMeleeWeaponEquipped = (TELBELOR_GameManager.OrderedMeleeWeapons)playerProfiler.m_meleeWeaponsSelectedArray[jaegerIndex];
		TELBELOR_GameManager.MeleeWeaponType meleeWeaponName = TELBELOR_GameManager.GetMeleeTypeFromOrdered(orderedMeleeWeaponEquipped);
		TELBELOR_GameManager.ProjectileWeaponType rangeWeaponName = (TELBELOR_GameManager.ProjectileWeaponType)playerProfiler.m_rangeWeaponsSelectedArray[jaegerIndex];
		
		// Melee levels are indexed by the ordered melee value and ranged levels by the ranged type
		// value; a ranged type of value 2 reads rangeWeaponLevel[2].
		int meleeWeaponLevel = (meleeWeaponName == TELBELOR_GameManager.MeleeWeaponType.None) ? 0 : playerProfiler.meleeWeaponLevel[(int)orderedMeleeWeaponEquipped];
		int rangeWeaponLevel = (rangeWeaponName == TELBELOR_GameManager.ProjectileWeaponType.None) ? 0 : playerProfiler.rangeWeaponLevel[(int)rangeWeaponName];	
		Debug.Log("Projectile Level : " + rangeWeaponName + " " + rangeWeaponLevel);

		if(meleeWeaponName != TELBELOR_GameManager.MeleeWeaponType.None)
		{
			string pathLeft;
			string pathRight;

			// At level 2, PlasmaBlades loads "PFB_PlasmaBlades_L2_L 1" from the Resources root,
			// while every other melee type loads "melee/PFB_{type}_L2_L".
			if(meleeWeaponName == TELBELOR_GameManager.MeleeWeaponType.PlasmaBlades)
			{
				pathLeft = string.Format("PFB_{0}_L{1}_L 1", meleeWeaponName.ToString(), meleeWeaponLevel);
				pathRight = string.Format("PFB_{0}_L{1}_R 1", meleeWeaponName.ToString(), meleeWeaponLevel);
			}
			else
			{
				pathLeft = string.Format("melee/PFB_{0}_L{1}_L", meleeWeaponName.ToString(), meleeWeaponLevel);
				pathRight = string.Format("melee/PFB_{0}_L{1}_R", meleeWeaponName.ToString(), meleeWeaponLevel);
			}
			
			GameObject weaponLeft = Resources.Load(pathLeft) as GameObject;
			GameObject weaponRight = Resources.Load(pathRight) as GameObject;
			
			Transform meleeAnchorL = TELBELOR_GameManager.FindObject(model, "Melee_Weapon_Anchor_L").transform;
			Transform meleeAnchorR = TELBELOR_GameManager.FindObject(model, "Melee_Weapon_Anchor_R").transform;
			
			GameObject myWepLeft = Instantiate(weaponLeft, meleeAnchorL.position, meleeAnchorL.rotation) as GameObject;
			GameObject myWepRight = Instantiate(weaponRight, meleeAnchorR.position, meleeAnchorR.rotation) as GameObject;
			
			SetWeaponTag(myWepLeft);
			SetWeaponTag(myWepRight);
			
			myWepLeft.transform.parent = meleeAnchorL.transform;
			myWepRight.transform.parent = meleeAnchorR.transform;
			
			m_currentlyEquippedWeapons[jaegerIndex].Add(myWepLeft);
			m_currentlyEquippedWeapons[jaegerIndex].Add(myWepRight);

			weaponLeft = null;
			weaponRight = null;
			myWepLeft = null;
			myWepRight= null;
		}
			
		if(rangeWeaponName != TELBELOR_GameManager.ProjectileWeaponType.None)
		{
			Debug.Log("attaching : " + rangeWeaponLevel);
			TELBELOR_WeaponAnchorConfig wepConfig = model.GetComponent<TELBELOR_WeaponAnchorConfig>();
			
			// Anchor type C uses one centre prefab; any other type loads a left and right pair.
			if(wepConfig.m_weaponAnchorPoint == TELBELOR_WeaponAnchorConfig.AnchorPointType.C)
			{
				string pathC = string.Format("projectiles/PFB_{0}_L{1}_C", rangeWeaponName.ToString(), rangeWeaponLevel);
				GameObject weaponC_Jaeger = Resources.Load(pathC) as GameObject;
				Transform weaponAnchorC = TELBELOR_GameManager.FindObject(model, "Weapon_Anchor_C").transform;
				GameObject myWepC = Instantiate(weaponC_Jaeger, weaponAnchorC.position, weaponAnchorC.rotation) as GameObject;
				SetWeaponTag(myWepC);
				myWepC.transform.parent = weaponAnchorC.transform;
				m_currentlyEquippedWeapons[jaegerIndex].Add(myWepC);
				
				//if its the crimson typhoon, open the gates (we can actually do this via the animation but meh in future)
				if(jaegerIndex == 4)
				{
					Animation crimsonAnimation = model.GetComponentInChildren<Animation>();
					crimsonAnimation.Play("open");
				}
				weaponC_Jaeger = null;
				myWepC = null;
			}
			else
			{
				string pathLeft = string.Format("projectiles/PFB_{0}_L{1}_L", rangeWeaponName.ToString(), rangeWeaponLevel);
				string pathRight = string.Format("projectiles/PFB_{0}_L{1}_R", rangeWeaponName.ToString(), rangeWeaponLevel);
				
				GameObject weaponL_Jaeger = Resources.Load(pathLeft) as GameObject;
				GameObject weaponR_Jaeger = Resources.Load(pathRight) as GameObject;
				
				// The ranged pair shares the melee anchors with any melee weapons already attached
				// there.
				Transform weaponAnchorL = TELBELOR_GameManager.FindObject(model, "Melee_Weapon_Anchor_L").transform;
				Transform weaponAnchorR = TELBELOR_GameManager.FindObject(model, "Melee_Weapon_Anchor_R").transform;
				
				GameObject myWepL = Instantiate(weaponL_Jaeger, weaponAnchorL.position, weaponAnchorL.rotation) as GameObject;
				GameObject myWepR = Instantiate(weaponR_Jaeger, weaponAnchorR.position, weaponAnchorR.rotation) as GameObject;
				
				SetWeaponTag(myWepL);
				SetWeaponTag(myWepR);
				
				myWepL.transform.parent = weaponAnchorL.transform;
				myWepR.transform.parent = weaponAnchorR.transform;
				
				m_currentlyEquippedWeapons[jaegerIndex].Add(myWepL);
				m_currentlyEquippedWeapons[jaegerIndex].Add(myWepR);
				
				// Each ranged side prefab must contain an Animation with a clip named display.
				Animation mylAnimation = myWepL.GetComponentInChildren<Animation>();
				Animation myrAnimation = myWepR.GetComponentInChildren<Animation>();
				mylAnimation.Play("display");
				myrAnimation.Play("display");
				weaponL_Jaeger = null;
				weaponR_Jaeger = null;
				myWepL = null;
				myWepR = null;
			}
		}
	}
	
	private void SetWeaponTag(GameObject gameObj)
	{
		// GetComponentsInChildren includes the root's own Transform, so the object itself is
		// tagged along with every descendant.
		Transform[] weaponTransforms = gameObj.GetComponentsInChildren<Transform>();
		for(int i = 0; i < weaponTransforms.Length; i++)
		{
			weaponTransforms[i].gameObject.tag = "Weapon";
		}
	}
	
	private void FixWeaponsForJBay(int jaegerIndex, int jaegerLayer)
	{
		//scale local 1f
		foreach (GameObject gObj in m_currentlyEquippedWeapons[jaegerIndex])
		{
			gObj.transform.localScale = Vector3.one;
			
			TELBELOR_GameManager.MoveToLayer( gObj.transform, jaegerLayer );
			
		}
	}

	//called from SCR_GetCardOrStore when a Jaeger is unlocked, or delselected after viewing.
	public void UpdateAvailableJaegers(bool select = true)
	{
		//make all avail first
		foreach (TELBELOR_GameManager.PlayerType child in System.Enum.GetValues(typeof(TELBELOR_GameManager.PlayerType)))
		{
			// Anchors without a child named PurchaseBanner are skipped. Every found banner is
			// hidden before the per-card update decides which ones show again.
			if(child != TELBELOR_GameManager.PlayerType.Any && jaegers[(int)child].transform.Find("PurchaseBanner") != null)
			{
				jaegers[(int)child].transform.Find("PurchaseBanner").gameObject.SetActive(false);
			}
		}

		// With select false, only the banners refresh; the focused robot is not selected.
		if(select)
			setSelectedJaeger();

		//then update banners... based on whats unlocked..
		SCR_GetCardOrStore[] getCardsOrStoreinJaeger = transform.GetComponentsInChildren<SCR_GetCardOrStore>();
		foreach (SCR_GetCardOrStore scrGetCardors in getCardsOrStoreinJaeger)
		{
			scrGetCardors.UpdatePurchaseBanner();
		}

	}
	
	/// <summary>
	/// Besides retexturing the anchor, this rebuilds that robot's weapons, so every material change
	/// in ApplyMaterial also reattaches weapons.
	/// </summary>
	public void ApplyCustomColor(int jaegerIndex, Texture tex)
	{
		TELBELOR_GameManager.Instance.ApplyTextureToObject(jaegers[jaegerIndex], tex);
		UpdateAttachedWeapons(jaegerIndex);

	}

	public void ApplyMarkLightUpgrade(int jaegerIndex, Texture tex)
	{
		TELBELOR_GameManager.Instance.ApplyMakTextureToJaeger(jaegers[jaegerIndex], tex);
	}
	
	public void ResetJaegersToPosition()
	{
		// Reactivates every anchor except the focused one, which MoveSelectedJaegerAside never
		// hid, and lets that method run again.
		for(int i = 0; i < jaegers.Length; ++i)
		{
			if(i == m_jaegerIndex)
				continue;
			
			jaegers[i].SetActive(true);
		}
		m_isJaegerAside = false;
	}
	
	public void MoveSelectedJaegerAside()
	{
		if(m_isJaegerAside)
			return;
		
		m_isJaegerAside = true;
		for(int i = 0; i < jaegers.Length; ++i)
		{
			if(i == m_jaegerIndex)
				continue;
			
			jaegers[i].SetActive(false);
		}
	}
	
	public void MoveSelectedJaegerAsideRight()
	{
		jaegerBox.GetComponent<SwipeRecognizer>().UseSendMessage = false;
		// Tweens the focused anchor over 0.5 seconds to two units right of targetPosition, so a
		// targetPosition x of 4 ends at x 6. Unlike MoveSelectedJaegerAside, this does not set
		// m_isJaegerAside.
		iTween.MoveTo(jaegers[m_jaegerIndex], new Vector3(targetPosition.x + 2,targetPosition.y ,targetPosition.z), 0.5f);
		
		for(int i = 0; i < jaegers.Length; ++i)
		{
			if(i == m_jaegerIndex)
				continue;
			
			jaegers[i].SetActive(false);
		}
	}
	
	/// <summary>
	/// Used when the lock ends: the open tab stays disabled and every other tab becomes clickable.
	/// </summary>
	private void disableSelfEnableOthers()
	{
		buttons[actualButton].collider.enabled = false;
		
		for (int i = 0; i < buttons.Length; i++) 
		{
			if(i == actualButton)
				continue;
			buttons[i].collider.enabled = true;
		}
		// A robot the player does not own keeps its tabs locked.
		if(!TELBELOR_GameManager.Instance.IsJaegerUnlocked((TELBELOR_GameManager.PlayerType)m_jaegerIndex))
			FadeAndBlockJbayButtons(true);
	}
	
	private void disableAllButtons()
	{
		foreach (GameObject button in buttons) 
		{
			button.collider.enabled = false;
		}
	}
	
	public int getActualButton()
	{
		return actualButton;
	}

	public void setActualButton(int newActual)
	{
		actualButton = newActual;
	}

}
