using UnityEngine;

/// <summary>
/// Shows the selected player model with its chosen melee and projectile weapons attached, for
/// preview.
/// </summary>
public class TELBELOR_WeaponPreview : MonoBehaviour {
	
	public enum ProjectileWeaponType
	{
		MortarCannon = 0,
		
		EnergyCasterMK1, 
		GatlingGun,
		EnergyCasterMK2,
		DarkMatterOrbCannon,
		PlasmaCannon,
		FlameThrower,
		EnergyCasterMK4,
		RocketLauncher,
		PulseCannon,
		
		None
	};
	
	public enum MeleeWeaponType
	{
		TwinBlades = 0,
		
		SerratedBlades, 
		PlasmaBlades, 
		PowerKnuckles,
		SingleBlade,
		Chainsaw,
		CircularSaw,
		TigerClaws,
		RetractileSword,
		ExplosiveFists,
		
		None
	};
	
	public enum PlayerType
	{
		Striker = 0,
		Coyote,
		Cherno,
		Gipsy,
		Crimson,
		
		None
	};
	
	int m_MeleeWeaponLevelUnlocked;

	[HideInInspector] public GameObject m_weaponObj;
	[HideInInspector] public GameObject m_weaponObjRight;
	[HideInInspector] public GameObject m_weaponMeleeLeftObj,m_weaponMeleeRightObj;

	GameObject m_player;
	GameObject m_jaegers;

	public int m_selectedMeleeWeaponLevel = 1;
	public ProjectileWeaponType m_selectedWeapon = ProjectileWeaponType.None;
	public int m_selectedWeaponLevel = 1;
	public MeleeWeaponType m_selectedWeaponMelee =  MeleeWeaponType.None;
	public PlayerType m_selectedPlayer =  PlayerType.None;

	void Start () {
		
		m_jaegers = GameObject.Find("Jaegers");
		
		// m_player is left unset when m_selectedPlayer is None, and the call after these checks
		// needs it set.
		if (m_selectedPlayer == PlayerType.Cherno) {
			m_player = m_jaegers.transform.Find("PFB_Cherno_Transition_01").gameObject;
		}
		if (m_selectedPlayer == PlayerType.Coyote) {
			m_player = m_jaegers.transform.Find("PFB_Coyote_Transition_01").gameObject;
		}
		if (m_selectedPlayer == PlayerType.Crimson) {
			m_player = m_jaegers.transform.Find("PFB_Crimson_Transition_01").gameObject;
		}
		if (m_selectedPlayer == PlayerType.Gipsy) {
			m_player = m_jaegers.transform.Find("PFB_Gipsy_Transition_01").gameObject;
		}
		if (m_selectedPlayer == PlayerType.Striker) {
			m_player = m_jaegers.transform.Find("PFB_Striker_Transition_01").gameObject;
		}
		
		m_player.SetActive (true);
		m_player.GetComponentInChildren<Animation>().Play("weapon_attack");
		
		AttachWeaponsToPlayer (m_player);
		
	}
	
