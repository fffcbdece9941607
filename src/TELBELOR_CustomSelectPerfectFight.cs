/*
 * On click, loads a fixed match into TELBELOR_GameManager and starts it: GipsyDanger against a
 * category 3 Leatherback at HongKong (passed with 1), with a level 3 PlasmaCannon and a level 5
 * RetractileSword. Every selection is made before StartSelectedGameMode is called.
 */
using UnityEngine;

public class TELBELOR_CustomSelectPerfectFight : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
	}

    void OnClick()
    {
        // Jaeger
        TELBELOR_GameManager.Instance.SetSelectedPlayer(TELBELOR_GameManager.PlayerType.GipsyDanger);

        // Kaiju
        TELBELOR_GameManager.Instance.SetSelectedEnemy(TELBELOR_GameManager.EnemyType.Leatherback);
        TELBELOR_GameManager.Instance.SetSelectedEnemyCategory(3);

        // Escenario
        TELBELOR_GameManager.Instance.SetSelectedLocation(TELBELOR_GameManager.LocationType.HongKong, 1);

        // Armas
        TELBELOR_GameManager.Instance.OnSelectWeapon(TELBELOR_GameManager.ProjectileWeaponType.PlasmaCannon, 3);
        TELBELOR_GameManager.Instance.OnSelectWeaponMelee(TELBELOR_GameManager.OrderedMeleeWeapons.RetractileSword, 5);

        // Empezar
        TELBELOR_GameManager.Instance.StartSelectedGameMode();
    }

    void OnDestroy()
    {
    }
}
