/*
 * Runs the custom match screen, which is built from three NGUI scrolling lists for jaeger, kaiju
 * and level. Each frame Update reads the object that each UICenterOnChild has centered, maps its
 * name to a player, enemy or location value and passes the choice to the game manager. The jaeger
 * and kaiju handlers redo their work only when the choice changes, tracked in m_lastSelectedJaeger
 * and m_lastKaijuSelected. Each handler records whether its pick is unlocked, and
 * UpdateDeployButton allows deploying only when both are. Start caches the profile and scrolls the
 * jaeger list to the saved jaeger before Update needs either.
 */
using UnityEngine;
using System;

public class SCR_CustomMatchManager : MonoBehaviour {

	public UIDraggablePanel _dragJaegers;
	public UIDraggablePanel _dragKaijus;
	public UIDraggablePanel	_dragLevels;
	public UICenterOnChild _jaegerSelected;
	public UICenterOnChild _kaijuSelected;
	public UICenterOnChild _levelSelected;
	public UILabel _jaegerName;
	public UILabel _kaijuName;
	public UILabel _levelName;
	public UILabel _levelGuns;
	public UILabel _levelMelee;
	public UIGrid _gridGuns;
	public UIGrid _gridMelee;
	public UIGrid _gridKaijuCat;
	public GameObject _lockJaeger;
	public GameObject _lockKaiju;
	public GameObject _deployButton;
	public GameObject _deployButtonEffect;
	/// <summary>
	/// _meleeWeapons holds three slots per jaeger and _gunsWeapons two. Both must be at least as
	/// long as the profile's melee and range level arrays, because the hide loops index them by
	/// those lengths.
	/// </summary>
	public GameObject[] _meleeWeapons;
	public GameObject[] _gunsWeapons;
	/// <summary>
	/// Selection markers; the last entry in each array is the one shown when the stored selection
	/// is 999.
	/// </summary>
	public GameObject[] _selectedMeleeWeapon;
	public GameObject[] _selectedGunWeapon;
	/// <summary>
	/// KaijuProfile reads indices 0 to 4, so at least five toggles are needed.
	/// </summary>
	public Collider[] _kaijuCats; // 1 to 5
	PlayerProfile m_profile;
	/// <summary>
	/// Unlock state of the current jaeger and kaiju; UpdateDeployButton needs both to be true, and
	/// both start false.
	/// </summary>
	bool m_jaegerCanDeploy;
	bool m_kaijuCanDeploy;
	/// <summary>
	/// Starting at Any makes the first real pick count as a change, so labels, locks and weapon
	/// rows are filled on the first Update.
	/// </summary>
	TELBELOR_GameManager.EnemyType m_lastKaijuSelected = TELBELOR_GameManager.EnemyType.Any;
	TELBELOR_GameManager.PlayerType m_lastSelectedJaeger = TELBELOR_GameManager.PlayerType.Any;
	/// <summary>
	/// Set in Awake; Instance returns the last manager to wake.
	/// </summary>
	private static SCR_CustomMatchManager m_instance = null;
	public static SCR_CustomMatchManager Instance
	{
		get	{ return m_instance ; }
	}
	void Awake()
	{
		m_instance = this;
	}
	// Use this for initialization
	void Start ()
	{
		// Start runs before the first Update, so m_profile is ready when the setters read it.
		m_profile = TELBELOR_GameManager.Instance.m_playerProfile;
		CheckUsedJaeger();
		ResetGrids();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Polled every frame. The jaeger and kaiju setters act only on a change, while
		// SetLevelName reapplies the location each frame.
		SetJaegerName();
		SetKaiju();
		SetLevelName();
	}

