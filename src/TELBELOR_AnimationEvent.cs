/*
 * Provides parameterless public hooks that trigger effects, spawns and helicopter moves in a
 * scene. Start finds "Spawner Enemy" and "Helicopters" by name and caches them for the spawn,
 * air-strike and helicopter hooks. The particle hooks choose a water or a dust variant from
 * TELBELOR_LevelManager.Instance.SceneWithWaterVfx, find that particle object by name on every
 * call and play it, overwriting m_particleObj and m_particle as shared scratch fields. Most other
 * hooks forward to a single TELBELOR_FXManager.Instance method; FinisherSlatternhead spawns one of
 * two head prefabs and plays its finisher clip.
 */
using UnityEngine;

public class TELBELOR_AnimationEvent : MonoBehaviour
{
    private Transform spawnTransform;
    private GameObject helicopters;
    public GameObject Slatternhead_C4;
    public GameObject Slatternhead_C5;
	private GameObject spawnerEnemy;
	private Animation animation;
	private GameObject clone;

    private GameObject m_particleObj;
    private ParticleSystem m_particle;
	
	// Use this for initialization
	public void Start () 
	{
		// GameObject.Find matches only active objects with this exact name. "Spawner Enemy" must
		// exist when Start runs because its transform is read at once, while "Helicopters" is
		// first used in TranslateHelicopters or Detach.
		spawnerEnemy = GameObject.Find ("Spawner Enemy");
		spawnTransform = spawnerEnemy.transform;
        helicopters =  GameObject.Find("Helicopters");
    }
    
	// Update is called once per frame
	public void Update () 
	{
    }
	
	public void SetAirStrike()
	{
        // Transform.Find looks for this name among the spawner's direct children and switches the
        // match off; the child has to be there for the gameObject access to succeed.
        spawnerEnemy.transform.Find("F22_Flying_Cam").gameObject.SetActive( false );
	}

    /// <summary>
    /// Water scenes play the intro splash and other scenes the intro dust storm. The object is
    /// looked up by name on each call, so it must be active in the scene when this hook fires.
    /// </summary>
    public void DustStorm()
    {
        if (TELBELOR_LevelManager.Instance.SceneWithWaterVfx)
        {
            m_particleObj = GameObject.Find("PFB_Intro_Jeager_Water Splash_Particles");
            if (m_particleObj)
            {
                m_particle = m_particleObj.GetComponent<ParticleSystem>();
            }

            m_particle.Play();
        }
        else
        {
            m_particleObj = GameObject.Find("PFB_Intro_Jeager_Dust Storm_Particles");
            if (m_particleObj)
            {
                m_particle = m_particleObj.GetComponent<ParticleSystem>();
            }

            m_particle.Play();
        }
    }

    /// <summary>
    /// Follows the same pattern as DustStorm but with the death effects. Both lookup names must
    /// match the scene objects character for character, including "Dust Strom".
    /// </summary>
    public void DeadJaeger()
    {
        if (TELBELOR_LevelManager.Instance.SceneWithWaterVfx)
        {
            m_particleObj = GameObject.Find("PFB_Died_Jeager_Water Splash");
            if (m_particleObj)
            {
                m_particle = m_particleObj.GetComponent<ParticleSystem>();
            }

            m_particle.Play();
        }
        else
        {
            m_particleObj = GameObject.Find("PFB_Died_Jeager_Dust Strom");
            if (m_particleObj)
            {
                m_particle = m_particleObj.GetComponent<ParticleSystem>();
            }

            m_particle.Play();
        }
    }

    /// <summary>
    /// From here on, most hooks are one-line forwards that leave the whole effect to
    /// TELBELOR_FXManager.Instance.
    /// </summary>
    public void JaegerSplash()
    {
        TELBELOR_FXManager.Instance.OnJaegerSplash();
    }

    public void KaijuSplash()
    {
        TELBELOR_FXManager.Instance.OnKaijuSplash();
    }

    public void DeadKaiju()
    {
        TELBELOR_FXManager.Instance.OnKaijuDead();
    }

    public void DeadKaijuHead()
    {
        TELBELOR_FXManager.Instance.OnKaijuDead2();
    }

