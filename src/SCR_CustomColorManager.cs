/*
 * Builds the skin-colour cards for the selected jaeger from prefabs in the CustomizationButtons
 * resources folder, adding matches as children. Start builds the first list. Later, each enable
 * rebuilds it and each disable destroys the children and clears the list, so a jaeger change gets
 * fresh buttons.
 */
using UnityEngine;

public class SCR_CustomColorManager : SCR_ItemCardManager
{
	private Object[] m_buttonsList;
	
	private bool m_readyToLoad = false;
	
	void Awake()
	{
		m_buttonsList = Resources.LoadAll("CustomizationButtons");
	}
	
	void OnEnable()
	{
		SCR_JBayManager.Instance.SelectFocusedJaeger();
		// The first enable runs before Start, so this flag keeps the list from being built twice
		// on the first show.
		if(m_readyToLoad)
		{
			LoadButtons();
			// All cards but the first start hidden at zero scale.
			for(int i = 1; i < m_cardsList.Count; ++i)
			{
				m_cardsList[i].localScale = TELBELOR_GameManager.s_scaleZero;
			}
			
			MoveItems(int.MaxValue);
		}
		
		m_canMoveWeaponCards = true;
	}
	void OnDisable()
	{
		for(int i = 0; i < transform.childCount; ++i)
		{
			Destroy(transform.GetChild(i).gameObject);
		}
		m_cardsList.Clear();
	}
	
	// Use this for initialization
	void Start () 
	{
		LoadButtons();
		m_readyToLoad = true;
		for(int i = 1; i < m_cardsList.Count; ++i)
		{
			m_cardsList[i].localScale = TELBELOR_GameManager.s_scaleZero;
		}
		
		m_canMoveWeaponCards = true;
	}
	
	private void LoadButtons()
	{
		TELBELOR_GameManager.PlayerType selectedJaeger = TELBELOR_GameManager.Instance.GetSelectedPlayer();
		
		foreach(Object go in m_buttonsList)
		{
			GameObject item = go as GameObject;
			// Every loaded prefab is expected to carry this component; its jaeger field decides
			// whether the button is created.
			SCR_ApplyCustomColor joinScript = item.GetComponent<SCR_ApplyCustomColor>();
			
			if(joinScript.m_Jaeger == selectedJaeger)
			{
				GameObject instance = GameObject.Instantiate(go) as GameObject;
				
				instance.transform.parent = transform;
				instance.transform.localScale = Vector3.one;
				instance.transform.localPosition = Vector3.zero;
				m_cardsList.Add(instance.transform);
			}
		}
		
		// The current index resets to the first card after each rebuild.
		m_currentIndex = 0;
	}
	
	void OnDestroy()
	{ 
		m_buttonsList = null; 
	}
}
