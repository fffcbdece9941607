/*
 * Places and plays the particle, trail and fade effects for hits, blocks, parries, weapon fire,
 * deaths and per-monster spouts and splashes, all found in the open scene by object name. Awake
 * publishes the single instance through Instance and resolves the effects that stay in the scene.
 * The Register methods then record the emission points and weapon effects once the player and
 * enemy are present. Each On method copies an emission point's position onto an effect object,
 * sometimes with an offset or rotation, and plays it. Many one-shot effects are looked up again on
 * every call, and several methods choose between water and dust versions from
 * TELBELOR_LevelManager.Instance.SceneWithWaterVfx.
 */
using UnityEngine;

public class TELBELOR_FXManager : MonoBehaviour
{
    /// <summary>
    /// Most effects are kept as a pair: the scene GameObject, which is moved before playing, and
    /// the ParticleSystem read from it; both stay null if the name was not found.
    /// </summary>
    GameObject m_sparksHitPlayerObj;
    ParticleSystem m_sparksHitPlayer;

    /// <summary>
    /// Emission points are scene objects whose world position is copied onto an effect; they are
    /// set by the Register methods or looked up inside the On methods.
    /// </summary>
    GameObject m_sparksEmissionPoint;

    GameObject m_weaponProjectileCenterObj;
    GameObject m_weaponProjectileLeftObj;
    GameObject m_weaponProjectileRightObj;
    GameObject m_weaponProyectileTargetObj;

    GameObject m_explosiveFistLeftFxObj;
    GameObject m_explosiveFistRightFxObj;

    GameObject m_blockPlayerObj;
    ParticleSystem m_blockPlayer;

    GameObject m_blockEmissionPoint;
    GameObject m_blockEnemyObj;
    ParticleSystem m_blockEnemy;

    GameObject m_blockEmissionPointsEnemy;

    GameObject m_parryPlayerObj;
    ParticleSystem m_parryPlayer;

    GameObject m_parryEmissionPoint;

    GameObject m_bloodHitEnemyObj;
    ParticleSystem m_bloodHitEnemy;

    GameObject m_bloodEmissionPoint;

    GameObject m_scratchHitEnemyObj;
    ParticleSystem m_scratchHitEnemy;

    GameObject m_scratchHitEmissionPoint;

    GameObject m_normalDamageObj;
    ParticleSystem m_normalDamage;

    GameObject m_normalDamageEmissionEnemy;
    GameObject m_normalDamageEmissionPlayer;

    ParticleSystem m_specialAttackEnemy;

    GameObject m_dustStormPlayerObj;
    ParticleSystem m_dustStormPlayer;

    GameObject m_dustStormEmissionPoint;

    GameObject m_waterSplashPlayerObj;
    ParticleSystem m_waterSplashPlayer;

    GameObject m_waterSplashEmissionPoint;

    GameObject m_dustStormKaijuObj;
    ParticleSystem m_dustStormKaiju;

    GameObject m_dustStormKaijuEmissionPoint;

    GameObject m_WaterSplashKaijuObj;
    ParticleSystem m_WaterSplashKaiju;
    GameObject m_WaterSplashKaijuEmissionPoint;

    GameObject m_deadPlayerObj;
    ParticleSystem m_deadPlayer;

    GameObject m_deadKaijuObj;
    ParticleSystem m_deadKaiju;

    GameObject m_jaegerSplashObj;
    ParticleSystem m_jaegerSplash;
    GameObject m_splashEmissionPoint;

    GameObject m_kaijuSplashObj;
    ParticleSystem m_kaijuSplash;
    GameObject m_kaijuSplashEmissionPoint;

    GameObject m_deadKaijuWaterSplashObj;
    ParticleSystem m_deadKaijuWaterSplash;

    GameObject m_deadKaijuHeadWaterSplashObj;
    ParticleSystem m_deadKaijuHeadWaterSplash;

    GameObject m_deadPlayerWaterSplashObj;
    ParticleSystem m_deadPlayerWaterSplash;
    GameObject m_deadPlayerWaterSplashEmissionPoint;

	GameObject m_unParryAttackFxObjL;
	GameObject m_unParryAttackFxObjR;
	GameObject m_unParryAttackSayanFx;

    GameObject m_airStrikeObj;
    ParticleSystem m_airStrike;
    GameObject m_airStrikeEmissionPoint;

    GameObject m_leatherbackWaterSplashObj;
    ParticleSystem m_leatherbackWaterSplash;

    GameObject m_splashOtachiLeftObj;
    ParticleSystem m_splashOtachiLeft;
    GameObject m_splashOtachiRightObj;
    ParticleSystem m_splashOtachiRight;
    GameObject m_splashOtachiFootObj;
    ParticleSystem m_splashOtachiFoot;

    GameObject m_pulseSlatternHeadObj;
    ParticleSystem m_pulseSlatternHead;

    GameObject m_destructionSlatternObj;
    ParticleSystem m_destructionSlattern;

    GameObject m_destructionSlatternHeadObj;
    ParticleSystem m_destructionSlatternHead;

    GameObject m_whiteFadeObj;
    ParticleSystem m_whiteFade;

    GameObject m_splatterSlatternHeadObj;
    ParticleSystem m_splatterSlatternHead;

    GameObject m_bloodDripObj;
    ParticleSystem m_bloodDrip;

    GameObject m_bloodSplatterObj;
    ParticleSystem m_bloodSplatter;

    GameObject m_splatterKnifeheadHeadObj;
    ParticleSystem m_splatterKnifeheadHead;

    GameObject m_splatterKnifeheadChestObj;
    ParticleSystem m_splatterKnifeheadChest;

    GameObject m_splatterAxeheadHeadObj;
    ParticleSystem m_splatterAxeheadHead;

    GameObject m_splatterMutavoreChestObj;
    ParticleSystem m_splatterMutavoreChest;

    GameObject m_splatterLeatherbackHeadObj;
    ParticleSystem m_splatterLeatherbackHead;

    GameObject m_spoutOnibabaHeadObj;
    ParticleSystem m_spoutOnibabaHead;
    GameObject m_spoutOnibabaHeadObj2;
    ParticleSystem m_spoutOnibabaHead2;

    GameObject m_spoutOtachiHeadObj;
    ParticleSystem m_spoutOtachiHead;

    GameObject m_splashOtachiHandObj;
    ParticleSystem m_splashOtachiHand;

    GameObject m_spoutRaijuHeadObj;
    ParticleSystem m_spoutRaijuHead;