    public void BloodFinisherLeatherback()
    {
        TELBELOR_FXManager.Instance.OnBloodFinisherLeatherback();
    }

    public void BloodFinisherOnibaba()
    {
        TELBELOR_FXManager.Instance.OnBloodFinisherOnibaba();
    }

    /// <summary>
    /// The left and right versions differ only in the LT or RT suffix of the object name, and if no
    /// object matches, nothing plays.
    /// </summary>
    public void DustStormLeatherbackLeft()
    {
        if (TELBELOR_LevelManager.Instance.SceneWithWaterVfx)
        {
            m_particleObj = GameObject.Find("PFB_Kaiju_Water Splash_ParticlesLT");
            if (m_particleObj)
            {
                m_particle = m_particleObj.GetComponent<ParticleSystem>();

                // Setting parent to null keeps the world position, so the effect stays where it
                // fired. Euler(270, 0, 0) is a -90 degree turn about X, which points the object's
                // local forward axis straight up in world space.
                m_particle.transform.parent = null;
                m_particle.transform.rotation = Quaternion.Euler(270.0f, 0.0f, 0.0f);

                m_particle.Play();
            }
        }
        else
        {
            m_particleObj = GameObject.Find("PFB_Kaiju_Dust Storm_ParticlesLT");
            if (m_particleObj)
            {
                m_particle = m_particleObj.GetComponent<ParticleSystem>();

                m_particle.transform.parent = null;
                m_particle.transform.rotation = Quaternion.Euler(270.0f, 0.0f, 0.0f);

                m_particle.Play();
            }
        }
    }

    public void DustStormLeatherbackRight()
    {
        if (TELBELOR_LevelManager.Instance.SceneWithWaterVfx)
        {
            m_particleObj = GameObject.Find("PFB_Kaiju_Water Splash_ParticlesRT");
            if (m_particleObj)
            {
                m_particle = m_particleObj.GetComponent<ParticleSystem>();

                m_particle.transform.parent = null;
                m_particle.transform.rotation = Quaternion.Euler(270.0f, 0.0f, 0.0f);

                m_particle.Play();
            }
        }
        else
        {
            m_particleObj = GameObject.Find("PFB_Kaiju_Dust Storm_ParticlesRT");
            if (m_particleObj)
            {
                m_particle = m_particleObj.GetComponent<ParticleSystem>();

                m_particle.transform.parent = null;
                m_particle.transform.rotation = Quaternion.Euler(270.0f, 0.0f, 0.0f);

                m_particle.Play();
            }
        }
    }

    public void DestructionSlattern()
    {
        TELBELOR_FXManager.Instance.OnDestructionSlattern();
    }

    public void JawPulseSlatternHead()
    {
        TELBELOR_FXManager.Instance.OnJawPulseSlattern();
    }

    public void DestructionSlatternHead()
    {
        TELBELOR_FXManager.Instance.OnDestructionSlatternHead();
    }

    public void SplatterSlatternHead()
    {
        TELBELOR_FXManager.Instance.OnSplatterSlatternHead();
    }


    public void SpoutKnifeheadHead()
    {
        TELBELOR_FXManager.Instance.OnSpoutKnifeheadHead();
    }

    public void SpoutKnifeheadChest()
    {
        TELBELOR_FXManager.Instance.OnSpoutKnifeheadChest();
    }

    public void SpoutAxeheadHead()
    {
        TELBELOR_FXManager.Instance.OnSpoutAxeheadHead();
    }


    public void SpoutMutavoreChest()
    {
        TELBELOR_FXManager.Instance.OnSpoutMutavoreChest();
    }


    public void SpoutLeatherbackHead()
    {
        TELBELOR_FXManager.Instance.OnSpoutLeatherbackHead();
    }


    public void SpoutOnibabaHead()
    {
        TELBELOR_FXManager.Instance.OnSpoutOnibabaHead();
    }


    public void SpoutOtachiHead()
    {
        TELBELOR_FXManager.Instance.OnSpoutOtachiHead();
    }

    public void SplashOtachiHand()
    {
        TELBELOR_FXManager.Instance.OnSplashOtachiHand();
    }


    public void SplashRaijuHead()
    {
        TELBELOR_FXManager.Instance.OnSplashRaijuHead();
    }


