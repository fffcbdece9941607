/*
 * Chooses the start-up animation state for weapon and plasma blade objects found by name in the
 * scene. Combat is chosen when a Player object exists or the sequence type is not intro. Closed is
 * chosen when the sequence type is intro. The blade intro plays only when no sequence config
 * exists.
 */
using UnityEngine;

public class TELBELOR_WeaponAnimation : MonoBehaviour {

	GameObject weapon_l, weapon_r;
	GameObject plasmaBladeL, plasmaBladeR;
	// Use this for initialization
	void Start () {
		if(GameObject.Find("Weapon_L") || GameObject.Find("Weapon_R")){

			weapon_l = GameObject.Find("Weapon_L");
			weapon_r = GameObject.Find("Weapon_R");

			if(GameObject.Find ("Player") || (USSequenceConfig.Instance!=null && USSequenceConfig.Instance.typeSquencer!="intro"))
			{
				// The blade fields are still null at this point, so only the weapon animations
				// play; the blade block below starts the particles.
				CombatWeapon();
			}
			// Not exclusive with the test above: with both a Player and an intro sequence, both
			// calls run and closed, played last, is the state the weapons keep.
			if(USSequenceConfig.Instance!=null && USSequenceConfig.Instance.typeSquencer=="intro")
			{
				ClosedWeapon();
			}
		}

		if(GameObject.Find("MSH_plasma_blades_ZXY_L"))
		{
			plasmaBladeL = GameObject.Find("MSH_plasma_blades_ZXY_L").transform.Find("PFB_PLasma_Slide_FX_L").gameObject;
			// Only the left blade mesh is tested, so the right one must exist too.
			plasmaBladeR = GameObject.Find("MSH_plasma_blades_ZXY_R").transform.Find("PFB_PLasma_Slide_FX_R").gameObject;
			
			if(GameObject.Find ("Player") || (USSequenceConfig.Instance!=null && USSequenceConfig.Instance.typeSquencer!="intro"))
			{
				CombatWeapon();
			} else if(USSequenceConfig.Instance==null)
			{
				IntroWeapon();
			}
		}
	}

	void Update () {

	}

	void IntroWeapon ()
	{
		if(weapon_l){weapon_l.GetComponent<Animation>().Play("intro");}
		if(weapon_r){weapon_r.GetComponent<Animation>().Play("intro");}

		if(plasmaBladeL)
		{
			plasmaBladeL.SetActive(true);
			plasmaBladeR.SetActive(true);
			// Play(true) also starts child particle systems.
			plasmaBladeL.GetComponent<ParticleSystem>().Play(true);
			plasmaBladeR.GetComponent<ParticleSystem>().Play(true);
			plasmaBladeR.GetComponent<ParticleSystem>().playOnAwake = true;
		}
	}
	void ClosedWeapon ()
	{
		if(weapon_l){weapon_l.GetComponent<Animation>().Play("closed");}
		if(weapon_r){weapon_r.GetComponent<Animation>().Play("closed");}
	}
	void CombatWeapon ()
	{
		if(plasmaBladeL)
		{
			plasmaBladeL.SetActive(true);
			plasmaBladeR.SetActive(true);
			plasmaBladeL.GetComponent<ParticleSystem>().Play(true);
			plasmaBladeR.GetComponent<ParticleSystem>().Play(true);
			plasmaBladeR.GetComponent<ParticleSystem>().playOnAwake = true;
		}
		if(weapon_l){weapon_l.GetComponent<Animation>().Play("combat");}
		if(weapon_r){weapon_r.GetComponent<Animation>().Play("combat");}
	}

	void OnDestroy(){
		weapon_l = null;
		weapon_r = null;
		plasmaBladeL = null;
		plasmaBladeR = null;
	}
}
