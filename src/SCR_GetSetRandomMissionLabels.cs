/*
 * Fills the random-mission panel when its button is clicked. OnClick takes the game manager's
 * random events list and picks the entry at aux_ID, which Start reads from the sibling
 * SCR_RandomMissionID component. It records that index as the selected random mission, sets the
 * title and objective text, and shows the icon and category image for the entry's first enemy. It
 * then starts a coroutine that, after a short delay, stacks the dominant labels vertically from
 * their measured bounds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SCR_GetSetRandomMissionLabels : MonoBehaviour
{
    // Private variables
    private List<StoryManager.MissionInfo> randomMission = new List<StoryManager.MissionInfo>();

    // Public variables
    public GameObject[] kaijuCats;
    public GameObject[] kaijuIcons;
    public GameObject[] dominantLabels;
    public float deltaFix;
    public UILabel kaijuName;
    public UILabel m_missionLbl;
    public UILabel m_missionName;
    public UILabel m_missionDescription;

    private Bounds bounds;

    //ID
    private int aux_ID;

    void Start()
    {
        aux_ID = gameObject.GetComponent<SCR_RandomMissionID>().getMyID();
    }
    
    void OnClick()
    {
        // Only the first enemy of the mission is shown, because enemyIndex stays 0 for the whole
        // method.
        int enemyIndex = 0;
        
        // randomMission is replaced on every click by the game manager's current list and is
        // indexed by aux_ID.
        randomMission = TELBELOR_GameManager.Instance.GetRandomEventsInfo();
        
        m_missionLbl.text = string.Empty;
        m_missionDescription.transform.parent.Find("Label").gameObject.SetActive(false);
        m_missionName.text = Localization.Localize("Shatterdome_RandomMission_Title");
        m_missionDescription.text = Localization.Localize("Shatterdome_RandomMission_Objective");
        
        TELBELOR_GameManager.Instance.SelectedRandomMissionIdx = aux_ID;
        
        // Missions with no enemies keep whatever name, icon and category images were active
        // before.
        if (randomMission[aux_ID].enemyType.Count > 0)
        {
            kaijuName.text = randomMission[aux_ID].enemyType[enemyIndex].ToString();

            // The first enemy's name picks one of nine icon slots, from Axehead at 0 through
            // Slattern at 8. The chosen slot is shown and every other slot is hidden. A name
            // outside these nine leaves the icons unchanged.
            switch (kaijuName.text)
            {
                case "Axehead":
                    kaijuIcons[0].SetActive(true);
                    for (int i = 0; i < kaijuIcons.Length; i++) { if (i == 0) { continue; } kaijuIcons[i].SetActive(false); }
                    break;

                case "Mutavore":
                    kaijuIcons[1].SetActive(true);
                    for (int i = 0; i < kaijuIcons.Length; i++) { if (i == 1) { continue; } kaijuIcons[i].SetActive(false); }
                    break;

                case "Onibaba":
                    kaijuIcons[2].SetActive(true);
                    for (int i = 0; i < kaijuIcons.Length; i++) { if (i == 2) { continue; } kaijuIcons[i].SetActive(false); }
                    break;

                case "Leatherback":
                    kaijuIcons[3].SetActive(true);
                    for (int i = 0; i < kaijuIcons.Length; i++) { if (i == 3) { continue; } kaijuIcons[i].SetActive(false); }
                    break;

                case "Knifehead":
                    kaijuIcons[4].SetActive(true);
                    for (int i = 0; i < kaijuIcons.Length; i++) { if (i == 4) { continue; } kaijuIcons[i].SetActive(false); }
                    break;

                case "Otachi":
                    kaijuIcons[5].SetActive(true);
                    for (int i = 0; i < kaijuIcons.Length; i++) { if (i == 5) { continue; } kaijuIcons[i].SetActive(false); }
                    break;

                case "Raiju":
                    kaijuIcons[6].SetActive(true);
                    for (int i = 0; i < kaijuIcons.Length; i++) { if (i == 6) { continue; } kaijuIcons[i].SetActive(false); }
                    break;

                case "Scunner":
                    kaijuIcons[7].SetActive(true);
                    for (int i = 0; i < kaijuIcons.Length; i++) { if (i == 7) { continue; } kaijuIcons[i].SetActive(false); }
                    break;

                case "Slattern":
                    kaijuIcons[8].SetActive(true);
                    for (int i = 0; i < kaijuIcons.Length; i++) { if (i == 8) { continue; } kaijuIcons[i].SetActive(false); }
                    break;
            }

            // ------------ CATEGORIES IMAGES : 
            for (int i = 1; i < (kaijuCats.Length + 1); i++)
            {
                // Category values are 1-based while kaijuCats is 0-based, so a category of 3
                // activates kaijuCats[2] and the loop hides every other element.
                if (i == randomMission[aux_ID].enemyCategory[enemyIndex])
                {
                    kaijuCats[randomMission[aux_ID].enemyCategory[enemyIndex] - 1].SetActive(true);
                }
                else
                {
                    kaijuCats[i - 1].SetActive(false);
                }
            }

            kaijuCats[randomMission[aux_ID].enemyCategory[enemyIndex] - 1].SetActive(true);

        }
        
        MakeWait();
    }

    /// <summary>
    /// Waits 0.02 seconds so bounds are measured after the text set in OnClick. It then places each
    /// label after the first at the vertical centre of the previous label's bounds plus deltaFix.
    /// Each iteration reads the position the one before it moved, so with three labels the third is
    /// placed from the second's new position.
    /// </summary>
    IEnumerator waitAndOrderLabels()
    {
        yield return new WaitForSeconds(.02f);

        for (int i = 0; i < dominantLabels.Length-1; i++)
        {
            // GET : Item bounding box collider
            bounds = NGUIMath.CalculateAbsoluteWidgetBounds(dominantLabels[i].transform);

            dominantLabels[i+1].transform.position = new Vector3(dominantLabels[i+1].transform.position.x, bounds.center.y + deltaFix, dominantLabels[i+1].transform.position.z);         
        }
    }

    void MakeWait()
    {
        // The coroutine is started by its name as a string, so renaming waitAndOrderLabels without
        // changing this string stops the labels being reordered.
        StartCoroutine("waitAndOrderLabels");
    }

}