    GameObject m_splatterRaijuFloorObj;
    ParticleSystem m_splatterRaijuFloor;

    GameObject m_splashRaijuHeadObj;
    ParticleSystem m_splashRaijuHead;

    GameObject m_splashRaijuHead2Obj;
    ParticleSystem m_splashRaijuHead2;

	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so Instance is null before the first Awake and after
	/// this object is destroyed; if several instances exist, the last to wake wins.
	/// </summary>
	static TELBELOR_FXManager m_instance;
    /// <summary>
    /// Scratch buffer for the trail lookups in the unparry methods; each of those methods fills it
    /// and sets it back to null before returning.
    /// </summary>
    Component[] m_trailRenderer;

	public static TELBELOR_FXManager Instance {
		get {
			return m_instance;
		}
	}

	/// <summary>
	/// Must run before OnPlayerHit, OnPlayerBlock and OnNormalDamageOnPlayer, which read these
	/// points with no null check. The block point is an alias of the spark point, so both effects
	/// start from the same object.
	/// </summary>
	public void RegisterEmissionPointsPlayer()
	{
        m_sparksEmissionPoint = GameObject.Find("SparkEmissionPoint");
        m_normalDamageEmissionPlayer = GameObject.Find("striker_rig:FK:joint_TorsoB");
        m_blockEmissionPoint = m_sparksEmissionPoint;
    }

	/// <summary>
	/// Any of the three may stay null; OnPlayerTriggerWeapon prefers the center object and only
	/// uses left and right when the center one is missing.
	/// </summary>
	public void RegisterProjectileWeaponPlayer()
	{
        m_weaponProjectileLeftObj = GameObject.Find("PFB_Weapon_Attack_FX_L");
        m_weaponProjectileRightObj = GameObject.Find("PFB_Weapon_Attack_FX_R");
        m_weaponProjectileCenterObj = GameObject.Find("PFB_Weapon_Attack_FX_C");
	}

	/// <summary>
	/// The two objects are kept only when the selected melee weapon is ExplosiveFists; with any
	/// other weapon the fields keep their previous values, which are null unless set by an earlier
	/// call.
	/// </summary>
	public void RegisterMeleeWeaponPlayer(GameObject meleeLeftFx, GameObject meleeRightFx) {
        if(TELBELOR_GameManager.Instance.GetSelectedMeleeWeapon() == TELBELOR_GameManager.MeleeWeaponType.ExplosiveFists) {
            m_explosiveFistLeftFxObj = meleeLeftFx;
            m_explosiveFistRightFxObj = meleeRightFx;
        }
	}

    /// <summary>
    /// Must run before the enemy hit, block, parry, scratch and normal-damage methods and the
    /// unparry trail methods, which use these fields with no null check.
    /// </summary>
    public void RegisterEmissionPointsEnemy() 
	{
        m_bloodEmissionPoint = GameObject.Find("BloodEmissionPoint");
        m_scratchHitEmissionPoint = GameObject.Find("ScratchEmissionPoint");

        // The scratch point is shared by normal damage, parry and enemy block, so all four effects
        // appear at the same place on the enemy.
        m_normalDamageEmissionEnemy = m_scratchHitEmissionPoint;
        m_parryEmissionPoint = m_scratchHitEmissionPoint;
        m_blockEmissionPointsEnemy = m_scratchHitEmissionPoint;

        GameObject specialAttack = GameObject.Find("PFB_Special_Attack");

        // The special attack effect is optional; OnEnemySpecialAttack checks for null before
        // playing it.
        if(specialAttack != null) {
            m_specialAttackEnemy = specialAttack.GetComponent<ParticleSystem>();
        }

        m_unParryAttackFxObjL = GameObject.Find("PolyTrailsL");
        m_unParryAttackFxObjR = GameObject.Find("PolyTrailsR");
        m_unParryAttackSayanFx = GameObject.Find("Sayan_Fx");
	}

	/// <summary>
	/// GameObject.Find returns only active objects, so every effect here has to be active in the
	/// scene when Awake runs or its pair stays null. Each lookup is null-checked, but the On
	/// methods that use these fields later are not.
	/// </summary>
	void Awake() {
		m_instance = this;

		m_sparksHitPlayerObj = GameObject.Find("PFB_Damage_Sparks_Jaeger_Particle");
        if (m_sparksHitPlayerObj)
        {
            m_sparksHitPlayer = m_sparksHitPlayerObj.GetComponent<ParticleSystem>();
        }

        m_bloodHitEnemyObj = GameObject.Find("PFB_Damage_Blood_Kaiju_particles");
        if (m_bloodHitEnemyObj)
        {
            m_bloodHitEnemy = m_bloodHitEnemyObj.GetComponent<ParticleSystem>();
        }

        m_blockEnemyObj = GameObject.Find("PFB_Block_Attack");
        if (m_blockEnemyObj)
        {
            m_blockEnemy = m_blockEnemyObj.GetComponent<ParticleSystem>();
        }

        m_scratchHitEnemyObj = GameObject.Find("PFB_Scratch_Damage");
        if (m_scratchHitEnemyObj)
        {
            m_scratchHitEnemy = m_scratchHitEnemyObj.GetComponent<ParticleSystem>();
        }

        m_normalDamageObj = GameObject.Find("PFB_Normal_Damage");
        if (m_normalDamageObj)
        {
            m_normalDamage = m_normalDamageObj.GetComponent<ParticleSystem>();
        }

        // Uses the same name as the enemy block effect, so m_blockPlayerObj and m_blockEnemyObj
        // are the same object; OnPlayerBlock and OnEnemyBlock move and play one shared particle
        // system.
        m_blockPlayerObj = GameObject.Find("PFB_Block_Attack");
        if (m_blockPlayerObj)
        {
            m_blockPlayer = m_blockPlayerObj.GetComponent<ParticleSystem>();
        }

        m_parryPlayerObj = GameObject.Find("PFB_Parry_Attack");
        if (m_parryPlayerObj)
        {
            m_parryPlayer = m_parryPlayerObj.GetComponent<ParticleSystem>();
        }

        m_dustStormPlayerObj = GameObject.Find("PFB_Intro_Jeager_Dust Storm_Particles");
        if (m_dustStormPlayerObj)
        {
            m_dustStormPlayer = m_dustStormPlayerObj.GetComponent<ParticleSystem>();
        }

        m_waterSplashPlayerObj = GameObject.Find("PFB_Intro_Jeager_Water Splash_Particles");
        if (m_waterSplashPlayerObj)
        {
            m_waterSplashPlayer = m_waterSplashPlayerObj.GetComponent<ParticleSystem>();
        }


        m_deadKaijuObj = GameObject.Find("PFB_Died_Kaiju_Dust Storm_Particles");
        if (m_deadKaijuObj)
        {
            m_deadKaiju = m_deadKaijuObj.GetComponent<ParticleSystem>();
        }

        // The Jaeger splash, the Kaiju splash and the dead-Kaiju water splash all resolve to this
        // one object, so positioning it in one method moves it for the others too.
        m_jaegerSplashObj = GameObject.Find("PFB_Died_Kaiju_Water Splash");
        if (m_jaegerSplashObj)
        {
            m_jaegerSplash = m_jaegerSplashObj.GetComponent<ParticleSystem>();
        }

        m_kaijuSplashObj = GameObject.Find("PFB_Died_Kaiju_Water Splash");
        if (m_kaijuSplashObj)
        {
            m_kaijuSplash = m_kaijuSplashObj.GetComponent<ParticleSystem>();
        }

        m_deadKaijuWaterSplashObj = GameObject.Find("PFB_Died_Kaiju_Water Splash");
        if (m_deadKaijuWaterSplashObj)
        {
            m_deadKaijuWaterSplash = m_deadKaijuWaterSplashObj.GetComponent<ParticleSystem>();
        }

        // Resolves to the same object as the player water splash above.
        m_deadKaijuHeadWaterSplashObj = GameObject.Find("PFB_Intro_Jeager_Water Splash_Particles");
        if (m_deadKaijuHeadWaterSplashObj)
        {
            m_deadKaijuHeadWaterSplash = m_deadKaijuHeadWaterSplashObj.GetComponent<ParticleSystem>();
        }

        m_dustStormKaijuObj = GameObject.Find("PFB_Kaiju_Dust Storm_Particles");
        if (m_dustStormKaijuObj)
        {
            m_dustStormKaiju = m_dustStormKaijuObj.GetComponent<ParticleSystem>();
        }

        m_WaterSplashKaijuObj = GameObject.Find("PFB_Kaiju_Water Splash_Particles");
        if (m_WaterSplashKaijuObj)
        {
            m_WaterSplashKaiju = m_WaterSplashKaijuObj.GetComponent<ParticleSystem>();
        }

	}

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

