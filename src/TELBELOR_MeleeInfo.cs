using UnityEngine;

/// <summary>
/// Data read by TELBELOR_SelectMeleeButton for the item shown in the carousel; m_currentSelectionObj is
/// its highlight marker.
/// </summary>
public class TELBELOR_MeleeInfo : MonoBehaviour
{
    public TELBELOR_GameManager.MeleeWeaponType m_weaponType;
    public int m_level = 1;
    public GameObject m_currentSelectionObj;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnDestroy()
    {
        m_currentSelectionObj = null;
    }
}
