/*
 * Shows a selected player model with its chosen melee and projectile weapons. Start activates the
 * player's transition object under the Jaegers root, plays its attack animation and attaches the
 * weapons. Weapon prefabs are loaded from Resources by a path built from the enum name, level and
 * side. They are parented to anchor objects found by name anywhere in the scene. Cinematic calls
 * create copies that are not stored, while normal calls keep their instances in the public fields.
 */
using UnityEngine;

public class TELBELOR_WeaponPreview : MonoBehaviour {
	
	/// <summary>
	/// Member names reach resource paths through ToString, so renaming one changes which prefab
	/// loads.
	/// </summary>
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

	/// <summary>
	/// Levels appear in paths as _L1, _L2 and so on.
	/// </summary>
	public int m_selectedMeleeWeaponLevel = 1;
	public ProjectileWeaponType m_selectedWeapon = ProjectileWeaponType.None;
	public int m_selectedWeaponLevel = 1;
	public MeleeWeaponType m_selectedWeaponMelee =  MeleeWeaponType.None;
	public PlayerType m_selectedPlayer =  PlayerType.None;

	void Start () {
		
		// The transition prefabs must be direct children of an object named Jaegers, since
		// Transform.Find without a slash searches only one level down.
		m_jaegers = GameObject.Find("Jaegers");
		
		// m_selectedPlayer must be one of the five players before Start runs; with None, m_player
		// is never assigned.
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
		// Only the first Animation found among the player's children plays.
		m_player.GetComponentInChildren<Animation>().Play("weapon_attack");
		
		AttachWeaponsToPlayer (m_player);
		
	}
	