    /// <summary>
    /// Resets the rotation to identity first, so the two Rotate calls below do not build on the
    /// previous hit. Rotate works in local space, so the vertical turn is applied on top of the
    /// horizontal one. For example, horizontalDir 1 and verticalDir 0 give a local rotation of
    /// (-45, 90, -90) and then no change. Values strictly between -1 and 1 count as centered.
    /// </summary>
    public void OnPlayerHit(float horizontalDir, float verticalDir) {
        m_sparksHitPlayerObj.transform.position = m_sparksEmissionPoint.transform.position;
        m_sparksHitPlayerObj.transform.rotation = Quaternion.identity;

        if (horizontalDir >= 1) {
            m_sparksHitPlayerObj.transform.Rotate(-45, 90, -90);
        } else if (horizontalDir <= -1) {
            m_sparksHitPlayerObj.transform.Rotate(-45, -90, 90);
        } else {
            m_sparksHitPlayerObj.transform.Rotate(-90, 0, 0);
        }

        if (verticalDir >= 1) {
            m_sparksHitPlayerObj.transform.Rotate(-90, 0, 0);
        } else if (verticalDir <= -1) {
            m_sparksHitPlayerObj.transform.Rotate(90, 0, 0);
        } else {
            // Rotating by zero leaves the horizontal result unchanged; this branch covers the
            // centered case.
            m_sparksHitPlayerObj.transform.Rotate(0, 0, 0);
        }
        m_sparksHitPlayer.Play(true);

    }

    /// <summary>
    /// The lookup runs on every call, so the effect can be spawned after Awake; if no active object
    /// has that name, nothing happens.
    /// </summary>
    public void OnBloodDrip() {

        m_bloodDripObj = GameObject.Find("PFB_Kaiju_Blood_Drip");
        if (m_bloodDripObj)
        {
            m_bloodDrip = m_bloodDripObj.GetComponent<ParticleSystem>();
            m_bloodDrip.particleSystem.Play();
        }
    }

    /// <summary>
    /// Finds the same object as OnSplatterSlatternHead and OnSplatterRaijuFloor, so these methods
    /// play one shared effect.
    /// </summary>
    public void OnBloodSplatter() {

        m_bloodSplatterObj = GameObject.Find("PFB_Kaiju_blood_splatter");
        if (m_bloodSplatterObj)
        {
            m_bloodSplatter = m_bloodSplatterObj.GetComponent<ParticleSystem>();
            m_bloodSplatter.particleSystem.Play();
        }
    }

    public void OnWhiteFade() {

        m_whiteFadeObj = GameObject.Find("PFB_White_Fade");
        if (m_whiteFadeObj)
        {
            m_whiteFade = m_whiteFadeObj.GetComponent<ParticleSystem>();
            m_whiteFade.particleSystem.Play();
        }
    }

    /// <summary>
    /// Only acts after RegisterMeleeWeaponPlayer has stored both fist effects. Any value above -1,
    /// for example 0 or 1, plays the right fist; -1 or lower plays the left. A NaN matches neither
    /// test and plays nothing.
    /// </summary>
    public void OnPlayerMeleeAttack(float horizontalDir) {
        if(m_explosiveFistLeftFxObj != null && m_explosiveFistRightFxObj != null) {
            if(horizontalDir > -1) {
                m_explosiveFistRightFxObj.particleSystem.Play(true);
            } else if(horizontalDir <= -1) {
                m_explosiveFistLeftFxObj.particleSystem.Play(true);
            }
        }
    }

    /// <summary>
    /// Skipped while the sequencer type is "transition". The air strike is centered on the weapon
    /// target if one exists, otherwise on the object named "Kaiju". If neither is found, the
    /// position copy throws.
    /// </summary>
    public void OnEnemySupportAttack()
    {
        if (USSequenceConfig.Instance.typeSquencer != "transition")
        {

			if (GameObject.Find("Target Weapon Attack"))
			{
				m_airStrikeEmissionPoint = GameObject.Find("Target Weapon Attack");
			}
			else {
				m_airStrikeEmissionPoint = GameObject.Find("Kaiju");
			}
			m_airStrikeObj = GameObject.Find("PFB_Air_Strike");

            if (m_airStrikeObj)
            {
				m_airStrikeObj.transform.position = m_airStrikeEmissionPoint.transform.position;
                m_airStrike = m_airStrikeObj.GetComponent<ParticleSystem>();
    			m_airStrike.particleSystem.Play();
            }
        }
    }

