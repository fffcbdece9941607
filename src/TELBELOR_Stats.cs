/*
 * Fills a statistics screen's labels and level slider from the game manager's player profile. All
 * of this work happens on the first Update and never again. The player name comes from the
 * platform social account when it is authenticated, otherwise from the Facebook login, otherwise
 * from a localized default. Simple counts are shown as plain numbers. Jaegers owned, the most-used
 * jaeger, the nemesis kaiju and the play time are first derived from a bitmask and from profile
 * arrays.
 */
using System;
using UnityEngine;

public class TELBELOR_Stats : MonoBehaviour
{
    public UILabel                  m_playerName;
    public UILabel                  m_playerLevel;
    public UILabel                  m_playerExp;
    public UILabel                  m_storyProgression;
    public UILabel                  m_totalBattles;
    public UILabel                  m_kaijusDefeated;
    public UILabel                  m_survivalScore;
    public UILabel                  m_survivalStreak;
    public UILabel                  m_ppdEarned;
    public UILabel                  m_ppdSpend;
    public UILabel                  m_jaegersOwned;
    public UILabel                  m_favoriteJaeger;
    public UILabel                  m_nemesis;
    public UILabel                  m_totalTimePlayed;
    public UISlider                 m_playerLevelProgress;

    /// <summary>
    /// Set to false on the first Update, so the profile is read and the labels are written only
    /// once for each component instance.
    /// </summary>
    private bool                    init = true;
    
#region UNITY_EVENT
    // Use this for initialization
    void Start ()
    {    
    }

