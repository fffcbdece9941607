/*
 * Builds and runs a swipeable carousel of weapon cards for the selected player. ShowItemCards
 * destroys the old cards. After a short delay, WaitAndActivateCards builds one card per equippable
 * melee and ranged weapon found in the asset map, adds an unequip card, and gathers all children
 * into m_cardsList. Swipes call MoveItems, which picks the next active card with wraparound, shows
 * only that card at full scale, and locks further moves until the transition time has passed.
 * EquipMeleeCard and EquipProjectileCard pass a choice to the game manager and move the highlight
 * colour to the newly equipped card's name label.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SCR_ItemCardManager : MonoBehaviour {

	/// <summary>
	/// Index into m_cardsList of the card shown at full scale.
	/// </summary>
	protected int m_currentIndex;
	public List<Transform> cardsList {
		get {
			return m_cardsList;
		}
	}

	public int currentIndex 
	{
		get 
		{
			return m_currentIndex;
		}
	}

	public Object CardPrefab;
	public float m_transitionTime= 0.7f;
	public float CardDistance;   
	public UIButtonSound m_swipeSound; 

	/// <summary>
	/// Text colour for the name label of the equipped melee or ranged card; a label that loses the
	/// highlight is set back to white.
	/// </summary>
	public static Color s_selectedColor = new Color(254.0f/255.0f,125.0f/255.0f,0.0f/255.0f,1.0f);

	protected List<Transform> m_cardsList = new List<Transform>();

	/// <summary>
	/// Name labels of the highlighted melee and ranged cards, kept so the highlight can be cleared
	/// when another card is equipped.
	/// </summary>
	GameObject m_selectedMeleeCard;
	GameObject m_selectedRangedCard;

	/// <summary>
	/// Cleared at the start of MoveItems and set again after the transition delay, so swipes during
	/// a transition are ignored.
	/// </summary>
	protected bool m_canMoveWeaponCards = true;
	
	void Awake()
	{
		m_currentIndex = 0;
	}

	void OnEnable()
	{
		// Runs each time this object is enabled, not only the first time.
		SCR_JBayManager.Instance.SelectFocusedJaeger();
	}


	void OnSwipe( SwipeGesture myGesture ){

		// A right swipe steps to the next higher index and a left swipe to the next lower one; any
		// other direction leaves this at zero and nothing moves.
		int direction = 0;
		if( myGesture.Direction == FingerGestures.SwipeDirection.Right )
		{
			direction = 1;
		}
		else if( myGesture.Direction == FingerGestures.SwipeDirection.Left )
		{
			direction = -1;
		}

		if( direction != 0 && m_canMoveWeaponCards )
			MoveItems( direction );
	}

	void OnDrag( DragGesture gesture ){

	}

	void InitializeCardPositions()
	{
		// Children are collected in hierarchy order, so card indices follow creation order and the
		// unequip card comes last.
		foreach( Transform card  in transform)
		{
			m_cardsList.Add (card);
		}
	}

	/// <summary>
	/// Selects the card that direction leads to and collapses every other card to s_scaleZero.
	/// </summary>
	public virtual void MoveItems( int direction ) {
		m_canMoveWeaponCards = false;

		int newCardIndex = CalculateTarget( direction );
		// The early return must restore the move flag, because no unlock coroutine is started on
		// this path and swipes would otherwise stay blocked.
		if( m_currentIndex == newCardIndex )
		{
			m_canMoveWeaponCards = true;
			return;
		}


		// Inactive cards are skipped: m_currentIndex is moved to each inactive target, so the next
		// CalculateTarget call steps on from there in the same direction.
		while (!(m_cardsList[newCardIndex].gameObject.activeSelf)) 
		{
			if(direction == System.Int32.MaxValue)
			{ 
				direction = 0;
			}
			newCardIndex = CalculateTarget( direction );
			m_currentIndex = newCardIndex;

		}

		if( m_swipeSound != null )
			m_swipeSound.PlaySoundByScript();

		m_currentIndex = newCardIndex;
	
		
		GameObject card = null;
		
		// Change size of each card depending on the distance from the selected
		for( int i = 0; i < m_cardsList.Count; ++i )
		{
			card = m_cardsList[ i ].gameObject;
		
			bool smallCard = false;

			if( Mathf.Abs(newCardIndex - i) > 0 )
			{
                smallCard = true;
			}
			
			if( smallCard )
			{
                        card.transform.localScale = TELBELOR_GameManager.s_scaleZero;
			}
			else
			{
				card.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			}
		}

		// Movement unlocks 0.1 s after m_transitionTime; with the default of 0.7 that is 0.8 s.
		StartCoroutine (WaitAndActivateMovement (m_transitionTime)); 
		
	}

	IEnumerator WaitAndActivateMovement( float seconds ) {
		yield return new WaitForSeconds(seconds + 0.1f); 

		m_canMoveWeaponCards = true;
	}

	int CalculateTarget( int direction ) {
		// Int32.MaxValue asks for the middle card: with 5 cards and current index 4, direction
		// becomes 5/2 - 4 = -2, which gives index 2.
		if( direction == System.Int32.MaxValue ) {
			direction = m_cardsList.Count / 2 - m_currentIndex;
		}

		// Stepping past either end wraps around: with 5 cards, index 0 plus -1 sets direction to 4
		// and lands on 4, and index 4 plus 1 sets direction to -4 and lands on 0.
		if( ( m_currentIndex + direction ) < 0 )
			direction = m_cardsList.Count - 1;
		else if( ( m_currentIndex + direction ) > ( m_cardsList.Count - 1 ) )
			direction = -(m_cardsList.Count - 1);

		// The clamp bounds any sum the wrap rule leaves out of range; for example, index 1 plus -3
		// on 5 cards becomes 1 + 4 = 5 and is clamped to 4.
		int newCardIndex = Mathf.Clamp( m_currentIndex + direction,
		                        0,
		                        m_cardsList.Count - 1 );

		return newCardIndex;
	}


	/// <summary>
	/// Builds card data for the selected player, melee weapons first and then ranged, skipping None
	/// entries and any key the asset map lacks.
	/// </summary>
	List<SCR_WeaponsAssetsMap.WeaponInfo> GetFilteredWeaponsList()
	{
		TELBELOR_GameManager.PlayerType playerType = TELBELOR_GameManager.Instance.GetSelectedPlayer();

		TELBELOR_GameManager.ProjectileWeaponType[] filteredProjectileWeapons = TELBELOR_GameManager.Instance.GetEquippableProjectileWeaponsForJaeger(playerType);
		TELBELOR_GameManager.OrderedMeleeWeapons[] filteredMeleeWeapons = TELBELOR_GameManager.Instance.GetEquippableMeleeWeaponsForJaeger(playerType);
		SCR_WeaponsAssetsMap weaponMap = TELBELOR_GameManager.Instance.m_weaponsAssetManager;

		List<SCR_WeaponsAssetsMap.WeaponInfo> newList = new List<SCR_WeaponsAssetsMap.WeaponInfo>();


		foreach( TELBELOR_GameManager.OrderedMeleeWeapons melee in filteredMeleeWeapons )
		{
			if(melee == TELBELOR_GameManager.OrderedMeleeWeapons.None)
				continue;
            string key = melee.ToString();
            if (key.Contains("MK"))
            {
                // Everything from the first "MK" onward is cut from the enum name, so every mark
                // of a melee weapon shares one asset key prefix.
                key = key.Remove(key.IndexOf("MK"));
            }
			int playerLevel = TELBELOR_GameManager.Instance.m_playerProfile.meleeWeaponLevel[(int)melee];
            int actualLevel = playerLevel;
			// A stored level of 0 is looked up as level 1 so the card still finds its assets,
			// while actualLevel keeps 0 for the card's weaponLevel.
			if(playerLevel == 0)
                        playerLevel = 1;

			string weaponKey = key + "_L" + playerLevel;
            Debug.Log("melee key : " + weaponKey);
			if(weaponMap.m_weaponsAssetsMap.ContainsKey(weaponKey))
			{
                SCR_WeaponsAssetsMap.WeaponInfo weapon = weaponMap.m_weaponsAssetsMap[weaponKey];
                weapon.weaponLevel = actualLevel;
				newList.Add( weapon);
			}
		}
		
		foreach( TELBELOR_GameManager.ProjectileWeaponType projectile in filteredProjectileWeapons )
		{
			if(projectile == TELBELOR_GameManager.ProjectileWeaponType.None)
				continue;

            // Same level rule as melee, but ranged keys use the full enum name with no MK
            // stripping.
            int playerLevel = TELBELOR_GameManager.Instance.m_playerProfile.rangeWeaponLevel[(int)projectile];
            int actualLevel = playerLevel;
			if(playerLevel == 0)
				playerLevel = 1;
			
			string weaponKey = projectile.ToString() + "_L" + playerLevel;
            Debug.Log("key : " + weaponKey);
            if (weaponMap.m_weaponsAssetsMap.ContainsKey(weaponKey))
			{
                Debug.Log("key found");
                SCR_WeaponsAssetsMap.WeaponInfo weapon = weaponMap.m_weaponsAssetsMap[weaponKey];
                weapon.weaponLevel = actualLevel;
				newList.Add( weapon);
			}
		}

		return newList;
	}

	void CreateItemCards() {

		List<SCR_WeaponsAssetsMap.WeaponInfo> itemsInfo = GetFilteredWeaponsList ();


		foreach( SCR_WeaponsAssetsMap.WeaponInfo item in itemsInfo ) {

			// CardPrefab must carry SCR_ItemCardInfo on its root, since every card is filled
			// through it.
			GameObject itemCard = (GameObject)Instantiate (CardPrefab);

			itemCard.GetComponent<SCR_ItemCardInfo>().UpdateCardInfo( item );

			// Parenting under this transform is what lets InitializeCardPositions pick the card
			// up.
			itemCard.transform.parent = transform;
			itemCard.transform.localPosition = Vector3.zero;
			itemCard.transform.localScale = Vector3.one;

            TELBELOR_GameManager.OrderedMeleeWeapons targetMeleeWeapon = itemCard.GetComponent<SCR_ItemCardInfo>().m_meleeWeaponIndex;
            TELBELOR_GameManager.ProjectileWeaponType targetProjectileWeapon = itemCard.GetComponent<SCR_ItemCardInfo>().m_projectileWeaponIndex;

            if (targetMeleeWeapon != TELBELOR_GameManager.OrderedMeleeWeapons.None)
            {
                // The ordered melee enum is converted to the melee type before comparing it with
                // the one the game manager reports as selected.
                if (TELBELOR_GameManager.GetMeleeTypeFromOrdered(targetMeleeWeapon) == TELBELOR_GameManager.Instance.GetSelectedMeleeWeapon())
                {
                    UILabel itemName = itemCard.transform.Find("Font_Resize/Label_ItemName").GetComponent<UILabel>();
                    itemName.color = SCR_ItemCardManager.s_selectedColor;
                    m_selectedMeleeCard = itemName.gameObject;
                }
            }
            else if (targetProjectileWeapon != TELBELOR_GameManager.ProjectileWeaponType.None)
            {
                // Ranged cards get the ranged background sprite whether or not they are equipped.
                UISprite itemSprName = itemCard.transform.Find("Background Card").GetComponent<UISprite>();
                itemSprName.spriteName = "card_ranged_bg";
            if (targetProjectileWeapon == TELBELOR_GameManager.Instance.GetSelectedWeapon())
                {
                    UILabel itemName = itemCard.transform.Find("Font_Resize/Label_ItemName").GetComponent<UILabel>();
                    itemName.color = SCR_ItemCardManager.s_selectedColor;
                    m_selectedRangedCard = itemName.gameObject;
                }
            }
        }

        // The unequip card is added after all weapon cards, so it ends up last in m_cardsList.
        Object cardPrefab = Resources.Load("UnequipCard");
        GameObject unequipCard = (GameObject)Instantiate(cardPrefab);

        unequipCard.transform.parent = transform;
        unequipCard.transform.localPosition = Vector3.zero;
        unequipCard.transform.localScale = Vector3.one;

        InitializeCardPositions();
	}
	
	void ClearCardsList( ) {
		// Destroy takes effect at the end of the frame, so these children still sit under the
		// transform for now; the delay in ShowItemCards lets them go before the new cards are
		// gathered.
		for( int i = 0; i < transform.childCount; ++i )
		{
			Destroy( transform.GetChild( i ).gameObject );
		}
		
		m_cardsList.Clear();
		m_currentIndex = 0;
	}

	/// <summary>
	/// Equips through the game manager, then moves the highlight: the old label turns white and
	/// nameLabel, if given, takes the selected colour. A null nameLabel leaves the old label white
	/// but still recorded.
	/// </summary>
	public void EquipMeleeCard( TELBELOR_GameManager.OrderedMeleeWeapons index, int level, GameObject nameLabel)
	{ 
		TELBELOR_GameManager.Instance.OnSelectWeaponMelee( index,level );
        if (m_selectedMeleeCard != null)
        {
            m_selectedMeleeCard.GetComponent<UILabel>().color = Color.white;
        }
                if (nameLabel != null)
                {
                        m_selectedMeleeCard = nameLabel;
                        m_selectedMeleeCard.GetComponent<UILabel>().color = SCR_ItemCardManager.s_selectedColor;
                }
	}

	public void EquipProjectileCard( TELBELOR_GameManager.ProjectileWeaponType index, int level, GameObject nameLabel)
	{
		TELBELOR_GameManager.Instance.OnSelectWeapon( index,level );
        if (m_selectedRangedCard != null)
        {
            m_selectedRangedCard.GetComponent<UILabel>().color = Color.white;
        }
                if (nameLabel != null)
                {
                        m_selectedRangedCard = nameLabel;
                        m_selectedRangedCard.GetComponent<UILabel>().color = SCR_ItemCardManager.s_selectedColor;
                }
	}

	public void ShowItemCards() {
		// The parent is activated first because a coroutine cannot start on an inactive object.
		transform.parent.gameObject.SetActive( true );

        ClearCardsList();

		StartCoroutine( WaitAndActivateCards( 0.1f ) );
	}
	
	IEnumerator WaitAndActivateCards( float seconds ) {
		yield return new WaitForSeconds( seconds );

        CreateItemCards ();
        
        m_canMoveWeaponCards = true;

		// Starting at 1 and moving by -1 makes target 0 differ from the current index, so
		// MoveItems does not return early and the first card is shown alone.
		m_currentIndex = 1;
		
		MoveItems( -1 );
	}

	/// <summary>
	/// Turns the buttons of a card's SCR_ItemCardInfo back on after a delay.
	/// </summary>
	IEnumerator WaitAndEnableButtons( GameObject item, float time )
	{
		yield return new WaitForSeconds (time);
		item.GetComponent<SCR_ItemCardInfo> ().SetEnableButtons (true);
	}

	/// <summary>
	/// Sets the card at index active or inactive after a delay; MoveItems skips inactive cards.
	/// </summary>
	IEnumerator WaitAndSetCardActive( int index, bool active, float time )
	{
		yield return new WaitForSeconds (time);
		m_cardsList [index].gameObject.SetActive (active);
	}

    void OnDestroy()
    {
        // References are dropped when this component is destroyed.
        CardPrefab = null;
        m_swipeSound = null;
        m_cardsList = null;
        m_selectedMeleeCard = null;
        m_selectedRangedCard = null;

    }
}