    /// <summary>
    /// Water scenes play the small water splash and other scenes play fall dust. The two ifs test
    /// the same flag, so exactly one branch runs. Each branch is skipped quietly when its object is
    /// missing.
    /// </summary>
    public void OnSplashOtachiLeft() {
        if (TELBELOR_LevelManager.Instance.SceneWithWaterVfx)
        {
            m_splashOtachiLeftObj = GameObject.Find("PFB_Water_Splash_Small");
            if (m_splashOtachiLeftObj)
            {
                m_splashOtachiLeft = m_splashOtachiLeftObj.GetComponent<ParticleSystem>();
    			m_splashOtachiLeft.particleSystem.Play();
            }
        }
        if (!TELBELOR_LevelManager.Instance.SceneWithWaterVfx)
        {
            m_splashOtachiLeftObj = GameObject.Find("PFB_Kaiju_Fall_Dust");
            if (m_splashOtachiLeftObj)
            {
                m_splashOtachiLeft = m_splashOtachiLeftObj.GetComponent<ParticleSystem>();
    			m_splashOtachiLeft.particleSystem.Play();
            }
        }
    }

    /// <summary>
    /// Same pattern as OnSplashOtachiLeft, using the second small splash and the second dust
    /// object.
    /// </summary>
    public void OnSplashOtachiRight() {
        if (TELBELOR_LevelManager.Instance.SceneWithWaterVfx)
        {
            m_splashOtachiRightObj = GameObject.Find("PFB_Water_Splash_Small2");
            if(m_splashOtachiRightObj) {
                m_splashOtachiRight = m_splashOtachiRightObj.GetComponent<ParticleSystem>();
    			m_splashOtachiRight.particleSystem.Play();
            }
        }
        if (!TELBELOR_LevelManager.Instance.SceneWithWaterVfx)
        {
            m_splashOtachiRightObj = GameObject.Find("PFB_Kaiju_Fall_Dust2");
            if(m_splashOtachiRightObj) {
                m_splashOtachiRight = m_splashOtachiRightObj.GetComponent<ParticleSystem>();
    			m_splashOtachiRight.particleSystem.Play();
            }
        }
    }

    /// <summary>
    /// Same pattern as OnSplashOtachiLeft, using the foot splash and the third dust object.
    /// </summary>
    public void OnSplashOtachiFoot() {
        if (TELBELOR_LevelManager.Instance.SceneWithWaterVfx)
        {
            m_splashOtachiFootObj = GameObject.Find("PFB_Water_Splash_Foot");
            if(m_splashOtachiFootObj) {
                m_splashOtachiFoot = m_splashOtachiFootObj.GetComponent<ParticleSystem>();
    			m_splashOtachiFoot.particleSystem.Play();
            }
        }
        if (!TELBELOR_LevelManager.Instance.SceneWithWaterVfx)
        {
            m_splashOtachiFootObj = GameObject.Find("PFB_Kaiju_Fall_Dust3");
            if(m_splashOtachiFootObj) {
                m_splashOtachiFoot = m_splashOtachiFootObj.GetComponent<ParticleSystem>();
    			m_splashOtachiFoot.particleSystem.Play();
            }
        }
    }

    public void OnJawPulseSlattern() {

        m_pulseSlatternHeadObj = GameObject.Find("PFB_Slattern_Jaw_Charge");
        if (m_pulseSlatternHeadObj)
        {
            m_pulseSlatternHead = m_pulseSlatternHeadObj.GetComponent<ParticleSystem>();
            m_pulseSlatternHead.particleSystem.Play();
        }
    }

    public void OnDestructionSlattern() {

        m_destructionSlatternObj = GameObject.Find("PFB_Slattern_Belly_Charge");
        if (m_destructionSlatternObj)
        {
            m_destructionSlattern = m_destructionSlatternObj.GetComponent<ParticleSystem>();
            m_destructionSlattern.particleSystem.Play();
        }
    }

    /// <summary>
    /// Plays the effect named as a blood spout; it is not the small fast spout used by the
    /// per-monster spout methods.
    /// </summary>
    public void OnDestructionSlatternHead() {

        m_destructionSlatternHeadObj = GameObject.Find("PFB_Kaiju_Blood_Spout");
        if (m_destructionSlatternHeadObj)
        {
            m_destructionSlatternHead = m_destructionSlatternHeadObj.GetComponent<ParticleSystem>();
            m_destructionSlatternHead.particleSystem.Play();
        }
    }

    public void OnSplatterSlatternHead() {

        m_splatterSlatternHeadObj = GameObject.Find("PFB_Kaiju_blood_splatter");
        if (m_splatterSlatternHeadObj)
        {
            m_splatterSlatternHead = m_splatterSlatternHeadObj.GetComponent<ParticleSystem>();
            m_splatterSlatternHead.particleSystem.Play();
        }
    }

    /// <summary>
    /// This method and the other Knifehead, Axehead, Mutavore, Leatherback, Onibaba, Otachi and
    /// Raiju head spouts all find the same small fast spout object; they differ only in which field
    /// keeps the reference.
    /// </summary>
    public void OnSpoutKnifeheadHead() {

        m_splatterKnifeheadHeadObj = GameObject.Find("PFB_Kaiju_Blood_Spout_Small_Fast");
        if (m_splatterKnifeheadHeadObj)
        {
            m_splatterKnifeheadHead = m_splatterKnifeheadHeadObj.GetComponent<ParticleSystem>();
            m_splatterKnifeheadHead.particleSystem.Play();
        }
    }

    /// <summary>
    /// Uses the second small fast spout object, so it can play at the same time as the head spout
    /// without restarting it.
    /// </summary>
    public void OnSpoutKnifeheadChest() {

        m_splatterKnifeheadChestObj = GameObject.Find("PFB_Kaiju_Blood_Spout_Small_Fast2");
        if (m_splatterKnifeheadChestObj)
        {
            m_splatterKnifeheadChest = m_splatterKnifeheadChestObj.GetComponent<ParticleSystem>();
            m_splatterKnifeheadChest.particleSystem.Play();
        }
    }