	/// <summary>
	/// Finds the list child whose name maps to the profile's saved jaeger. It drags the panel left
	/// by 500 for each position before that child, taking the position from the leading number of
	/// the name: "3 Yukon Brawler" gives 3, a move of -1000 on x.
	/// </summary>
	void CheckUsedJaeger()
	{
		// Go through all childrens of the Jaeger List (uici) and find out wich elements contains the last selected jaeger on nguitools
		for (int x = 0; x < _jaegerSelected.gameObject.transform.childCount; x++)
		{
			if((int)GetPlayerTypeForName(_jaegerSelected.gameObject.transform.GetChild(x).name) == m_profile.jaegerSelected)
			{
				// We get the number of jaeger name
				string[] nameWords = _jaegerSelected.gameObject.transform.GetChild(x).name.Split(' ');
				// Only the matching child's name is parsed, and it must start with an integer or
				// Convert.ToInt32 throws.
				int nameNumberJaeger = Convert.ToInt32(nameWords[0]);
				// Move the content item of jaeger selection by he index of the jaeger
				_dragJaegers.MoveRelative(new Vector3(-500*(nameNumberJaeger-1), 0, 0));
			}
		}
		// After move the Panel, need to center Panel for check centered object
		_dragJaegers.GetComponentInChildren<UICenterOnChild>().Recenter();
	}

	void ResetGrids()
	{
		// After all of checks i need to center all grids to apply new values
		_jaegerSelected.Recenter();
		_kaijuSelected.Recenter();
		_levelSelected.Recenter();
	}

	void SetJaegerName()
	{
		TELBELOR_GameManager.PlayerType myPlayer = TELBELOR_GameManager.PlayerType.CoyoteTango; // defaul

		myPlayer = GetPlayerTypeForName(_jaegerSelected.centeredObject.name);

		if(myPlayer != m_lastSelectedJaeger)
		{
			m_lastSelectedJaeger = myPlayer;

			// Only an unlocked jaeger becomes the game manager's selected player. A locked one
			// still gets its name, lock icon and weapon rows, but the previous selection stays.
			if(m_profile.IsJaegerUnlocked((int)myPlayer))
			{
				m_jaegerCanDeploy = true;
				_lockJaeger.SetActive(false);
				UpdateDeployButton();

				TELBELOR_GameManager.Instance.SetSelectedPlayer(myPlayer);
			}
			else
			{
				m_jaegerCanDeploy = false;
				_lockJaeger.SetActive(true);
				UpdateDeployButton();
			}

			_jaegerName.text = Localization.Localize("Jaeger_Name_" + myPlayer.ToString());

			// The enum value indexes the weapon slots: value n owns melee slots 3n to 3n+2 and gun
			// slots 2n and 2n+1, so value 2 shows melee 6, 7, 8 and guns 4, 5.
			int jaegerNumber = (int) myPlayer;

			// Hide All Weapons
			for(int i=0; i<TELBELOR_GameManager.Instance.m_playerProfile.meleeWeaponLevel.Length; i++)
			{
				_meleeWeapons[i].SetActive(false);
			}

			for(int i=0; i<TELBELOR_GameManager.Instance.m_playerProfile.rangeWeaponLevel.Length; i++)
			{
				_gunsWeapons[i].SetActive(false);
			}

			MeleeDisplayBehavior(jaegerNumber*3);
			MeleeDisplayBehavior((jaegerNumber*3)+1);
			MeleeDisplayBehavior((jaegerNumber*3)+2);
			GunsDisplayBehavior(jaegerNumber*2);
			GunsDisplayBehavior((jaegerNumber*2)+1);

			// The set of active children changed, so both grids are asked to lay themselves out
			// again.
			_gridGuns.repositionNow = true;
			_gridMelee.repositionNow = true;

			UpdateSelectedMelee();
			UpdateSelectedGun();
		}
	}

	/// <summary>
	/// Level 0 counts as not owned: the label is blanked, the first collider found is disabled and
	/// the slot drops to half alpha at once. Any other level is shown as text, with the slot
	/// clickable and opaque. Only the first UILabel and the first Collider found are touched,
	/// inactive ones included.
	/// </summary>
	void MeleeDisplayBehavior(int weaponNumber)
	{
		_meleeWeapons[weaponNumber].SetActive(true);
		int lvl = m_profile.meleeWeaponLevel[weaponNumber];

		if(lvl == 0)
		{
			_meleeWeapons[weaponNumber].GetComponentsInChildren<UILabel>(true)[0].text = string.Empty;
			_meleeWeapons[weaponNumber].GetComponentsInChildren<Collider>(true)[0].enabled = false;

			TweenAlpha.Begin(_meleeWeapons[weaponNumber], 0, 0.5f);
		}
		else
		{
			_meleeWeapons[weaponNumber].GetComponentsInChildren<UILabel>(true)[0].text = lvl.ToString();
			_meleeWeapons[weaponNumber].GetComponentsInChildren<Collider>(true)[0].enabled = true;

			TweenAlpha.Begin(_meleeWeapons[weaponNumber], 0f, 1f);
		}

	}