	/// <summary>
	/// playerObj is read only for its TELBELOR_WeaponAnchorConfig; the anchors come from a
	/// scene-wide GameObject.Find, so the first object with each name is used.
	/// </summary>
	public void AttachWeaponsToPlayer(GameObject playerObj, bool isCinematic = false){

		MeleeWeaponType meleeWeapon = m_selectedWeaponMelee;
		int meleeLevel = m_selectedMeleeWeaponLevel;
		
		if(meleeWeapon != MeleeWeaponType.None){
			// Example: Chainsaw at level 2 loads melee/PFB_Chainsaw_L2_L and
			// melee/PFB_Chainsaw_L2_R.
			GameObject wM_L = Resources.Load("melee/PFB_" + meleeWeapon.ToString () + "_L"+ meleeLevel + "_L") as GameObject;
			GameObject wM_R = Resources.Load("melee/PFB_" + meleeWeapon.ToString () + "_L"+ meleeLevel + "_R") as GameObject;
			Transform meleeAnchorL = GameObject.Find("Melee_Weapon_Anchor_L").transform; 
			Transform meleeAnchorR = GameObject.Find("Melee_Weapon_Anchor_R").transform;
			// Cinematic copies stay local, so the fields keep pointing at the last non-cinematic
			// weapons.
			if (isCinematic) {
				GameObject cinematicWeaponL = (GameObject)Instantiate(wM_L,meleeAnchorL.position,meleeAnchorL.rotation);
				GameObject cinematicWeaponR = (GameObject)Instantiate(wM_R,meleeAnchorR.position,meleeAnchorR.rotation);
				cinematicWeaponL.transform.parent = meleeAnchorL.transform;
				cinematicWeaponR.transform.parent = meleeAnchorR.transform;
			} else{
				m_weaponMeleeLeftObj = (GameObject)Instantiate(wM_L,meleeAnchorL.position,meleeAnchorL.rotation);
				m_weaponMeleeRightObj = (GameObject)Instantiate(wM_R,meleeAnchorR.position,meleeAnchorR.rotation);
				m_weaponMeleeLeftObj.transform.parent = meleeAnchorL.transform;
				m_weaponMeleeRightObj.transform.parent = meleeAnchorR.transform;
			}
		}

		if(m_selectedWeapon != ProjectileWeaponType.None){

			// In cinematic mode, projectile weapons are attached only for Coyote and Cherno;
			// outside it, every player gets them.
			if (!isCinematic || m_selectedPlayer == PlayerType.Coyote || m_selectedPlayer == PlayerType.Cherno) {

				TELBELOR_WeaponAnchorConfig playerAnchorPoints = playerObj.GetComponentInChildren<TELBELOR_WeaponAnchorConfig> ();
				// L and R anchor types take a left and right pair placed on the melee anchors;
				// any other type takes a single centre prefab.
				if (playerAnchorPoints.m_weaponAnchorPoint == TELBELOR_WeaponAnchorConfig.AnchorPointType.L || playerAnchorPoints.m_weaponAnchorPoint == TELBELOR_WeaponAnchorConfig.AnchorPointType.R) {
					GameObject wP_L = Resources.Load ("projectiles/PFB_" + m_selectedWeapon.ToString () + "_L" + m_selectedWeaponLevel + "_L") as GameObject;
					GameObject wP_R = Resources.Load ("projectiles/PFB_" + m_selectedWeapon.ToString () + "_L" + m_selectedWeaponLevel + "_R") as GameObject;
					
					Transform weaponAnchorL = GameObject.Find ("Melee_Weapon_Anchor_L").transform; 
					Transform weaponAnchorR = GameObject.Find ("Melee_Weapon_Anchor_R").transform;
					
					if (isCinematic) {
						GameObject cinematicWeaponL = (GameObject)Instantiate (wP_L, weaponAnchorL.position, weaponAnchorL.rotation);
						GameObject cinematicWeaponR = (GameObject)Instantiate (wP_R, weaponAnchorR.position, weaponAnchorR.rotation);
						cinematicWeaponL.transform.parent = weaponAnchorL.transform;
						cinematicWeaponR.transform.parent = weaponAnchorR.transform;
						cinematicWeaponL.GetComponentInChildren<Animation> ().Play ("Fire_Weapon");
						cinematicWeaponR.GetComponentInChildren<Animation> ().Play ("Fire_Weapon");
						
					} else {
						// m_weaponObj holds the left piece here and the centre piece in the other
						// branch; m_weaponObjRight is set only in this branch.
						m_weaponObj = (GameObject)Instantiate (wP_L, weaponAnchorL.position, weaponAnchorL.rotation);
						m_weaponObjRight = (GameObject)Instantiate (wP_R, weaponAnchorR.position, weaponAnchorR.rotation);
						
						m_weaponObj.transform.parent = weaponAnchorL.transform;
						m_weaponObjRight.transform.parent = weaponAnchorR.transform;
						m_weaponObj.GetComponentInChildren<Animation> ().Play ("Fire_Weapon");
						m_weaponObjRight.GetComponentInChildren<Animation> ().Play ("Fire_Weapon");
					}
					
				} else {
					// Example: PlasmaCannon at level 1 loads projectiles/PFB_PlasmaCannon_L1_C
					// onto Weapon_Anchor_C; this single prefab gets no fire animation.
					GameObject wP_C = Resources.Load ("projectiles/PFB_" + m_selectedWeapon.ToString () + "_L" + m_selectedWeaponLevel + "_C") as GameObject;
					
					Transform weaponAnchorC = GameObject.Find ("Weapon_Anchor_C").transform;
					
					if (isCinematic) {
						GameObject cinematicWeaponC = (GameObject)Instantiate (wP_C, weaponAnchorC.position, weaponAnchorC.rotation);
						cinematicWeaponC.transform.parent = weaponAnchorC.transform;
						
					} else {
						m_weaponObj = (GameObject)Instantiate (wP_C, weaponAnchorC.position, weaponAnchorC.rotation);
						m_weaponObj.transform.parent = weaponAnchorC.transform;
					}
				}
			}
		}
	}

	void Update () {
	
	}
	
	void OnDestroy(){
		// Clearing these fields does not destroy the instantiated weapons.
		m_weaponObj = null;
		m_weaponObjRight = null;
		m_weaponMeleeLeftObj = null;
		m_weaponMeleeRightObj = null;
		m_player = null;
		m_jaegers = null;
	}

}