    public void OnSpoutAxeheadHead() {

        m_splatterAxeheadHeadObj = GameObject.Find("PFB_Kaiju_Blood_Spout_Small_Fast");
        if (m_splatterAxeheadHeadObj)
        {
            m_splatterAxeheadHead = m_splatterAxeheadHeadObj.GetComponent<ParticleSystem>();
            m_splatterAxeheadHead.particleSystem.Play();
        }
    }

    public void OnSpoutMutavoreChest() {

        m_splatterMutavoreChestObj = GameObject.Find("PFB_Kaiju_Blood_Spout_Small_Fast");
        if (m_splatterMutavoreChestObj)
        {
            m_splatterMutavoreChest = m_splatterMutavoreChestObj.GetComponent<ParticleSystem>();
            m_splatterMutavoreChest.particleSystem.Play();
        }
    }

    public void OnSpoutLeatherbackHead() {

        m_splatterLeatherbackHeadObj = GameObject.Find("PFB_Kaiju_Blood_Spout_Small_Fast");
        if (m_splatterLeatherbackHeadObj)
        {
            m_splatterLeatherbackHead = m_splatterLeatherbackHeadObj.GetComponent<ParticleSystem>();
            m_splatterLeatherbackHead.particleSystem.Play();
        }
    }

    /// <summary>
    /// The spout plays in every scene. The background splash is found on every call but plays only
    /// in water scenes.
    /// </summary>
    public void OnSpoutOnibabaHead() {

        m_spoutOnibabaHeadObj = GameObject.Find("PFB_Kaiju_Blood_Spout_Small_Fast");
        m_spoutOnibabaHeadObj2 = GameObject.Find("PFB_background_shot_splash");
        if (m_spoutOnibabaHeadObj)
        {
            m_spoutOnibabaHead = m_spoutOnibabaHeadObj.GetComponent<ParticleSystem>();
            m_spoutOnibabaHead.particleSystem.Play();
        }
        if (TELBELOR_LevelManager.Instance.SceneWithWaterVfx && m_spoutOnibabaHeadObj2)
        {
            m_spoutOnibabaHead2 = m_spoutOnibabaHeadObj2.GetComponent<ParticleSystem>();
			m_spoutOnibabaHead2.particleSystem.Play();
        }
    }

    public void OnSpoutOtachiHead() {

        m_spoutOtachiHeadObj = GameObject.Find("PFB_Kaiju_Blood_Spout_Small_Fast");
        if (m_spoutOtachiHeadObj)
        {
            m_spoutOtachiHead = m_spoutOtachiHeadObj.GetComponent<ParticleSystem>();
            m_spoutOtachiHead.particleSystem.Play();
        }
    }

    /// <summary>
    /// Plays only in water scenes and has no dust counterpart, so in dry scenes the call does
    /// nothing.
    /// </summary>
    public void OnSplashOtachiHand() {
        m_splashOtachiHandObj = GameObject.Find("PFB_background_shot_splash");
        if (TELBELOR_LevelManager.Instance.SceneWithWaterVfx && m_splashOtachiHandObj)
        {
            m_splashOtachiHand = m_splashOtachiHandObj.GetComponent<ParticleSystem>();
            m_splashOtachiHand.particleSystem.Play();
        }
    }

    public void OnSpoutRaijuHead() {

        m_spoutRaijuHeadObj = GameObject.Find("PFB_Kaiju_Blood_Spout_Small_Fast");
        if (m_spoutRaijuHeadObj)
        {
            m_spoutRaijuHead = m_spoutRaijuHeadObj.GetComponent<ParticleSystem>();
            m_spoutRaijuHead.particleSystem.Play();
        }
    }

    /// <summary>
    /// The opposite of the water-only methods: the blood splatter on the floor plays only when the
    /// scene has no water effects.
    /// </summary>
    public void OnSplatterRaijuFloor() {

        m_splatterRaijuFloorObj = GameObject.Find("PFB_Kaiju_blood_splatter");

        if (!TELBELOR_LevelManager.Instance.SceneWithWaterVfx && m_splatterRaijuFloorObj)
        {
            m_splatterRaijuFloor = m_splatterRaijuFloorObj.GetComponent<ParticleSystem>();
			m_splatterRaijuFloor.particleSystem.Play();
        }
    }

    /// <summary>
    /// Water scenes only. Unlike OnSplashRaijuHead2, it has no dust fallback.
    /// </summary>
    public void OnSplashRaijuHead() {

        m_splashRaijuHeadObj = GameObject.Find("PFB_Water_Splash_Small");

        if (TELBELOR_LevelManager.Instance.SceneWithWaterVfx && m_splashRaijuHeadObj)
        {
            m_splashRaijuHead = m_splashRaijuHeadObj.GetComponent<ParticleSystem>();
			m_splashRaijuHead.particleSystem.Play();
        }
    }

    /// <summary>
    /// Same pattern as OnSplashOtachiRight, but the dry-scene fallback is the first fall-dust
    /// object.
    /// </summary>
    public void OnSplashRaijuHead2()
    {
        if (TELBELOR_LevelManager.Instance.SceneWithWaterVfx)
        {
            m_splashRaijuHead2Obj = GameObject.Find("PFB_Water_Splash_Small2");
            if(m_splashRaijuHead2Obj) {
                m_splashRaijuHead2 = m_splashRaijuHead2Obj.GetComponent<ParticleSystem>();
                m_splashRaijuHead2.particleSystem.Play();
            }
        }
        if (!TELBELOR_LevelManager.Instance.SceneWithWaterVfx)
        {
            m_splashRaijuHead2Obj = GameObject.Find("PFB_Kaiju_Fall_Dust");
            if(m_splashRaijuHead2Obj) {
                m_splashRaijuHead2 = m_splashRaijuHead2Obj.GetComponent<ParticleSystem>();
                m_splashRaijuHead2.particleSystem.Play();
            }
        }
    }