    // Update is called once per frame
    void Update ()
    {
        // Get data from profile
        // NOTE: The update function is here because of the Social.localUser authenticization
        if (init)
        {
            // This is cleared before any other work, so if a step below throws, it is not retried
            // on later frames.
            init = false;
            PlayerProfile profile = TELBELOR_GameManager.Instance.m_playerProfile;

            // Get player name from Social, Facebook or use the default name
            if (Social.localUser.authenticated)
            {
                m_playerName.text = Social.localUser.userName;
            }
            else if (FBManager.Instance.IsLoggedIn())
            {
                m_playerName.text = FBManager.Instance.FacebookName;
            }
            else
            {
                m_playerName.text = Localization.instance.Get("DefaultPlayerName");
            }

            // Get simple value from profile
            m_playerLevel.text          = profile.playerLevel.ToString();
            m_playerExp.text            = profile.totalExp.ToString();
            // Appends a percent sign to the story progression value, so a value of 40 shows as
            // 40%.
            m_storyProgression.text     = string.Format("{0}%", profile.GetStoryProgression().ToString());
            m_totalBattles.text         = profile.totalBattles.ToString();
            m_kaijusDefeated.text       = profile.totalKaijusDefeated.ToString();
            m_survivalScore.text        = profile.survivalMaxScore.ToString();
            m_survivalStreak.text       = profile.survivalMaxFights.ToString();
            m_ppdEarned.text            = profile.totalPpdEarned.ToString();
            m_ppdSpend.text             = profile.totalPpdSpent.ToString();

            // The slider takes the progress value computed by the game manager rather than one
            // derived from the profile fields above.
            m_playerLevelProgress.sliderValue = TELBELOR_GameManager.Instance.GetPlayerExpProgression();

            // Extract jaegers owned from profile
            int jaegersUnlocked = profile.jaegersUnlockedMask;
            int jaegersOwned    = 0;
            // Counts the set bits among only the five lowest bits of the unlock mask and ignores
            // higher bits. For example, a mask of 22 (binary 10110) has bits 1, 2 and 4 set,
            // giving 3.
            for (int i = 0; i < 5; ++i)
            {
                if ((jaegersUnlocked & (1 << i)) > 0)
                {
                    jaegersOwned++;
                }
            }
            m_jaegersOwned.text = jaegersOwned.ToString();

            // Find the favorit jaeger the player use (used the most) in battle
            int favoritJaegerMaxUsed    = -1;
            int favoritJaegerIndex      = 0;
            // Starting the maximum at -1 lets index 0 win when every count is zero. The strict
            // comparison keeps the lowest index on ties, so usage counts of {3,7,7,0,1} pick index
            // 1.
            for (int i = 0; i < 5; ++i)
            {
                if (favoritJaegerMaxUsed < profile.jaegerUsed[i])
                {
                    favoritJaegerMaxUsed    = profile.jaegerUsed[i];
                    favoritJaegerIndex      = i; 
                }
            }
            // The winning index is cast to the player type enum, and the enum's name builds the
            // localization key; the result is shown upper-cased.
            m_favoriteJaeger.text = Localization.instance.Get(string.Format("Jaeger_Name_{0}", ((TELBELOR_GameManager.PlayerType)favoritJaegerIndex).ToString())).ToUpper();

            // Find the player nemesis, the kaiju he defeated the most times
            int missionKaijuNemesisMaxKills     = -1;
            int missionKaijuNemesisIndex        = 0;
            for (int i = 0; i < 9; ++i)
            {
                if (missionKaijuNemesisMaxKills < profile.kaijuTypeDefeated[i])
                {
                    missionKaijuNemesisMaxKills     = profile.kaijuTypeDefeated[i];
                    missionKaijuNemesisIndex        = i; 
                }
            }
            
            // The displayed nemesis comes from the victory counts across the nine kaiju types. It
            // uses the same rules: a start of -1, and the first index wins a tie.
            int survivalKaijuNemesisMaxKills    = -1;
            int survivalKaijuNemesisIndex       = 0;
            for (int i = 0; i < 9; ++i)
            {
                if (survivalKaijuNemesisMaxKills < profile.kaijuTypeVictory[i])
                {
                    survivalKaijuNemesisMaxKills    = profile.kaijuTypeVictory[i];
                    survivalKaijuNemesisIndex       = i; 
                }
            }
            // The index is cast to the enemy type enum, whose name forms the localization key for
            // the kaiju name.
            m_nemesis.text = Localization.instance.Get(string.Format("Kaiju_Name_{0}", ((TELBELOR_GameManager.EnemyType)survivalKaijuNemesisIndex).ToString())).ToUpper();

            // Extract the time played
            int timePlayed      = (int)profile.totalTimePlayed;
            // The cast drops fractional seconds. For example, 3725 seconds gives 1 hour, 62 - 60 =
            // 2 minutes, and 3725 - 3600 - 120 = 5 seconds.
            int timePlayedH     = timePlayed / 3600;
            int timePlayedM     = (timePlayed / 60) - (timePlayedH * 60);
            int timePlayedS     = (timePlayed - (timePlayedH * 3600) - (timePlayedM * 60));
            // Each part is padded to at least two digits, so the example shows 01:02:05; hour
            // counts above 99 just print wider.
            m_totalTimePlayed.text = string.Format("{0}:{1}:{2}", timePlayedH.ToString("D2"), timePlayedM.ToString("D2"), timePlayedS.ToString("D2"));
        }
    }
    
    /// <summary>
    /// This function is called when the MonoBehaviour will be destroyed.
    /// </summary>
    void OnDestroy()
    {
        // Drops the inspector references to the labels and the slider when the component is
        // destroyed.
        m_playerName        = null;
        m_playerLevel		= null;
        m_playerExp         = null;
        m_storyProgression  = null;
        m_totalBattles      = null;
        m_kaijusDefeated    = null;
        m_survivalScore     = null;
        m_survivalStreak    = null;
        m_ppdEarned         = null;
        m_ppdSpend          = null;
        m_jaegersOwned      = null;
        m_favoriteJaeger    = null;
        m_nemesis           = null;
        m_totalTimePlayed   = null;
        m_playerLevelProgress= null;
    }
#endregion
}