	/// <summary>
	/// Same rules as MeleeDisplayBehavior, applied to gun slots and range weapon levels.
	/// </summary>
	void GunsDisplayBehavior(int weaponNumber)
	{
		_gunsWeapons[weaponNumber].SetActive(true);
		int lvl = m_profile.rangeWeaponLevel[weaponNumber];

		if(lvl == 0)
		{
			_gunsWeapons[weaponNumber].GetComponentsInChildren<UILabel>(true)[0].text = string.Empty;
			_gunsWeapons[weaponNumber].GetComponentsInChildren<Collider>(true)[0].enabled = false;

			TweenAlpha.Begin(_gunsWeapons[weaponNumber], 0, 0.5f);
		}
		else
		{
			_gunsWeapons[weaponNumber].GetComponentsInChildren<UILabel>(true)[0].text = lvl.ToString();
			_gunsWeapons[weaponNumber].GetComponentsInChildren<Collider>(true)[0].enabled = true;

			TweenAlpha.Begin(_gunsWeapons[weaponNumber], 0f, 1f);
		}
	}

	/// <summary>
	/// Redraws the five slots of m_lastSelectedJaeger from the current profile levels without
	/// hiding the others, so SetJaegerName must have run first.
	/// </summary>
	public void MeleeGunsUpdate()
	{
		int jaegerNumber = (int) m_lastSelectedJaeger;

		MeleeDisplayBehavior(jaegerNumber*3);
		MeleeDisplayBehavior((jaegerNumber*3)+1);
		MeleeDisplayBehavior((jaegerNumber*3)+2);
		GunsDisplayBehavior(jaegerNumber*2);
		GunsDisplayBehavior((jaegerNumber*2)+1);
	}

	/// <summary>
	/// The label and the marker use different tests. The label is blank for any selection at or
	/// past the last marker index, while the last marker shows only for exactly 999, and any other
	/// value picks the marker at that index. With four markers, selection 2 shows melee level 2 and
	/// marker 2, while 999 blanks the label and shows marker 3.
	/// </summary>
	public void UpdateSelectedMelee()
	{
		if(m_profile.meleeWeaponSelected >= _selectedMeleeWeapon.Length-1) // last weapon is auto
		{
			_levelMelee.text = string.Empty;
		}
		else
		{
			_levelMelee.text =  m_profile.meleeWeaponLevel[m_profile.meleeWeaponSelected].ToString();
		}

		for(int i=0; i<_selectedMeleeWeapon.Length; i++)
		{
			_selectedMeleeWeapon[i].SetActive(false);
		}

		if(m_profile.meleeWeaponSelected == 999)
		{
			_selectedMeleeWeapon[_selectedMeleeWeapon.Length-1].SetActive(true);
		}
		else
		{
			_selectedMeleeWeapon[m_profile.meleeWeaponSelected].SetActive(true);
		}
	}

	/// <summary>
	/// Same logic as UpdateSelectedMelee, using rangeWeaponSelected and rangeWeaponLevel.
	/// </summary>
	public void UpdateSelectedGun()
	{
		if(m_profile.rangeWeaponSelected >= _selectedGunWeapon.Length-1) // last weapon is auto
		{
			_levelGuns.text = string.Empty;
		}
		else
		{
			_levelGuns.text =  m_profile.rangeWeaponLevel[m_profile.rangeWeaponSelected].ToString();
		}

		for(int i=0; i<_selectedGunWeapon.Length; i++)
		{
			_selectedGunWeapon[i].SetActive(false);
		}

		if(m_profile.rangeWeaponSelected == 999)
		{
			_selectedGunWeapon[_selectedGunWeapon.Length-1].SetActive(true);
		}
		else
		{
			_selectedGunWeapon[m_profile.rangeWeaponSelected].SetActive(true);
		}
	}