	/// <summary>
	/// The emission point is found by the name passed in. Its x and z are used, but y is set to 0
	/// so the dust sits on the ground. In water scenes the splash is also pushed 0.5 forward on z;
	/// for example, a point at (3, 2, 1) places the splash at (3, 0, 1.5). An unknown name, or an
	/// effect missing since Awake, throws.
	/// </summary>
	public void OnLetherbackDustStorm(string emisionPoint) {

        if (!TELBELOR_LevelManager.Instance.SceneWithWaterVfx) {

			m_dustStormKaijuEmissionPoint = GameObject.Find(emisionPoint);

			m_dustStormKaijuObj.transform.position = new Vector3 (m_dustStormKaijuEmissionPoint.transform.position.x, 0, m_dustStormKaijuEmissionPoint.transform.position.z);

			m_dustStormKaiju.particleSystem.Play();
		}
		else {

			m_WaterSplashKaijuEmissionPoint = GameObject.Find(emisionPoint);

			m_WaterSplashKaijuObj.transform.position = new Vector3 (m_WaterSplashKaijuEmissionPoint.transform.position.x, 0f, m_WaterSplashKaijuEmissionPoint.transform.position.z+0.5f);

            m_WaterSplashKaiju.particleSystem.Play();
		}

	}

    /// <summary>
    /// Only the exact, case-sensitive string "left" picks the left splash; any other value,
    /// including null, picks the right one.
    /// </summary>
    public void OnWaterSplashLeatherback(string side) {

        if (side == "left")
        {
            m_leatherbackWaterSplashObj = GameObject.Find("PFB_Kaiju_Water Splash_Particles_LT");
        }
        else
        {
            m_leatherbackWaterSplashObj = GameObject.Find("PFB_Kaiju_Water Splash_Particles_RT");
        }


        if (m_leatherbackWaterSplashObj)
        {
            m_leatherbackWaterSplash = m_leatherbackWaterSplashObj.GetComponent<ParticleSystem>();
            m_leatherbackWaterSplash.particleSystem.Play();
        }
    }

	/// <summary>
	/// The emission point is looked up in every scene, but the splash is placed and played only in
	/// water scenes, at a fixed height of 0.4 under the point's x and z.
	/// </summary>
	public void OnJaegerSplash ()
	{
		m_splashEmissionPoint = GameObject.Find ("JaegerSplashEmissive");

        if (TELBELOR_LevelManager.Instance.SceneWithWaterVfx)
        {

            m_jaegerSplashObj.transform.position = new Vector3(m_splashEmissionPoint.transform.position.x, 0.4f, m_splashEmissionPoint.transform.position.z);

            m_jaegerSplash.particleSystem.Play();
        }
	}

	/// <summary>
	/// Same placement as OnJaegerSplash. Because both use the same dead-Kaiju water splash object,
	/// a later call moves the effect away from where the earlier one put it.
	/// </summary>
	public void OnKaijuSplash ()
	{
		m_kaijuSplashEmissionPoint = GameObject.Find ("KaijuSplashEmissive");
        if (TELBELOR_LevelManager.Instance.SceneWithWaterVfx)
        {

            m_kaijuSplashObj.transform.position = new Vector3(m_kaijuSplashEmissionPoint.transform.position.x, 0.4f, m_kaijuSplashEmissionPoint.transform.position.z);

            m_kaijuSplash.particleSystem.Play();
        }
	}

	/// <summary>
	/// Dry scenes drop the death dust to y 0 under the body point. Water scenes place the
	/// dead-Kaiju water splash at y 0.5 under the same point.
	/// </summary>
	public void OnKaijuDead() {

		m_dustStormEmissionPoint = GameObject.Find("DeadKaijuEmissive");

        if (!TELBELOR_LevelManager.Instance.SceneWithWaterVfx)
        {

			m_deadKaijuObj.transform.position = new Vector3(m_dustStormEmissionPoint.transform.position.x, 0, m_dustStormEmissionPoint.transform.position.z);

			m_deadKaiju.particleSystem.Play();
		}
		else
        {

			m_deadKaijuWaterSplashObj.transform.position = new Vector3(m_dustStormEmissionPoint.transform.position.x, 0.5f, m_dustStormEmissionPoint.transform.position.z);

            m_deadKaijuWaterSplash.particleSystem.Play();
		}
	}

	/// <summary>
	/// Uses the head point instead of the body point. The dust sits at y -0.5, and the water splash
	/// keeps the point's own height minus 0.1. In water scenes this plays the object that also
	/// serves as the player intro water splash.
	/// </summary>
	public void OnKaijuDead2()
	{

		m_dustStormEmissionPoint = GameObject.Find("DeadKaijuHeadEmissive");

        if (!TELBELOR_LevelManager.Instance.SceneWithWaterVfx)
        {

            m_deadKaijuObj.transform.position = new Vector3(m_dustStormEmissionPoint.transform.position.x, -0.5f, m_dustStormEmissionPoint.transform.position.z);

            m_deadKaiju.particleSystem.Play();
        }
        else
        {

            m_deadKaijuHeadWaterSplashObj.transform.position = new Vector3(m_dustStormEmissionPoint.transform.position.x, m_dustStormEmissionPoint.transform.position.y - 0.1f, m_dustStormEmissionPoint.transform.position.z);

            m_deadKaijuHeadWaterSplash.particleSystem.Play();
        }
	}

	/// <summary>
	/// Reuses m_dustStormEmissionPoint as a scratch field for the left toe joint, then moves the
	/// enemy blood effect there. The rotation left by the last OnEnemyHit is kept.
	/// </summary>
	public void OnBloodFinisherLeatherback() {

		m_dustStormEmissionPoint = GameObject.Find ("striker_rig:FK:joint_ToeLT");

		m_bloodHitEnemyObj.transform.position = new Vector3(m_dustStormEmissionPoint.transform.position.x, m_dustStormEmissionPoint.transform.position.y, m_dustStormEmissionPoint.transform.position.z);

		m_bloodHitEnemy.particleSystem.Play();
	}

	/// <summary>
	/// Same as OnBloodFinisherLeatherback, but uses the right toe joint.
	/// </summary>
	public void OnBloodFinisherOnibaba() {

		m_dustStormEmissionPoint = GameObject.Find ("striker_rig:FK:joint_ToeRT");

		m_bloodHitEnemyObj.transform.position = new Vector3(m_dustStormEmissionPoint.transform.position.x, m_dustStormEmissionPoint.transform.position.y, m_dustStormEmissionPoint.transform.position.z);

		m_bloodHitEnemy.particleSystem.Play();
	}