	/// <summary>
	/// Prefab paths are built as "melee/PFB_&lt;type&gt;_L&lt;level&gt;_&lt;side&gt;" or
	/// "projectiles/...". For example, PlasmaBlades at level 2 becomes
	/// "melee/PFB_PlasmaBlades_L2_L". Cinematic copies are parented to the anchors but are not kept
	/// in the fields.
	/// </summary>
	public void AttachWeaponsToPlayer(GameObject playerObj, bool isCinematic = false){

		MeleeWeaponType meleeWeapon = m_selectedWeaponMelee;
		int meleeLevel = m_selectedMeleeWeaponLevel;
		
		if(meleeWeapon != MeleeWeaponType.None){
			GameObject wM_L = Resources.Load("melee/PFB_" + meleeWeapon.ToString () + "_L"+ meleeLevel + "_L") as GameObject;
			GameObject wM_R = Resources.Load("melee/PFB_" + meleeWeapon.ToString () + "_L"+ meleeLevel + "_R") as GameObject;
			Transform m_stt = GameObject.Find("Melee_Weapon_Anchor_L").transform; 
			Transform m_str = GameObject.Find("Melee_Weapon_Anchor_R").transform;
			if (isCinematic) {
				GameObject cinematicWeaponL = (GameObject)Instantiate(wM_L,m_stt.position,m_stt.rotation);
				GameObject cinematicWeaponR = (GameObject)Instantiate(wM_R,m_str.position,m_str.rotation);
				cinematicWeaponL.transform.parent = m_stt.transform;
				cinematicWeaponR.transform.parent = m_str.transform;
			} else{
				m_weaponMeleeLeftObj = (GameObject)Instantiate(wM_L,m_stt.position,m_stt.rotation);
				m_weaponMeleeRightObj = (GameObject)Instantiate(wM_R,m_str.position,m_str.rotation);
				m_weaponMeleeLeftObj.transform.parent = m_stt.transform;
				m_weaponMeleeRightObj.transform.parent = m_str.transform;
			}
		}

		if(m_selectedWeapon != ProjectileWeaponType.None){

			// In cinematic mode, projectile weapons are attached only for Coyote and Cherno.
			if (!isCinematic || m_selectedPlayer == PlayerType.Coyote || m_selectedPlayer == PlayerType.Cherno) {

				TELBELOR_WeaponAnchorConfig playerAnchorPoints = playerObj.GetComponentInChildren<TELBELOR_WeaponAnchorConfig> ();
				// L and R anchor types take a left and right pair placed on the melee anchors;
				// any other type takes a single centre prefab.
				if (playerAnchorPoints.m_weaponAnchorPoint == TELBELOR_WeaponAnchorConfig.AnchorPointType.L || playerAnchorPoints.m_weaponAnchorPoint == TELBELOR_WeaponAnchorConfig.AnchorPointType.R) {
					GameObject wP_L = Resources.Load ("projectiles/PFB_" + m_selectedWeapon.ToString () + "_L" + m_selectedWeaponLevel + "_L") as GameObject;
					GameObject wP_R = Resources.Load ("projectiles/PFB_" + m_selectedWeapon.ToString () + "_L" + m_selectedWeaponLevel + "_R") as GameObject;
					
					Transform m_st = GameObject.Find ("Melee_Weapon_Anchor_L").transform; 
					Transform m_sr = GameObject.Find ("Melee_Weapon_Anchor_R").transform;
					
					if (isCinematic) {
						GameObject cinematicWeaponL = (GameObject)Instantiate (wP_L, m_st.position, m_st.rotation);
						GameObject cinematicWeaponR = (GameObject)Instantiate (wP_R, m_sr.position, m_sr.rotation);
						cinematicWeaponL.transform.parent = m_st.transform;
						cinematicWeaponR.transform.parent = m_sr.transform;
						cinematicWeaponL.GetComponentInChildren<Animation> ().Play ("Fire_Weapon");
						cinematicWeaponR.GetComponentInChildren<Animation> ().Play ("Fire_Weapon");
						
					} else {
						m_weaponObj = (GameObject)Instantiate (wP_L, m_st.position, m_st.rotation);
						m_weaponObjRight = (GameObject)Instantiate (wP_R, m_sr.position, m_sr.rotation);
						
						m_weaponObj.transform.parent = m_st.transform;
						m_weaponObjRight.transform.parent = m_sr.transform;
						m_weaponObj.GetComponentInChildren<Animation> ().Play ("Fire_Weapon");
						m_weaponObjRight.GetComponentInChildren<Animation> ().Play ("Fire_Weapon");
					}
					
				} else {
					GameObject wP_C = Resources.Load ("projectiles/PFB_" + m_selectedWeapon.ToString () + "_L" + m_selectedWeaponLevel + "_C") as GameObject;
					
					Transform m_sc = GameObject.Find ("Weapon_Anchor_C").transform;
					
					if (isCinematic) {
						GameObject cinematicWeaponC = (GameObject)Instantiate (wP_C, m_sc.position, m_sc.rotation);
						cinematicWeaponC.transform.parent = m_sc.transform;
						
					} else {
						m_weaponObj = (GameObject)Instantiate (wP_C, m_sc.position, m_sc.rotation);
						m_weaponObj.transform.parent = m_sc.transform;
					}
				}
			}
		}
	}

	void Update () {
	
	}
	
	void OnDestroy(){
		m_weaponObj = null;
		m_weaponObjRight = null;
		m_weaponMeleeLeftObj = null;
		m_weaponMeleeRightObj = null;
		m_player = null;
		m_jaegers = null;
	}

}
