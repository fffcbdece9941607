/*
 * Applies per-language layout overrides to a UILabel. When the active localization language
 * matches languageSel, it sets the label's line width and line count, moves it to a set local
 * position, and can also set its own scale and its parent's scale. Start applies this once.
 * ChangeLanguageSet is public, so other code can run it again after the language changes.
 */
using UnityEngine;

public class SCR_LabelLanguageSet : MonoBehaviour
{

    public enum LanguageSelection
    {
        English,
        French,
        Italian,
        German,
        Spanish,
        Japanese,
        Korean
    };

    public LanguageSelection languageSel;

    public int _maxWidth;
    public int _maxLines;
 
    public float _positionX;
    public float _positionY;
    public float _positionZ;
    
    public bool useScale;
    public float _scaleX;
    public float _scaleY;
    public float _scaleZ; 

    public bool scaleParent;
    public float _scaleParentX;
    public float _scaleParentY;
    public float _scaleParentZ; 

    // Use this for initialization
    void Start()
    {
        ChangeLanguageSet();
    }

    public void ChangeLanguageSet()
    {
        // Compares with the enum name, so currentLanguage must match exactly, e.g. "French"; for
        // any other language nothing is changed.
        if (Localization.instance.currentLanguage == languageSel.ToString())
        { 
            Debug.Log(languageSel);
            GetComponent<UILabel>().lineWidth = _maxWidth; 
            GetComponent<UILabel>().maxLineCount = _maxLines;
          
            gameObject.transform.localPosition = new Vector3(_positionX, _positionY, _positionZ); 

            if(useScale)
            { gameObject.transform.localScale = new Vector3(_scaleX, _scaleY, _scaleZ); }
            // Needs a parent transform; the new parent scale also applies to every sibling under
            // that parent.
            if(scaleParent)
            { gameObject.transform.parent.localScale = new Vector3(_scaleParentX, _scaleParentY, _scaleParentZ); }	
        }
    }
    
    void OnDestroy() {
        
    }
}
