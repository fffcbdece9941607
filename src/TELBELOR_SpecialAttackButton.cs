/*
 * On press, hides the tutorial and hands the special attack to TELBELOR_LevelManager, passing
 * along all six tap effect objects and the power label. Releases are ignored.
 */
using UnityEngine;

public class TELBELOR_SpecialAttackButton : MonoBehaviour
{
    public GameObject TapEffect;
    public GameObject TapEffectBase;
    public GameObject TapEffectText;
    public GameObject TapEffectHalf;
    
    public GameObject FrontTapEffect;
    public GameObject FrontTapEffectFull;

    public UILabel PowerText;

    // Use this for initialization
    void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
	}

    void OnPress(bool isDown)
    {
        if(isDown)
        {
            TELBELOR_GameManager.Instance.HideTutorial();
            TELBELOR_LevelManager.Instance.OnSpecialAttackClicked(TapEffect, FrontTapEffect, TapEffectHalf, FrontTapEffectFull, TapEffectText, TapEffectBase, PowerText);
        }
    }

    /// <summary>
    /// Drops the references to the effect objects and the label once this button is destroyed.
    /// </summary>
    void OnDestroy()
    {
        TapEffect = null;
        TapEffectBase = null;
        TapEffectText = null;
        TapEffectHalf = null;

        FrontTapEffect = null;
        FrontTapEffectFull = null;

        PowerText = null;
    }
}
