/*
 * On press, applies the carousel's current melee item to TELBELOR_GameManager and moves the
 * highlight marker onto it. The carousel is the TELBELOR_ItemFlow on "Items Camera", found once in
 * Start, and m_previousSelection holds the last item that was applied.
 */
using UnityEngine;

public class TELBELOR_SelectMeleeButton : MonoBehaviour
{
    private TELBELOR_ItemFlow m_itemSelection;
    private GameObject m_previousSelection = null;

    // Use this for initialization
    void Start()
    {
        m_itemSelection = GameObject.Find("Items Camera").GetComponent<TELBELOR_ItemFlow>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnPress(bool isDown)
    {
        if (isDown)
        {
            GameObject currentSelection = m_itemSelection.GetCurrentSelection();
            // Nothing happens when the carousel returns no item, or when the press lands on the
            // item that is already applied.
            if (currentSelection && currentSelection != m_previousSelection)
            {
                // Every carousel item needs TELBELOR_MeleeInfo with a highlight object, or this throws.
                TELBELOR_MeleeInfo info = currentSelection.GetComponent<TELBELOR_MeleeInfo>();
                TELBELOR_GameManager.Instance.OnSelectWeaponMelee(info.m_weaponType, info.m_level);
                info.m_currentSelectionObj.SetActive(true);

                // The new marker is switched on before the old one goes off; on the first press
                // there is no previous item to clear.
                if(m_previousSelection)
                {
                    m_previousSelection.GetComponent<TELBELOR_MeleeInfo>().m_currentSelectionObj.SetActive(false);
                }
                m_previousSelection = currentSelection;
            }
        }
    }

    void OnDestroy()
    {
        m_itemSelection = null;
        m_previousSelection = null;
    }
}
