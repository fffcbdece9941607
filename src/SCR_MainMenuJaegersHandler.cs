/*
 * Shows the selected Jaeger in the menu. Its prefab is loaded from Resources by path, and a copy
 * is parented under m_jaegerModel. Drag-spin components are attached and wired to the shared
 * gesture delegate and swipe area. The selection comes from the game manager's selected player
 * when a level manager exists, and from the saved profile otherwise. A model is shown only inside
 * a level or after the tutorial.
 */
using UnityEngine;

public class SCR_MainMenuJaegersHandler : MonoBehaviour 
{
    public string[] prefabPath;
    public TweenAlpha m_backgroundAlpha;
    public GameObject m_jaegerModel;
    public AreaGestureRecognizerDelegate m_AreaGestureDelegate;
    public UIWidget swipeArea; 
    
    
    private GameObject m_prefabObj;
    private SCR_DragAndSpin m_spin;

	// Use this for initialization
	void Start () 
    {
        int selection = 0;

        if (TELBELOR_GameManager.Instance != null)
        { 
            // A non-null TELBELOR_LevelManager instance is taken to mean the player is inside a
            // level.
            bool playerInLevel = (TELBELOR_LevelManager.Instance != null) ? true : false;
            
            if(playerInLevel)
            { selection = (int)TELBELOR_GameManager.Instance.GetSelectedPlayer(); }
            else
            { selection = TELBELOR_GameManager.Instance.m_playerProfile.jaegerSelected; }

            if (playerInLevel || TELBELOR_GameManager.Instance.m_playerProfile.passedTutorial == 1)
            {
                // A selection of 999 loads nothing and leaves the background alpha unchanged.
                if (selection != 999)
                {
                    // Loads at most one model, at the index equal to selection; an index beyond
                    // prefabPath loads none but the background is still set to alpha 0.2.
                    for (int i = 0; i < prefabPath.Length; i++)
                    {
                        if (i == selection)
                        {
                            Debug.Log("load : " + selection);
                            loadJaegerModel(i);
                        }
                    }
                    if (m_backgroundAlpha != null)
                    { m_backgroundAlpha.alpha = 0.2f; }
                }
            }

        }

	}
	
    void loadJaegerModel(int index)
    {
        m_prefabObj = (GameObject)Resources.Load(prefabPath[index]);
        // The prefab's transform is kept so its local scale, position and rotation can be copied
        // onto the copy after reparenting, since setting parent this way keeps world values and
        // changes the local ones.
        Transform reference = m_prefabObj.transform;
        m_prefabObj = (GameObject)Instantiate(m_prefabObj);
        // Renaming to the resource path replaces the "(Clone)" suffix Unity adds to instantiated
        // objects.
        m_prefabObj.name = prefabPath[index];
        m_prefabObj.AddComponent<DragRecognizer>();
        m_prefabObj.AddComponent<SCR_DragAndSpin>();
        m_spin = m_prefabObj.GetComponent<SCR_DragAndSpin>();
        // The spin component receives the delegate and swipe area right after it is added, before
        // the object is activated below.
        m_spin.m_AreaGestureDelegate = m_AreaGestureDelegate;
        m_spin.swipeArea = swipeArea;
        
        m_prefabObj.transform.parent = m_jaegerModel.transform;
        m_prefabObj.transform.localScale = reference.localScale;
        m_prefabObj.transform.localPosition = reference.localPosition;
        m_prefabObj.transform.localRotation = reference.localRotation;
        m_prefabObj.SetActive(true);
        reference = null;
    }
    
    void OnDestroy() {
        prefabPath = null;
        m_backgroundAlpha = null;
        m_jaegerModel = null;
        m_AreaGestureDelegate = null;
        swipeArea = null;
        m_prefabObj = null;
        m_spin = null;
    }
}
