/*
 * Fills both faces of a card for one enemy type in Start. It shows the upper-case enum name on the
 * front and back, the defeat count, and the defeat bonus as a percentage for both attack and
 * defence. A card whose count is above zero hides its blocked sprite, shows the info icon and
 * enables its collider.
 */
using UnityEngine;

public class SCR_GetSetKScienceCardData : MonoBehaviour
{

    public TELBELOR_GameManager.EnemyType m_enemyOnCard;

    public UILabel m_frontLabelName, m_backLabelName, m_backLabelKaijusKilled, m_backLabelAttBonus, m_backLabelDefBonus;
    public GameObject m_infoIcon, blockedSprite;

    void Start()
    {
        string auxName = m_enemyOnCard.ToString();
        auxName = auxName.ToUpper();
        m_frontLabelName.text = auxName;
        m_backLabelName.text = auxName;
        m_backLabelKaijusKilled.text = (TELBELOR_GameManager.Instance.GetEnemyTypeDefeatedNum(m_enemyOnCard)).ToString();
        // The bonus is multiplied by 100 before formatting, so 0.25 becomes "25%".
        string auxStr = (TELBELOR_GameManager.Instance.GetEnemyDefeatedBonus(m_enemyOnCard) * 100).ToString() + "%";
        m_backLabelAttBonus.text = auxStr;
        m_backLabelDefBonus.text = auxStr;

        // Parses the count back from the label text just written. Otherwise only the info icon is
        // hidden, and the blocked sprite and collider keep whatever state they already had.
        if (int.Parse(m_backLabelKaijusKilled.text) > 0)
        {
            blockedSprite.SetActive(false);
            m_infoIcon.SetActive(true);
            transform.collider.enabled = true;
        }
        else
        {
            m_infoIcon.SetActive(false);
        }
        

    }

    void Update()
    {

    }

    void OnDestroy()
    {
        m_frontLabelName = null;
        m_backLabelName = null;
        m_backLabelKaijusKilled = null;
        m_backLabelAttBonus = null;
        m_backLabelDefBonus = null;
        m_infoIcon = null;
        blockedSprite = null;
    }
}
