/*
 * Points the replacement of groups of UIFont references at fonts that suit the language in
 * Localization.instance, and loads or unloads the matching atlas textures so that only the needed
 * ones stay in memory. ChangeFont walks five inspector-filled lists in a fixed order. For each
 * non-null font it loads a Japanese, Korean or family-specific replacement from Resources. If that
 * set's material has no mainTexture, it fills it from a configured path. It then unloads and
 * detaches the texture of the set being left, chosen from previousLanguage. Materials are shared
 * between lists, so a later list sees an earlier list's loads and unloads through the mainTexture
 * null checks. Awake runs the swap only when changeFontOnAwake is set; otherwise another caller
 * must call ChangeFont, which reads both language values at that moment.
 */
using UnityEngine;
using System.Collections.Generic;


public class TELBELOR_SwitchFont : MonoBehaviour
{
#region Public
	/// <summary>
	/// Used when the language is Japanese by the Affluent, DevGothic and Domyouji lists. ChangeFont
	/// fills its mainTexture from m_Japanese_material_prefab_path only while that texture is empty.
	/// It empties the texture again when moving from Japanese to Korean or to a family's own font.
	/// </summary>
	public Material m_JapaneseMaterial;
    /// <summary>
    /// Only ever passed to Resources.UnloadAsset when the Japanese set is dropped. Nothing here
    /// loads or assigns it, and the call is skipped while it is null.
    /// </summary>
    public Texture2D m_JapaneseTexture;
	/// <summary>
	/// Path under a Resources folder, without extension, handed to Resources.Load for a Texture2D.
	/// If no Texture2D is found there, the material's mainTexture stays null and the load is tried
	/// again on the next ChangeFont.
	/// </summary>
	public string m_Japanese_material_prefab_path;

    /// <summary>
    /// Bold counterpart of the Japanese fields, used by the AffluentBold and Shatterdome lists
    /// under the same load and unload rules as the regular set.
    /// </summary>
    public Material m_JapaneseBoldMaterial;
    public Texture2D m_JapaneseBoldTexture;
	public string m_JapaneseBold_material_prefab_path;

    /// <summary>
    /// Korean counterpart of the regular Japanese fields, used by the same three lists, with the
    /// roles of the two languages swapped in every check.
    /// </summary>
    public Material m_KoreanMaterial;
    public Texture2D m_KoreanTexture;
	public string m_Korean_material_prefab_path;

    public Material m_KoreanBoldMaterial;
    public Texture2D m_KoreanBoldTexture;
	public string m_KoreanBold_material_prefab_path;

    /// <summary>
    /// Each family material from here down belongs to one list. It is loaded only in that list's
    /// default branch, when currentLanguage is neither Japanese nor Korean. It is unloaded when
    /// that list switches to Japanese or Korean from any language other than the other of those
    /// two.
    /// </summary>
    public Material m_AffluentMaterial;
    public Texture2D m_AffluentTexture;
	public string m_Affluent_material_prefab_path;

    public Material m_AffluentBoldMaterial;
    public Texture2D m_AffluentBoldTexture;
	public string m_AffluentBold_material_prefab_path;

    public Material m_DevGothicMaterial;
    public Texture2D m_DevGothicTexture;
	public string m_DevGothic_material_prefab_path;

    /// <summary>
    /// The Shatterdome list falls back to the bold Japanese and Korean sets, unlike DevGothic and
    /// Domyouji, which use the regular sets.
    /// </summary>
    public Material m_ShatterdomeMaterial;
    public Texture2D m_ShatterdomeTexture;
	public string m_Shatterdome_material_prefab_path;

    public Material m_DomyoujiMaterial;
    public Texture2D m_DomyoujiTexture;
	public string m_Domyouji_material_prefab_path;

	/// <summary>
	/// Fonts whose replacement is redirected; each list has its own default font and its own choice
	/// of regular or bold CJK set. The lists start empty, so a list with no entries causes no loads
	/// or unloads at all.
	/// </summary>
	public List<UIFont> _fnt_Affluent = new List<UIFont>();
	public List<UIFont> _fnt_AffluentBold = new List<UIFont>();
    public List<UIFont> _fnt_DevGothic = new List<UIFont>();
    public List<UIFont> _fnt_Domyouji = new List<UIFont>();
    public List<UIFont> _fnt_Shatterdome = new List<UIFont>();
	#endregion Public