	/// <summary>
	/// Matches names exactly, and an unmatched name falls back to Axehead. The result is never Any,
	/// so the first call always differs from the initial m_lastKaijuSelected and runs KaijuProfile.
	/// </summary>
	void SetKaiju()
	{
		TELBELOR_GameManager.EnemyType _myKaiju = TELBELOR_GameManager.EnemyType.Axehead;

		if(_kaijuSelected.centeredObject.name == "1 Axehead")
		{
			_myKaiju = TELBELOR_GameManager.EnemyType.Axehead;
		}
		else if(_kaijuSelected.centeredObject.name == "2 Mutavore")
		{
			_myKaiju = TELBELOR_GameManager.EnemyType.Mutavore;
		}
		else if(_kaijuSelected.centeredObject.name == "3 Onibaba")
		{
			_myKaiju = TELBELOR_GameManager.EnemyType.Onibaba;
		}
		else if(_kaijuSelected.centeredObject.name == "4 Leatherback")
		{
			_myKaiju = TELBELOR_GameManager.EnemyType.Leatherback;
		}
		else if(_kaijuSelected.centeredObject.name == "5 Knifehead")
		{
			_myKaiju = TELBELOR_GameManager.EnemyType.Knifehead;
		}
		else if(_kaijuSelected.centeredObject.name == "6 Otachi")
		{
			_myKaiju = TELBELOR_GameManager.EnemyType.Otachi;
		}
		else if(_kaijuSelected.centeredObject.name == "7 Raiju")
		{
			_myKaiju = TELBELOR_GameManager.EnemyType.Raiju;
		}
		else if(_kaijuSelected.centeredObject.name == "8 Scunner")
		{
			_myKaiju = TELBELOR_GameManager.EnemyType.Scunner;
		}
		else if(_kaijuSelected.centeredObject.name == "9 Slattern")
		{
			_myKaiju = TELBELOR_GameManager.EnemyType.Slattern;
		}

		if(_myKaiju != m_lastKaijuSelected)
		{
			TELBELOR_GameManager.Instance.SetSelectedEnemy(_myKaiju);
			m_lastKaijuSelected = _myKaiju;
			KaijuProfile(_myKaiju);
		}

	}