    public void SplashRaijuHead2()
    {
        TELBELOR_FXManager.Instance.OnSplashRaijuHead2();
    }

    public void SpoutRaijuHead()
    {
        TELBELOR_FXManager.Instance.OnSpoutRaijuHead();
    }

    public void SplatterRaijuFloor()
    {
        TELBELOR_FXManager.Instance.OnSplatterRaijuFloor();
    }


    public void KaijuBloodDrip()
    {
        TELBELOR_FXManager.Instance.OnBloodDrip();
    }

    public void KaijuBloodSplatter()
    {
        TELBELOR_FXManager.Instance.OnBloodSplatter();
    }
      
    public void SplashOtachiLeft()
    {
        TELBELOR_FXManager.Instance.OnSplashOtachiLeft();
    }

    public void SplashOtachiRight()
    {
        TELBELOR_FXManager.Instance.OnSplashOtachiRight();
    }

    public void SplashOtachiFoot()
    {
        TELBELOR_FXManager.Instance.OnSplashOtachiFoot();
    }

    /// <summary>
    /// Fires only in water scenes; "left" and "right" are the only side strings passed from this
    /// class.
    /// </summary>
    public void WaterSplashLetherbackLT()
    {
        if (TELBELOR_LevelManager.Instance.SceneWithWaterVfx)
        {
            TELBELOR_FXManager.Instance.OnWaterSplashLeatherback("left");
            Debug.Log("!!!!!!!!!!!!!!!");
        }
    }

    public void WaterSplashLetherbackRT()
    {
        if (TELBELOR_LevelManager.Instance.SceneWithWaterVfx)
        { 
            TELBELOR_FXManager.Instance.OnWaterSplashLeatherback("right");
        }
    }
      
    public void AirStrike()
    {
        TELBELOR_FXManager.Instance.OnEnemySupportAttack();
    }

	/// <summary>
	/// Uses the C4 head only when the game manager's prefab name is exactly "PFB_Slattern_C4"; any
	/// other name, null included, gets C5.
	/// </summary>
	public void FinisherSlatternhead()
	{
        Debug.Log(TELBELOR_GameManager.Instance.GetPrefabName());
        if (TELBELOR_GameManager.Instance.GetPrefabName() == "PFB_Slattern_C4")
        {
            // A destroyed Transform compares false in Unity, so if the spawner is gone the head
            // spawns at the world origin with no rotation.
            if (spawnTransform)
            {
                clone = Instantiate(Slatternhead_C4, spawnTransform.position, spawnTransform.rotation) as GameObject;
            }
            else
            {
                clone = Instantiate(Slatternhead_C4, Vector3.zero, Quaternion.identity) as GameObject;
            }
        }
        else
        {
            if (spawnTransform)
            {
                clone = Instantiate(Slatternhead_C5, spawnTransform.position, spawnTransform.rotation) as GameObject;
            }
            else
            {
                clone = Instantiate(Slatternhead_C5, Vector3.zero, Quaternion.identity) as GameObject;
            }
        }

		// GetComponentInChildren checks the clone itself first and then its children, so the
		// spawned head needs an Animation somewhere in it for this call to work.
		animation = clone.GetComponentInChildren<Animation>();
		animation.Play("finisher");
	}

    public void TranslateHelicopters()
    {
        // Only switches the TELBELOR_TraslationObject component on; nothing in this class turns it
        // off again.
        TELBELOR_TraslationObject helicopterTranslation = helicopters.GetComponent<TELBELOR_TraslationObject>();
        helicopterTranslation.enabled = true;
    }

    public void Detach()
    {
        // Unparenting keeps the helicopters' world position, and from then on they no longer
        // follow their former parent.
        helicopters.transform.parent = null;
    }

    public void WhiteFade()
    {
        TELBELOR_FXManager.Instance.OnWhiteFade();
    }

    /// <summary>
    /// Drops every cached reference, the public prefab fields included.
    /// </summary>
    void OnDestroy()
    {
        spawnTransform = null;
        helicopters = null;
        Slatternhead_C4 = null;
        Slatternhead_C5 = null;
        spawnerEnemy = null;
        animation = null;
        clone = null;
        m_particleObj = null;
        m_particle = null;
    }
}