	/// <summary>
	/// When true, Awake calls ChangeFont, so Localization.instance must already exist with its
	/// language values set if any list holds a non-null font.
	/// </summary>
	public bool changeFontOnAwake = false;

	// Use this for initialization
	void Awake () 
	{
		if(changeFontOnAwake){
			ChangeFont();
		}
	}

    /// <summary>
    /// Processes the lists in this order: Affluent, AffluentBold, Shatterdome, DevGothic, Domyouji.
    /// The select, load and unload sequence runs once per non-null font, not once per list. Loads
    /// and material unloads check mainTexture first, so repeats change nothing there, but the loose
    /// texture UnloadAsset and UnloadUnusedAssets run again for every entry. Example: Korean after
    /// Japanese with two Affluent fonts loads the Korean texture and clears the Japanese material
    /// only for the first font, while m_JapaneseTexture, if set, is passed to UnloadAsset for both.
    /// </summary>
    public void ChangeFont()
	{
		foreach (UIFont _fnt in _fnt_Affluent)
		{
			// Null slots are skipped without touching any texture or material.
			if (_fnt != null)
            {
                // Language names are compared as exact strings; any other value, including a
                // different case or spelling, falls through to the family's own font.
                if(Localization.instance.currentLanguage == "Japanese")
                {
                    // Resources.Load returns null when no UIFont is found at the path, and the as
                    // cast then leaves replacement null.
                    _fnt.replacement = Resources.Load("GUI/Font/FNT_Japanese", typeof(UIFont)) as UIFont;
                    // Loaded only while the material has no texture, so later fonts in this list
                    // and in the DevGothic and Domyouji lists reuse it rather than loading it
                    // again.
                    if(m_JapaneseMaterial != null && m_JapaneseMaterial.mainTexture == null){
						Debug.Log("Japanese Font - Loading texture:" + m_Japanese_material_prefab_path);
						m_JapaneseMaterial.mainTexture = Resources.Load(m_Japanese_material_prefab_path, typeof(Texture2D)) as Texture2D;
					}

                    // The set to drop depends on previousLanguage. Coming from Korean frees the
                    // Korean textures. Any other previous value frees the Affluent texture, the
                    // only other set this list ever loads. That includes Japanese to Japanese,
                    // where the Affluent material may already be empty.
                    if(Localization.instance.previousLanguage == "Korean")
                    {
                        if(m_KoreanMaterial != null && m_KoreanMaterial.mainTexture != null){
							Debug.Log("Korean Font - Unloading texture:" + m_KoreanMaterial.mainTexture);
							// The texture is unloaded and then detached, so the null check in the
							// load step sees the material as empty and a later switch back reloads
							// it from the path.
							Resources.UnloadAsset(m_KoreanMaterial.mainTexture);
							m_KoreanMaterial.mainTexture = null;
						}
						if(m_KoreanTexture != null){
							Resources.UnloadAsset(m_KoreanTexture);
						}
                    }
					else
                    {
                        if(m_AffluentMaterial != null && m_AffluentMaterial.mainTexture != null){
							Debug.Log("Affluent Font - Unloading texture:" + m_AffluentMaterial.mainTexture);
							Resources.UnloadAsset(m_AffluentMaterial.mainTexture);
							m_AffluentMaterial.mainTexture = null;
						}
						if(m_AffluentTexture != null)
                        {
							Resources.UnloadAsset(m_AffluentTexture);
						}
					}
					// UnloadUnusedAssets starts an asynchronous sweep whose AsyncOperation is not
					// awaited, so memory is released some time after ChangeFont returns.
					Resources.UnloadUnusedAssets();
                }
				else if(Localization.instance.currentLanguage == "Korean")
                {
                    // Mirrors the Japanese branch. The regular Korean set is loaded if empty, and
                    // the Japanese set is freed when coming from Japanese; otherwise the Affluent
                    // texture is freed.
                    _fnt.replacement = Resources.Load("GUI/Font/FNT_Korean", typeof(UIFont)) as UIFont;
                    if(m_KoreanMaterial != null && m_KoreanMaterial.mainTexture == null){
						Debug.Log("Korean Font - Loading texture:" + m_Korean_material_prefab_path);
						m_KoreanMaterial.mainTexture = Resources.Load(m_Korean_material_prefab_path, typeof(Texture2D)) as Texture2D;
					}

                    if(Localization.instance.previousLanguage == "Japanese")
                    {
                        if(m_JapaneseMaterial != null && m_JapaneseMaterial.mainTexture != null){
							Debug.Log("Japanese Font - Unloading texture:" + m_JapaneseMaterial.mainTexture);
							Resources.UnloadAsset(m_JapaneseMaterial.mainTexture);
							m_JapaneseMaterial.mainTexture = null;
						}
						if(m_JapaneseTexture != null){
							Resources.UnloadAsset(m_JapaneseTexture);
						}
                    }
					else
                    {
                        if(m_AffluentMaterial != null && m_AffluentMaterial.mainTexture != null){
							Debug.Log("Affluent Font - Unloading texture:" + m_AffluentMaterial.mainTexture);
							Resources.UnloadAsset(m_AffluentMaterial.mainTexture);
							m_AffluentMaterial.mainTexture = null;
						}
						if(m_AffluentTexture != null)
                        {
							Resources.UnloadAsset(m_AffluentTexture);
						}
					}
					Resources.UnloadUnusedAssets();
                }
                else
                {
                    // Default branch for every language other than Japanese or Korean; it loads
                    // the Affluent demi-bold font and the Affluent texture.
                    _fnt.replacement = Resources.Load("GUI/Font/FNT_Affluent_DemiBold", typeof(UIFont)) as UIFont;
                    if(m_AffluentMaterial != null && m_AffluentMaterial.mainTexture == null){
						Debug.Log("Affluent Font - Loading texture:" + m_Affluent_material_prefab_path);
						m_AffluentMaterial.mainTexture = Resources.Load(m_Affluent_material_prefab_path, typeof(Texture2D)) as Texture2D;
					}

                    // Coming from Japanese frees the Japanese set. Any other previous language,
                    // non-CJK ones included, takes the Korean path.
                    if(Localization.instance.previousLanguage == "Japanese")
                    {
                        if(m_JapaneseMaterial != null && m_JapaneseMaterial.mainTexture != null){
							Debug.Log("Japanese Font - Unloading texture:" + m_JapaneseMaterial.mainTexture);
							Resources.UnloadAsset(m_JapaneseMaterial.mainTexture);
							m_JapaneseMaterial.mainTexture = null;
						}
						if(m_JapaneseTexture != null){
							Resources.UnloadAsset(m_JapaneseTexture);
						}
                    }
					else
                    {
                        // If Korean was never loaded, the material check skips the unload, but
                        // m_KoreanTexture is still passed to UnloadAsset whenever it is set.
                        if(m_KoreanMaterial != null && m_KoreanMaterial.mainTexture != null){
							Debug.Log("Korean Font - Unloading texture:" + m_KoreanMaterial.mainTexture);
							Resources.UnloadAsset(m_KoreanMaterial.mainTexture);
							m_KoreanMaterial.mainTexture = null;
						}
						if(m_KoreanTexture != null){
							Resources.UnloadAsset(m_KoreanTexture);
						}
					}
					Resources.UnloadUnusedAssets();
                }
            }
		}
		
		// Uses the same three-way choice as the Affluent loop, with the bold Japanese and Korean
		// sets and with the Affluent bold font and texture as the default.
		foreach (UIFont _fnt in _fnt_AffluentBold)
		{
            if (_fnt != null)
            {
                if(Localization.instance.currentLanguage == "Japanese")
                {
                    _fnt.replacement = Resources.Load("GUI/Font/FNT_Japanese_Bold", typeof(UIFont)) as UIFont;
                    if(m_JapaneseBoldMaterial != null && m_JapaneseBoldMaterial.mainTexture == null){
						Debug.Log("Japanese Bold Font - Loading texture:" + m_JapaneseBold_material_prefab_path);
						m_JapaneseBoldMaterial.mainTexture = Resources.Load(m_JapaneseBold_material_prefab_path, typeof(Texture2D)) as Texture2D;
					}

                    if(Localization.instance.previousLanguage == "Korean")
                    {
                        if(m_KoreanBoldMaterial != null && m_KoreanBoldMaterial.mainTexture != null){
							Debug.Log("Korean Bold Font - Unloading texture:" + m_KoreanBoldMaterial.mainTexture);
							Resources.UnloadAsset(m_KoreanBoldMaterial.mainTexture);
							m_KoreanBoldMaterial.mainTexture = null;
						}
						if(m_KoreanBoldTexture != null){
							Resources.UnloadAsset(m_KoreanBoldTexture);
						}
                    }
					else
                    {
                        if(m_AffluentBoldMaterial != null && m_AffluentBoldMaterial.mainTexture != null){
							Debug.Log("Affluent Bold Font - Unloading texture:" + m_AffluentBoldMaterial.mainTexture);
							Resources.UnloadAsset(m_AffluentBoldMaterial.mainTexture);
							m_AffluentBoldMaterial.mainTexture = null;
						}
						if(m_AffluentBoldTexture != null){
							Resources.UnloadAsset(m_AffluentBoldTexture);
						}
					}
					Resources.UnloadUnusedAssets();
                }
				else if(Localization.instance.currentLanguage == "Korean")
				{
					// The bold Korean material is shared with the Shatterdome loop that runs next.
					// By then its texture is already present and is not loaded again.
					_fnt.replacement = Resources.Load("GUI/Font/FNT_Korean_Bold", typeof(UIFont)) as UIFont;
					if(m_KoreanBoldMaterial != null && m_KoreanBoldMaterial.mainTexture == null){
						Debug.Log("Korean Font - Loading texture:" + m_KoreanBold_material_prefab_path);
						m_KoreanBoldMaterial.mainTexture = Resources.Load(m_KoreanBold_material_prefab_path, typeof(Texture2D)) as Texture2D;
					}

                    if(Localization.instance.previousLanguage == "Japanese")
                    {
                        if(m_JapaneseBoldMaterial != null && m_JapaneseBoldMaterial.mainTexture != null){
							Debug.Log("Japanese Font - Unloading texture:" + m_JapaneseBoldMaterial.mainTexture);
							Resources.UnloadAsset(m_JapaneseBoldMaterial.mainTexture);
							m_JapaneseBoldMaterial.mainTexture = null;
						}
						if(m_JapaneseBoldTexture != null){
							Resources.UnloadAsset(m_JapaneseBoldTexture);
						}
                    }
					else
                    {
                        if(m_AffluentBoldMaterial != null && m_AffluentBoldMaterial.mainTexture != null){
							Debug.Log("Affluent Font - Unloading texture:" + m_AffluentBoldMaterial.mainTexture);
							Resources.UnloadAsset(m_AffluentBoldMaterial.mainTexture);
							m_AffluentBoldMaterial.mainTexture = null;
						}
						if(m_AffluentBoldTexture != null)
                        {
							Resources.UnloadAsset(m_AffluentBoldTexture);
						}
					}
					Resources.UnloadUnusedAssets();
				}
                else
                {
                    _fnt.replacement = Resources.Load("GUI/Font/FNT_Affluent_Bold", typeof(UIFont)) as UIFont;
                    if(m_AffluentBoldMaterial != null && m_AffluentBoldMaterial.mainTexture == null){
						Debug.Log("Affluent Bold Font - Loading texture:" + m_AffluentBold_material_prefab_path);
						m_AffluentBoldMaterial.mainTexture = Resources.Load(m_AffluentBold_material_prefab_path, typeof(Texture2D)) as Texture2D;
					}

                    if(Localization.instance.previousLanguage == "Japanese")
                    {
                        if(m_JapaneseBoldMaterial != null && m_JapaneseBoldMaterial.mainTexture != null){
							Debug.Log("Japanese Bold Font - Unloading texture:" + m_JapaneseBoldMaterial.mainTexture);
							Resources.UnloadAsset(m_JapaneseBoldMaterial.mainTexture);
							m_JapaneseBoldMaterial.mainTexture = null;
						}
						if(m_JapaneseBoldTexture != null){
							Resources.UnloadAsset(m_JapaneseBoldTexture);
						}
                    }
					else
                    {
                        if(m_KoreanBoldMaterial != null && m_KoreanBoldMaterial.mainTexture != null){
							Debug.Log("Korean Font - Unloading texture:" + m_KoreanBoldMaterial.mainTexture);
							Resources.UnloadAsset(m_KoreanBoldMaterial.mainTexture);
							m_KoreanBoldMaterial.mainTexture = null;
						}
						if(m_KoreanBoldTexture != null){
							Resources.UnloadAsset(m_KoreanBoldTexture);
						}
					}
					Resources.UnloadUnusedAssets();
                }
            }
		}

        // Shatterdome fonts get the same bold Japanese and Korean replacements as AffluentBold;
        // only the default font and the family texture that is loaded or freed differ. Because
        // AffluentBold ran first, the shared bold material may already be loaded. The other bold
        // material may already be emptied, so those checks skip the material work.
        foreach (UIFont _fnt in _fnt_Shatterdome)
        {
            if (_fnt != null)
            {
                if(Localization.instance.currentLanguage == "Japanese")
                {
                    _fnt.replacement = Resources.Load("GUI/Font/FNT_Japanese_Bold", typeof(UIFont)) as UIFont;
                    if(m_JapaneseBoldMaterial != null && m_JapaneseBoldMaterial.mainTexture == null){
						Debug.Log("Japanese Bold Font - Loading texture:" + m_JapaneseBold_material_prefab_path);
						m_JapaneseBoldMaterial.mainTexture = Resources.Load(m_JapaneseBold_material_prefab_path, typeof(Texture2D)) as Texture2D;
					}

                    if(Localization.instance.previousLanguage == "Korean")
                    {
                        if(m_KoreanBoldMaterial != null && m_KoreanBoldMaterial.mainTexture != null){
							Debug.Log("Korean Bold Font - Unloading texture:" + m_KoreanBoldMaterial.mainTexture);
							Resources.UnloadAsset(m_KoreanBoldMaterial.mainTexture);
							m_KoreanBoldMaterial.mainTexture = null;
						}
						if(m_KoreanBoldTexture != null){
							Resources.UnloadAsset(m_KoreanBoldTexture);
						}
                    }
					else
                    {
                        // Reached when previousLanguage was not Korean, for example a move from
                        // any non-CJK language to Japanese, and frees the Shatterdome texture.
                        if(m_ShatterdomeMaterial != null && m_ShatterdomeMaterial.mainTexture != null){
							Debug.Log("Shatterdome Font - Unloading texture:" + m_ShatterdomeMaterial.mainTexture);
							Resources.UnloadAsset(m_ShatterdomeMaterial.mainTexture);
							m_ShatterdomeMaterial.mainTexture = null;
						}
						if(m_ShatterdomeTexture != null){
							Resources.UnloadAsset(m_ShatterdomeTexture);
						}
					}
					Resources.UnloadUnusedAssets();
                }
				else if(Localization.instance.currentLanguage == "Korean")
				{
					_fnt.replacement = Resources.Load("GUI/Font/FNT_Korean_Bold", typeof(UIFont)) as UIFont;
					if(m_KoreanBoldMaterial != null && m_KoreanBoldMaterial.mainTexture == null){
						Debug.Log("Korean Font - Loading texture:" + m_KoreanBold_material_prefab_path);
						m_KoreanBoldMaterial.mainTexture = Resources.Load(m_KoreanBold_material_prefab_path, typeof(Texture2D)) as Texture2D;
					}

                    if(Localization.instance.previousLanguage == "Japanese")
                    {
                        if(m_JapaneseBoldMaterial != null && m_JapaneseBoldMaterial.mainTexture != null){
							Debug.Log("Japanese Font - Unloading texture:" + m_JapaneseBoldMaterial.mainTexture);
							Resources.UnloadAsset(m_JapaneseBoldMaterial.mainTexture);
							m_JapaneseBoldMaterial.mainTexture = null;
						}
						if(m_JapaneseBoldTexture != null){
							Resources.UnloadAsset(m_JapaneseBoldTexture);
						}
                    }
					else
                    {
                        if(m_ShatterdomeMaterial != null && m_ShatterdomeMaterial.mainTexture != null){
							Debug.Log("Shatterdome Font - Unloading texture:" + m_ShatterdomeMaterial.mainTexture);
							Resources.UnloadAsset(m_ShatterdomeMaterial.mainTexture);
							m_ShatterdomeMaterial.mainTexture = null;
						}
						if(m_ShatterdomeTexture != null){
							Resources.UnloadAsset(m_ShatterdomeTexture);
						}
					}
					Resources.UnloadUnusedAssets();
				}
                else
                {
                    // Default branch; it loads the Shatterdome font and texture and frees
                    // whichever bold CJK set previousLanguage names, or the Korean bold set
                    // otherwise.
                    _fnt.replacement = Resources.Load("GUI/Font/FNT_Shatterdome", typeof(UIFont)) as UIFont;
                    if(m_ShatterdomeMaterial != null && m_ShatterdomeMaterial.mainTexture == null){
						Debug.Log("Shatterdome Font - Loading texture:" + m_Shatterdome_material_prefab_path);
						m_ShatterdomeMaterial.mainTexture = Resources.Load(m_Shatterdome_material_prefab_path, typeof(Texture2D)) as Texture2D;
					}

                    if(Localization.instance.previousLanguage == "Japanese")
                    {
                        if(m_JapaneseBoldMaterial != null && m_JapaneseBoldMaterial.mainTexture != null){
							Debug.Log("Japanese Bold Font - Unloading texture:" + m_JapaneseBoldMaterial.mainTexture);
							Resources.UnloadAsset(m_JapaneseBoldMaterial.mainTexture);
							m_JapaneseBoldMaterial.mainTexture = null;
						}
						if(m_JapaneseBoldTexture != null){
							Resources.UnloadAsset(m_JapaneseBoldTexture);
						}
                    }
					else
                    {
                        if(m_KoreanBoldMaterial != null && m_KoreanBoldMaterial.mainTexture != null){
							Debug.Log("Korean Bold Font - Unloading texture:" + m_KoreanBoldMaterial.mainTexture);
							Resources.UnloadAsset(m_KoreanBoldMaterial.mainTexture);
							m_KoreanBoldMaterial.mainTexture = null;
						}
						if(m_KoreanBoldTexture != null){
							Resources.UnloadAsset(m_KoreanBoldTexture);
						}
					}
					Resources.UnloadUnusedAssets();
                }
            }
        }

        // DevGothic uses the regular Japanese and Korean sets, so on a CJK switch it shares the
        // material already handled in the Affluent loop. Only its default font and its own texture
        // are distinct.
        foreach (UIFont _fnt in _fnt_DevGothic)
        {
            if (_fnt != null)
            {
                if(Localization.instance.currentLanguage == "Japanese")
                {
                    _fnt.replacement = Resources.Load("GUI/Font/FNT_Japanese", typeof(UIFont)) as UIFont;
                    if(m_JapaneseMaterial != null && m_JapaneseMaterial.mainTexture == null){
						Debug.Log("Japanese Font - Loading texture:" + m_Japanese_material_prefab_path);
						m_JapaneseMaterial.mainTexture = Resources.Load(m_Japanese_material_prefab_path, typeof(Texture2D)) as Texture2D;
					}

                    if(Localization.instance.previousLanguage == "Korean")
                    {
                        if(m_KoreanMaterial != null && m_KoreanMaterial.mainTexture != null){
							Debug.Log("Korean Font - Unloading texture:" + m_KoreanMaterial.mainTexture);
							Resources.UnloadAsset(m_KoreanMaterial.mainTexture);
							m_KoreanMaterial.mainTexture = null;
						}
						if(m_KoreanTexture != null){
							Resources.UnloadAsset(m_KoreanTexture);
						}
                    }
					else
                    {
                        if(m_DevGothicMaterial != null && m_DevGothicMaterial.mainTexture != null){
							Debug.Log("DevGothic Font - Unloading texture:" + m_DevGothicMaterial.mainTexture);
							Resources.UnloadAsset(m_DevGothicMaterial.mainTexture);
							m_DevGothicMaterial.mainTexture = null;
						}
						if(m_DevGothicTexture != null){
							Resources.UnloadAsset(m_DevGothicTexture);
						}
					}
					Resources.UnloadUnusedAssets();
                }
				else if(Localization.instance.currentLanguage == "Korean")
                {
                    _fnt.replacement = Resources.Load("GUI/Font/FNT_Korean", typeof(UIFont)) as UIFont;
                    if(m_KoreanMaterial != null && m_KoreanMaterial.mainTexture == null){
						Debug.Log("Korean Font - Loading texture:" + m_Korean_material_prefab_path);
						m_KoreanMaterial.mainTexture = Resources.Load(m_Korean_material_prefab_path, typeof(Texture2D)) as Texture2D;
					}

                    if(Localization.instance.previousLanguage == "Japanese")
                    {
                        if(m_JapaneseMaterial != null && m_JapaneseMaterial.mainTexture != null){
							Debug.Log("Japanese Font - Unloading texture:" + m_JapaneseMaterial.mainTexture);
							Resources.UnloadAsset(m_JapaneseMaterial.mainTexture);
							m_JapaneseMaterial.mainTexture = null;
						}
						if(m_JapaneseTexture != null){
							Resources.UnloadAsset(m_JapaneseTexture);
						}
                    }
					else
                    {
                        if(m_DevGothicMaterial != null && m_DevGothicMaterial.mainTexture != null){
							Debug.Log("DevGothic Font - Unloading texture:" + m_DevGothicMaterial.mainTexture);
							Resources.UnloadAsset(m_DevGothicMaterial.mainTexture);
							m_DevGothicMaterial.mainTexture = null;
						}
						if(m_DevGothicTexture != null){
							Resources.UnloadAsset(m_DevGothicTexture);
						}
					}
					Resources.UnloadUnusedAssets();
                }
                else
                {
                    // Default branch: the Japanese or Korean regular set it frees may already have
                    // been freed by the Affluent loop. The mainTexture checks then skip the
                    // material unload, but the loose texture is passed to UnloadAsset again.
                    _fnt.replacement = Resources.Load("GUI/Font/FNT_DevGothic", typeof(UIFont)) as UIFont;
                    if(m_DevGothicMaterial != null && m_DevGothicMaterial.mainTexture == null){
						Debug.Log("DevGothic Font - Loading texture:" + m_DevGothic_material_prefab_path);
						m_DevGothicMaterial.mainTexture = Resources.Load(m_DevGothic_material_prefab_path, typeof(Texture2D)) as Texture2D;
					}

                    if(Localization.instance.previousLanguage == "Japanese")
                    {
                        if(m_JapaneseMaterial != null && m_JapaneseMaterial.mainTexture != null){
							Debug.Log("Japanese Font - Unloading texture:" + m_JapaneseMaterial.mainTexture);
							Resources.UnloadAsset(m_JapaneseMaterial.mainTexture);
							m_JapaneseMaterial.mainTexture = null;
						}
						if(m_JapaneseTexture != null){
							Resources.UnloadAsset(m_JapaneseTexture);
						}
                    }
					else
                    {
                        if(m_KoreanMaterial != null && m_KoreanMaterial.mainTexture != null){
							Debug.Log("Korean Font - Unloading texture:" + m_KoreanMaterial.mainTexture);
							Resources.UnloadAsset(m_KoreanMaterial.mainTexture);
							m_KoreanMaterial.mainTexture = null;
						}
						if(m_KoreanTexture != null){
							Resources.UnloadAsset(m_KoreanTexture);
						}
					}
					Resources.UnloadUnusedAssets();
                }
            }
        }

        // Domyouji follows the DevGothic loop step for step, with its own font path, material and
        // texture as the default set.
        foreach (UIFont _fnt in _fnt_Domyouji)
        {
            if (_fnt != null)
            {
                if(Localization.instance.currentLanguage == "Japanese")
                {
                    _fnt.replacement = Resources.Load("GUI/Font/FNT_Japanese", typeof(UIFont)) as UIFont;
                    if(m_JapaneseMaterial != null && m_JapaneseMaterial.mainTexture == null){
						Debug.Log("Japanese Font - Loading texture:" + m_Japanese_material_prefab_path);
						m_JapaneseMaterial.mainTexture = Resources.Load(m_Japanese_material_prefab_path, typeof(Texture2D)) as Texture2D;
					}

                    if(Localization.instance.previousLanguage == "Korean")
                    {
                        if(m_KoreanMaterial != null && m_KoreanMaterial.mainTexture != null){
							Debug.Log("Korean Font - Unloading texture:" + m_KoreanMaterial.mainTexture);
							Resources.UnloadAsset(m_KoreanMaterial.mainTexture);
							m_KoreanMaterial.mainTexture = null;
						}
						if(m_KoreanTexture != null){
							Resources.UnloadAsset(m_KoreanTexture);
						}
                    }
					else
                    {
                        // Freed only when this list moves into a CJK language from a previous
                        // language other than the opposite CJK one, such as a non-CJK language to
                        // Korean.
                        if(m_DomyoujiMaterial != null && m_DomyoujiMaterial.mainTexture != null){
							Debug.Log("Domyouji Font - Unloading texture:" + m_DomyoujiMaterial.mainTexture);
							Resources.UnloadAsset(m_DomyoujiMaterial.mainTexture);
							m_DomyoujiMaterial.mainTexture = null;
						}
						if(m_DomyoujiTexture != null){
							Resources.UnloadAsset(m_DomyoujiTexture);
						}
					}
					Resources.UnloadUnusedAssets();
                }
                else if(Localization.instance.currentLanguage == "Korean")
                {
                    _fnt.replacement = Resources.Load("GUI/Font/FNT_Korean", typeof(UIFont)) as UIFont;
                    if(m_KoreanMaterial != null && m_KoreanMaterial.mainTexture == null){
						Debug.Log("Korean Font - Loading texture:" + m_Korean_material_prefab_path);
						m_KoreanMaterial.mainTexture = Resources.Load(m_Korean_material_prefab_path, typeof(Texture2D)) as Texture2D;
					}

                    if(Localization.instance.previousLanguage == "Japanese")
                    {
                        if(m_JapaneseMaterial != null && m_JapaneseMaterial.mainTexture != null){
							Debug.Log("Japanese Font - Unloading texture:" + m_JapaneseMaterial.mainTexture);
							Resources.UnloadAsset(m_JapaneseMaterial.mainTexture);
							m_JapaneseMaterial.mainTexture = null;
						}
						if(m_JapaneseTexture != null){
							Resources.UnloadAsset(m_JapaneseTexture);
						}
                    }
					else
                    {
                        if(m_DomyoujiMaterial != null && m_DomyoujiMaterial.mainTexture != null){
							Debug.Log("Domyouji Font - Unloading texture:" + m_DomyoujiMaterial.mainTexture);
							Resources.UnloadAsset(m_DomyoujiMaterial.mainTexture);
							m_DomyoujiMaterial.mainTexture = null;
						}
						if(m_DomyoujiTexture != null){
							Resources.UnloadAsset(m_DomyoujiTexture);
						}
					}
					Resources.UnloadUnusedAssets();
                }
                else
                {
                    // Default branch for Domyouji; the same previousLanguage rule as the other
                    // lists picks which regular CJK set to free.
                    _fnt.replacement = Resources.Load("GUI/Font/FNT_Domyouji", typeof(UIFont)) as UIFont;
                    if(m_DomyoujiMaterial != null && m_DomyoujiMaterial.mainTexture == null){
						Debug.Log("Domyouji Font - Loading texture:" + m_Domyouji_material_prefab_path);
						m_DomyoujiMaterial.mainTexture = Resources.Load(m_Domyouji_material_prefab_path, typeof(Texture2D)) as Texture2D;
					}

                    if(Localization.instance.previousLanguage == "Japanese")
                    {
                        if(m_JapaneseMaterial != null && m_JapaneseMaterial.mainTexture != null){
							Debug.Log("Japanese Font - Unloading texture:" + m_JapaneseMaterial.mainTexture);
							Resources.UnloadAsset(m_JapaneseMaterial.mainTexture);
							m_JapaneseMaterial.mainTexture = null;
						}
						if(m_JapaneseTexture != null){
							Resources.UnloadAsset(m_JapaneseTexture);
						}
                    }
					else
                    {
                        if(m_KoreanMaterial != null && m_KoreanMaterial.mainTexture != null){
							Debug.Log("Korean Font - Unloading texture:" + m_KoreanMaterial.mainTexture);
							Resources.UnloadAsset(m_KoreanMaterial.mainTexture);
							m_KoreanMaterial.mainTexture = null;
						}
						if(m_KoreanTexture != null){
							Resources.UnloadAsset(m_KoreanTexture);
						}
					}
					Resources.UnloadUnusedAssets();
                }
            }
        }
	}