	/// <summary>
	/// There is no change check here, so SetSelectedLocation runs every frame with a location and a
	/// stage from 1 to 6. An unmatched name leaves both the label and the selection as they were.
	/// </summary>
	void SetLevelName()
	{
		if(_levelSelected.centeredObject.name == "01 Sydney 1")
		{
			_levelName.text = "SYDNEY 1";
			TELBELOR_GameManager.Instance.SetSelectedLocation(TELBELOR_GameManager.LocationType.Sydney, 1);
		}
		else if(_levelSelected.centeredObject.name == "02 Sydney 2")
		{
			_levelName.text = "SYDNEY 2";
			TELBELOR_GameManager.Instance.SetSelectedLocation(TELBELOR_GameManager.LocationType.Sydney, 2);
		}
		else if(_levelSelected.centeredObject.name == "03 Sydney 3")
		{
			_levelName.text = "SYDNEY 3";
			TELBELOR_GameManager.Instance.SetSelectedLocation(TELBELOR_GameManager.LocationType.Sydney, 3);
		}
		else if(_levelSelected.centeredObject.name == "04 Sydney 4")
		{
			_levelName.text = "SYDNEY 4";
			TELBELOR_GameManager.Instance.SetSelectedLocation(TELBELOR_GameManager.LocationType.Sydney, 4);
		}
		else if(_levelSelected.centeredObject.name == "05 Sydney 5")
		{
			_levelName.text = "SYDNEY 5";
			TELBELOR_GameManager.Instance.SetSelectedLocation(TELBELOR_GameManager.LocationType.Sydney, 5);
		}
		else if(_levelSelected.centeredObject.name == "06 Sydney 6")
		{
			_levelName.text = "SYDNEY 6";
			TELBELOR_GameManager.Instance.SetSelectedLocation(TELBELOR_GameManager.LocationType.Sydney, 6);
		}
		else if(_levelSelected.centeredObject.name == "07 HongKong 1")
		{
			_levelName.text = "HONG KONG 1";
			TELBELOR_GameManager.Instance.SetSelectedLocation(TELBELOR_GameManager.LocationType.HongKong, 1);
		}
		else if(_levelSelected.centeredObject.name == "08 HongKong 2")
		{
			_levelName.text = "HONG KONG 2";
			TELBELOR_GameManager.Instance.SetSelectedLocation(TELBELOR_GameManager.LocationType.HongKong, 2);
		}
		else if(_levelSelected.centeredObject.name == "09 HongKong 3")
		{
			_levelName.text = "HONG KONG 3";
			TELBELOR_GameManager.Instance.SetSelectedLocation(TELBELOR_GameManager.LocationType.HongKong, 3);
		}
		else if(_levelSelected.centeredObject.name == "10 HongKong 4")
		{
			_levelName.text = "HONG KONG 4";
			TELBELOR_GameManager.Instance.SetSelectedLocation(TELBELOR_GameManager.LocationType.HongKong, 4);
		}
		else if(_levelSelected.centeredObject.name == "11 HongKong 5")
		{
			_levelName.text = "HONG KONG 5";
			TELBELOR_GameManager.Instance.SetSelectedLocation(TELBELOR_GameManager.LocationType.HongKong, 5);
		}
		else if(_levelSelected.centeredObject.name == "12 HongKong 6")
		{
			_levelName.text = "HONG KONG 6";
			TELBELOR_GameManager.Instance.SetSelectedLocation(TELBELOR_GameManager.LocationType.HongKong, 6);
		}
		else if(_levelSelected.centeredObject.name == "13 SanFrancisco 1")
		{
			_levelName.text = "SAN FRANCISCO 1";
			TELBELOR_GameManager.Instance.SetSelectedLocation(TELBELOR_GameManager.LocationType.SanFrancisco, 1);
		}
		else if(_levelSelected.centeredObject.name == "14 SanFrancisco 2")
		{
			_levelName.text = "SAN FRANCISCO 2";
			TELBELOR_GameManager.Instance.SetSelectedLocation(TELBELOR_GameManager.LocationType.SanFrancisco, 2);
		}
		else if(_levelSelected.centeredObject.name == "15 SanFrancisco 3")
		{
			_levelName.text = "SAN FRANCISCO 3";
			TELBELOR_GameManager.Instance.SetSelectedLocation(TELBELOR_GameManager.LocationType.SanFrancisco, 3);
		}
		else if(_levelSelected.centeredObject.name == "16 SanFrancisco 4")
		{
			_levelName.text = "SAN FRANCISCO 4";
			TELBELOR_GameManager.Instance.SetSelectedLocation(TELBELOR_GameManager.LocationType.SanFrancisco, 4);
		}
		else if(_levelSelected.centeredObject.name == "17 SanFrancisco 5")
		{
			_levelName.text = "SAN FRANCISCO 5";
			TELBELOR_GameManager.Instance.SetSelectedLocation(TELBELOR_GameManager.LocationType.SanFrancisco, 5);
		}
		else if(_levelSelected.centeredObject.name == "18 SanFrancisco 6")
		{
			_levelName.text = "SAN FRANCISCO 6";
			TELBELOR_GameManager.Instance.SetSelectedLocation(TELBELOR_GameManager.LocationType.SanFrancisco, 6);
		}

	}

	void KaijuProfile(TELBELOR_GameManager.EnemyType type)
	{
		#region lock test
		// kaijuMaxLevelFighted serves both as the unlock test, with 0 meaning locked, and as the
		// count of categories that can be picked below.
		if(m_profile.kaijuMaxLevelFighted[(int)type] == 0)
		{
			m_kaijuCanDeploy = false;
			_lockKaiju.SetActive(true);
			UpdateDeployButton();
		}
		else
		{
			m_kaijuCanDeploy = true;
			_lockKaiju.SetActive(false);
			UpdateDeployButton();
		}
		#endregion
		_kaijuName.text = Localization.Localize("Kaiju_Name_" + type.ToString());

		

		// Check what level are unlocked by the same kaiju
		int minToShow = (TELBELOR_GameManager.Instance.GetMinEnemyCategory(type)-1);

		#region radio buttons Enable/disable

		for(int i=0; i<5; i++)
		{
			if(i < minToShow )
			{
				_kaijuCats[i].gameObject.SetActive(false);
			}
			else
			{
				_kaijuCats[i].gameObject.SetActive(true);
			}
		}
		#endregion

		bool cat1st = true;

		// With a minimum category of 2 and a max fought level of 4, toggle 0 is hidden, toggles 1
		// to 3 are clickable and opaque, toggle 4 is dimmed to 0.25, and toggle 1 is checked,
		// selecting category 2.
		for(int i=minToShow; i<5; i++) // radio buttons are 1st to last
		{
			if(i < m_profile.kaijuMaxLevelFighted[(int)type]) // enable clicks
			{
				_kaijuCats[i].enabled = true;
				TweenAlpha.Begin(_kaijuCats[i].transform.gameObject, 0, 1f); // Remove transparency

				// Only the lowest enabled toggle is checked and sent as category i+1; when no
				// toggle is enabled, no category is set here.
				if(cat1st)
				{
					cat1st = false;
					UICheckbox radio = _kaijuCats[i].gameObject.GetComponent<UICheckbox>();
					radio.isChecked = true;
					TELBELOR_GameManager.Instance.SetSelectedEnemyCategory(i+1);
				}
			}
			else // Disable Clicks
			{
				_kaijuCats[i].enabled = false;
				TweenAlpha.Begin(_kaijuCats[i].transform.gameObject, 0, 0.25f); // Add transparency
			}
		}



		TELBELOR_GameManager.Instance.SetSelectedEnemy(type);
	}