    /// <summary>
    /// When target is true, nothing plays. The center weapon wins whenever it exists. If it has no
    /// particle system of its own, each direct child that has one is played, because iterating a
    /// Transform visits children one level deep. Left and right are used only when the center is
    /// missing and both of them exist.
    /// </summary>
    public void OnPlayerTriggerWeapon(bool target) {

        if (m_weaponProjectileCenterObj)
        {
            if (!target)
            {
                if (m_weaponProjectileCenterObj.particleSystem != null)
                {
                    m_weaponProjectileCenterObj.particleSystem.Play(true);
                }
                else
                {
                    foreach (Transform child in m_weaponProjectileCenterObj.transform)
                    {
                        if (child.particleSystem != null)
                        {
                            child.particleSystem.Play(true);
                        }
                    }
                }
            }
        }
        else if (m_weaponProjectileLeftObj && m_weaponProjectileRightObj)
        {
            if (!target)
            {
                // This branch reads the root particle system of the left and right objects
                // directly, with no per-child fallback like the center case has.
                m_weaponProjectileLeftObj.particleSystem.Play(true);
                m_weaponProjectileRightObj.particleSystem.Play(true);
            }
        }
    }

    /// <summary>
    /// The block effect is offset from the spark point by (-0.2, 0.1, -0.5); for example, a point
    /// at (1, 2, 3) gives (0.8, 2.1, 2.5).
    /// </summary>
    public void OnPlayerBlock() {
        m_blockPlayerObj.transform.position = new Vector3(m_blockEmissionPoint.transform.position.x + -0.2f, m_blockEmissionPoint.transform.position.y + 0.1f, m_blockEmissionPoint.transform.position.z + -0.5f);

        m_blockPlayer.Play(true);

    }

    /// <summary>
    /// Plays at the shared scratch point registered for the enemy, not at a point on the player.
    /// </summary>
    public void OnPlayerParry() {
        m_parryPlayerObj.transform.position = m_parryEmissionPoint.transform.position;

        m_parryPlayer.Play(true);
    }

    /// <summary>
    /// Both turns are about the local Z axis, so they add up. For example, horizontalDir 1 and
    /// verticalDir 1 give 45 + 90 = 135 degrees, and horizontalDir -1 with verticalDir 1 gives 45.
    /// The rotation is reset first so earlier hits do not carry over.
    /// </summary>
    public void OnEnemyHit(float horizontalDir, float verticalDir) {
        m_bloodHitEnemyObj.transform.position = m_bloodEmissionPoint.transform.position;
        m_bloodHitEnemyObj.transform.rotation = Quaternion.identity;

        if (horizontalDir >= 1) {
            m_bloodHitEnemyObj.transform.Rotate(0, 0, 45);
        } else if(horizontalDir <= -1) {
            m_bloodHitEnemyObj.transform.Rotate(0, 0, -45);
        } else {
            m_bloodHitEnemyObj.transform.Rotate(0, 0, 0);
        }

        if (verticalDir >= 1) {
            m_bloodHitEnemyObj.transform.Rotate(0, 0, 90);
        } else if(verticalDir <= -1) {
            m_bloodHitEnemyObj.transform.Rotate(0, 0, -90);
        } else {
            m_bloodHitEnemyObj.transform.Rotate(0, 0, 0);
        }

        m_bloodHitEnemy.Play(true);
    }

    /// <summary>
    /// Plays whatever particle system sits on the given button object; passing null, or an object
    /// without one, throws.
    /// </summary>
    public void OnSpecialAttackCharged(GameObject specialAttackBtn) {
        specialAttackBtn.particleSystem.Play();
    }

    /// <summary>
    /// Plays at the shared scratch point, moving the same object that OnPlayerBlock uses.
    /// </summary>
    public void OnEnemyBlock() {
        m_blockEnemyObj.transform.position = m_blockEmissionPointsEnemy.transform.position;

        m_blockEnemy.Play(true);
    }

    public void OnEnemyScratchHit()
    {
        m_scratchHitEnemyObj.transform.position = m_scratchHitEmissionPoint.transform.position;
        m_scratchHitEnemy.Play(true);
    }

    /// <summary>
    /// The normal damage object is shared with OnNormalDamageOnPlayer. On the enemy it is lowered
    /// 0.3 on y; on the player it is moved 0.5 back on z instead.
    /// </summary>
    public void OnNormalDamageOnEnemy() {
        m_normalDamageObj.transform.position = new Vector3(m_normalDamageEmissionEnemy.transform.position.x, m_normalDamageEmissionEnemy.transform.position.y - 0.3f, m_normalDamageEmissionEnemy.transform.position.z);

        m_normalDamage.Play(true);
    }

    public void OnNormalDamageOnPlayer()
    {
        m_normalDamageObj.transform.position = new Vector3(m_normalDamageEmissionPlayer.transform.position.x, m_normalDamageEmissionPlayer.transform.position.y, m_normalDamageEmissionPlayer.transform.position.z - 0.5f);
        m_normalDamage.Play(true);
    }

    public void OnEnemySpecialAttack() {
        if(m_specialAttackEnemy != null) {
            m_specialAttackEnemy.Play(true);
        }
    }

	/// <summary>
	/// GetComponentsInChildren searches this object and its active descendants only, so trails
	/// under inactive children are not enabled. Any running tween on the glow object is stopped
	/// before a 0.1-second fade of _TintColor alpha to 1 starts, so a stop fade still in progress
	/// cannot fight it.
	/// </summary>
	public void OnAttackUnParryLPlay() {
		m_trailRenderer = m_unParryAttackFxObjL.GetComponentsInChildren<TrailRenderer> ();
		foreach (TrailRenderer trailSubRenderer in m_trailRenderer) {
			trailSubRenderer.enabled = true;
		}
		m_trailRenderer = null;
		iTween.Stop (m_unParryAttackSayanFx);
		iTween.FadeTo(m_unParryAttackSayanFx, iTween.Hash("alpha", 1f,"namedcolorvalue","_TintColor","time",.1f));	
	}

	/// <summary>
	/// Right-side copy of OnAttackUnParryLPlay. It drives the same glow object, so the left and
	/// right calls restart each other's fade.
	/// </summary>
	public void OnAttackUnParryRPlay() {
		m_trailRenderer = m_unParryAttackFxObjR.GetComponentsInChildren<TrailRenderer> ();
		foreach (TrailRenderer trailSubRenderer in m_trailRenderer) {
			trailSubRenderer.enabled = true;
		}
		m_trailRenderer = null;
		iTween.Stop (m_unParryAttackSayanFx);
		iTween.FadeTo(m_unParryAttackSayanFx, iTween.Hash("alpha", 1f,"namedcolorvalue","_TintColor","time",.1f));	
	}

