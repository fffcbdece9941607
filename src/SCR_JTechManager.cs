/*
 * Gets the SCR_ItemCardManager from CardsContainer in Awake and has it show its cards at once,
 * before any Start runs; OnDestroy clears the container and manager references.
 */
using UnityEngine;

public class SCR_JTechManager : MonoBehaviour {
	
	public GameObject CardsContainer;
	public GameObject ButtonsContainer;
    public GameObject BackButtonContainer;
	private SCR_ItemCardManager m_CardManager;
	
	void Awake() {
		// CardsContainer must be assigned and carry an SCR_ItemCardManager, or Awake throws before
		// any cards are shown.
		m_CardManager = CardsContainer.GetComponent<SCR_ItemCardManager>();
		m_CardManager.ShowItemCards();
		
	}
	

	void OnEnable() {
	}
	
	// Use this for initialization
	void Start () {
	
	}

    // Update is called once per frame
    void Update () {
	
	}

	void OnDestroy()
	{
		CardsContainer = null;
		ButtonsContainer = null;
		BackButtonContainer = null;
		m_CardManager = null;
	}
}