	/// <summary>
	/// Runs when this component is destroyed. Nothing is unloaded here, and the fonts' replacement
	/// values stay as last set, so the chosen fonts remain in use. ChangeFont must not run after
	/// this, because its loops would iterate null lists.
	/// </summary>
	void OnDestroy()
	{
		//Make exisiting UIFont list empty when this prefab detroy
		_fnt_Affluent = null;
		_fnt_AffluentBold = null;
		_fnt_DevGothic = null;
		_fnt_Domyouji = null;
		_fnt_Shatterdome = null;

		// Only the fields are cleared; the materials keep whatever mainTexture ChangeFont last
		// gave them.
		m_JapaneseMaterial = null;
		m_JapaneseTexture = null;
		m_JapaneseBoldMaterial = null;
    	m_JapaneseBoldTexture = null;
		m_KoreanMaterial = null;
		m_KoreanTexture = null;
		m_KoreanBoldMaterial = null;
		m_KoreanBoldTexture = null;
		m_AffluentMaterial = null;
		m_AffluentTexture = null;
		m_AffluentBoldMaterial = null;
		m_AffluentBoldTexture = null;
		m_DevGothicMaterial = null;
		m_DevGothicTexture = null;
		m_ShatterdomeMaterial = null;
		m_ShatterdomeTexture = null;
		m_DomyoujiMaterial = null;
		m_DomyoujiTexture = null;
	}
}