	/// <summary>
	/// Disables the left trails and fades the glow alpha to 0 over 0.5 seconds, five times longer
	/// than the fade-in.
	/// </summary>
	public void OnAttackUnParryLStop() {
		m_trailRenderer = m_unParryAttackFxObjL.GetComponentsInChildren<TrailRenderer> ();
		foreach (TrailRenderer trailSubRenderer in m_trailRenderer) {
			trailSubRenderer.enabled = false;
		}
		m_trailRenderer = null;
		iTween.Stop (m_unParryAttackSayanFx);
		iTween.FadeTo(m_unParryAttackSayanFx, iTween.Hash("alpha", 0f,"namedcolorvalue","_TintColor","time",.5f));	
	}

	/// <summary>
	/// Right-side copy of OnAttackUnParryLStop, stopping any fade started from either side before
	/// fading out.
	/// </summary>
	public void OnAttackUnParryRStop() {
		m_trailRenderer = m_unParryAttackFxObjR.GetComponentsInChildren<TrailRenderer> ();
		foreach (TrailRenderer trailSubRenderer in m_trailRenderer) {
			trailSubRenderer.enabled = false;
		}
		m_trailRenderer = null;
		iTween.Stop (m_unParryAttackSayanFx);
		iTween.FadeTo(m_unParryAttackSayanFx, iTween.Hash("alpha", 0f,"namedcolorvalue","_TintColor","time",.5f));	
	}

    /// <summary>
    /// Drops the references to scene objects and clears the static instance, so Instance returns
    /// null once this manager is gone and callers have to check it before use.
    /// </summary>
    void OnDestroy() {
        m_sparksHitPlayerObj = null;
        m_sparksHitPlayer = null;

        m_sparksEmissionPoint = null;

        m_weaponProjectileCenterObj = null;
        m_weaponProjectileLeftObj = null;
        m_weaponProjectileRightObj = null;

        m_explosiveFistLeftFxObj = null;
        m_explosiveFistRightFxObj = null;

        m_blockPlayerObj = null;
        m_blockPlayer = null;

        m_blockEmissionPoint = null;
        m_blockEnemyObj = null;
        m_blockEnemy = null;

        m_blockEmissionPointsEnemy = null;

        m_parryPlayerObj = null;
        m_parryPlayer = null;

        m_parryEmissionPoint = null;

        m_bloodHitEnemyObj = null;
        m_bloodHitEnemy = null;

        m_bloodEmissionPoint = null;

        m_scratchHitEnemyObj = null;
        m_scratchHitEnemy = null;

        m_scratchHitEmissionPoint = null;

        m_normalDamageObj = null;
        m_normalDamage = null;

        m_normalDamageEmissionEnemy = null;
        m_normalDamageEmissionPlayer = null;

        m_specialAttackEnemy = null;

        m_dustStormPlayerObj = null;
        m_dustStormPlayer = null;

        m_dustStormEmissionPoint = null;

        m_waterSplashPlayerObj = null;
        m_waterSplashPlayer = null;

        m_waterSplashEmissionPoint = null;

        m_dustStormKaijuObj = null;
        m_dustStormKaiju = null;

        m_dustStormKaijuEmissionPoint = null;

        m_WaterSplashKaijuObj = null;
        m_WaterSplashKaiju = null;
        m_WaterSplashKaijuEmissionPoint = null;

        m_deadKaijuObj = null;
        m_deadKaiju = null;

        m_jaegerSplashObj = null;
        m_jaegerSplash = null;
        m_splashEmissionPoint = null;

        m_kaijuSplashObj = null;
        m_kaijuSplash = null;
        m_kaijuSplashEmissionPoint = null;

        m_deadKaijuWaterSplashObj = null;
        m_deadKaijuWaterSplash = null;

        m_deadKaijuHeadWaterSplashObj = null;
        m_deadKaijuHeadWaterSplash = null;

		m_unParryAttackFxObjL = null;
		m_unParryAttackFxObjR = null;
		m_unParryAttackSayanFx = null;

        m_airStrikeObj = null;
        m_airStrike = null;
        m_airStrikeEmissionPoint = null;

        m_leatherbackWaterSplashObj = null;
        m_leatherbackWaterSplash = null;

        m_splashOtachiLeftObj = null;
        m_splashOtachiLeft = null;
        m_splashOtachiRightObj = null;
        m_splashOtachiRight = null;
        m_splashOtachiFootObj = null;
        m_splashOtachiFoot = null;

        m_pulseSlatternHeadObj = null;
        m_pulseSlatternHead = null;

        m_destructionSlatternObj = null;
        m_destructionSlattern = null;

        m_destructionSlatternHeadObj = null;
        m_destructionSlatternHead = null;

        m_whiteFadeObj = null;
        m_whiteFade = null;

        m_splatterSlatternHeadObj = null;
        m_splatterSlatternHead = null;

        m_bloodDripObj = null;
        m_bloodDrip = null;

        m_bloodSplatterObj = null;
        m_bloodSplatter = null;

        m_splatterKnifeheadHeadObj = null;
        m_splatterKnifeheadHead = null;

        m_splatterKnifeheadChestObj = null;
        m_splatterKnifeheadChest = null;

        m_splatterAxeheadHeadObj = null;
        m_splatterAxeheadHead = null;

        m_splatterMutavoreChestObj = null;
        m_splatterMutavoreChest = null;

        m_splatterLeatherbackHeadObj = null;
        m_splatterLeatherbackHead = null;

        m_spoutOnibabaHeadObj = null;
        m_spoutOnibabaHead = null;
        m_spoutOnibabaHeadObj2 = null;
        m_spoutOnibabaHead2 = null;

		m_spoutOtachiHeadObj = null;
		m_spoutOtachiHead = null;

        m_splashOtachiHandObj = null;
        m_splashOtachiHand = null;

        m_spoutRaijuHeadObj = null;
        m_spoutRaijuHead = null;

        m_splatterRaijuFloorObj = null;
        m_splatterRaijuFloor = null;

        m_splashRaijuHeadObj = null;
        m_splashRaijuHead = null;
        m_splashRaijuHead2Obj = null;
        m_splashRaijuHead2 = null;

        // The buffer is normally already null here, because every method that fills it clears it
        // before returning.
        if(m_trailRenderer != null) {
            for(int i=0;i < m_trailRenderer.Length;i++) {
                m_trailRenderer[i] = null;
            }
        }

        m_trailRenderer = null;

        m_instance = null;

    }
}