	/// <summary>
	/// Both handlers call this after updating their own flag. Because m_kaijuCanDeploy starts
	/// false, the button stays off until KaijuProfile has run for an unlocked kaiju.
	/// </summary>
	void UpdateDeployButton()
	{
		if(m_kaijuCanDeploy && m_jaegerCanDeploy)
		{
			_deployButton.GetComponent<Collider>().enabled = true;
			_deployButtonEffect.SetActive(true);
			TweenAlpha.Begin(_deployButton, 0, 1);
		}
		else
		{
			_deployButton.GetComponent<Collider>().enabled = false;
			_deployButtonEffect.SetActive(false);
			TweenAlpha.Begin(_deployButton, 0, 0.5f);
		}
	}

	/// <summary>
	/// Names must match the list children exactly, number prefix included; any other name maps to
	/// Any.
	/// </summary>
	TELBELOR_GameManager.PlayerType GetPlayerTypeForName(string _jaegerName)
	{
		if(_jaegerName == "1 Coyote Tango")
		{
			return TELBELOR_GameManager.PlayerType.CoyoteTango;
		}
		else if(_jaegerName == "2 Romeo Blue")
		{
			return TELBELOR_GameManager.PlayerType.RomeoBlue;
		}
		else if(_jaegerName ==  "3 Yukon Brawler")
		{
			return TELBELOR_GameManager.PlayerType.BrawlerYukon;
		}
		else if(_jaegerName == "4 Crimson Typhoon")
		{
			return TELBELOR_GameManager.PlayerType.CrimsonTyphoon;
		}
		else if(_jaegerName == "5 Horizon Brave")
		{
			return TELBELOR_GameManager.PlayerType.HorizonBrave;
		}
		else if(_jaegerName == "6 Gipsy Danger")
		{
			return TELBELOR_GameManager.PlayerType.GipsyDanger;
		}
		else if(_jaegerName == "7 Tacit Ronin")
		{
			return TELBELOR_GameManager.PlayerType.TacitRonin;
		}
		else if(_jaegerName == "8 Cherno Alpha")
		{
			return TELBELOR_GameManager.PlayerType.ChernoAlpha;
		}
		else if(_jaegerName == "9 Striker Eureka")
		{
			return TELBELOR_GameManager.PlayerType.StrikerEureka;
		}
		else
		{
			return TELBELOR_GameManager.PlayerType.Any;
		}
	}

	void OnDestroy()
	{
		_dragJaegers = null;
		_dragKaijus = null;
		_dragLevels = null;
		_jaegerSelected = null;
		_kaijuSelected = null;
		_levelSelected = null;
		_jaegerName = null;
		_kaijuName = null;
		_levelName = null;
		_levelGuns = null;
		_levelMelee = null;
		_gridGuns = null;
		_gridMelee = null;
		_gridKaijuCat = null;
		_lockJaeger = null;
		_lockKaiju = null;
		_deployButton = null;
		_deployButtonEffect = null;
		_meleeWeapons = null;
		_gunsWeapons = null;
		_selectedMeleeWeapon = null;
		_selectedGunWeapon = null;
		_kaijuCats = null;
	}
}
