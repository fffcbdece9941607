/*
 * Applies a purchased upgrade to whichever jaeger is currently selected by raising one of five
 * per-jaeger levels by one. The item's int id is cast to EType, and the static Is* range checks
 * use it to choose the level array, indexed by the selected PlayerType cast to int. Component
 * upgrades then report the jaeger's overall level to the achievement manager. Base purchase
 * handling runs next, and a buy_upgrade event follows when a label was built and the analytics
 * manager exists.
 */
using UnityEngine;

public class JaegerUpgrades : BaseItem
{
    public JaegerUpgrades (int eType, string sName, float fPrice, bool bHasDiscount, string sDiscountText)
    {
        m_eType = eType;
        m_sName = sName;
        m_fPrice = fPrice;
        m_bHasDiscount = bHasDiscount;
        m_sDiscountText = sDiscountText;
    }

    /// <summary>
    /// Ids run from 2199 to 2222: four blocks of five component levels, then NextGenUpgrader MK2 to
    /// MK5. The Is* checks depend on this order, so a member inserted inside a block would shift
    /// every later range.
    /// </summary>
    public enum EType
    {
        HullPlates1 = 2199,
        HullPlates2,
        HullPlates3,
        HullPlates4,
        HullPlates5,

        EnergyCore1,
        EnergyCore2,
        EnergyCore3,
        EnergyCore4,
        EnergyCore5,

        InertialDampers1,
        InertialDampers2,
        InertialDampers3,
        InertialDampers4,
        InertialDampers5,

        PonsSystem1,
        PonsSystem2,
        PonsSystem3,
        PonsSystem4,
        PonsSystem5,

        NextGenUpgraderMK2,
        NextGenUpgraderMK3,
        NextGenUpgraderMK4,
        NextGenUpgraderMK5,
    };

    public override string GetType()
    {
        return "JaegerUpgrades";
    }

    public override void OnItemPurchase()
    {
        EType myType = (EType)m_eType;
        PlayerProfile playerPorfile = TELBELOR_GameManager.Instance.m_playerProfile;
        int price = (int)m_fPrice;
        string customAnalytics = string.Empty;
        TELBELOR_GameManager.PlayerType selectedPlayer = TELBELOR_GameManager.Instance.GetSelectedPlayer();
        int index = (int)selectedPlayer;
        // Only the category of the id matters: buying HullPlates1 or HullPlates3 adds one level
        // either way rather than setting that level.
        if (IsHullPlate(myType))
        {
            playerPorfile.hullPlatesLevel[index]++;
            // The clamp caps levels at 5, so a purchase at level 5 increments to 6, is pulled back
            // to 5, and the label reports L5. Example: hull level 2 at price 500 becomes 3 and
            // yields upgrade_hullplate_L3_PP$_500.
            playerPorfile.hullPlatesLevel[index] = Mathf.Clamp(playerPorfile.hullPlatesLevel[index], 0, 5);
            customAnalytics = string.Format("upgrade_{0}_L{1}_PP$_{2}", "hullplate",
                playerPorfile.hullPlatesLevel[index].ToString(), price.ToString());

            // Passes GetUpgradeLevel after the increment, so the achievement manager receives the
            // new combined level.
            TELBELOR_GameManager.Instance.m_achievementManager.UpdatePlayerUpgrades(
                selectedPlayer, playerPorfile.GetUpgradeLevel(selectedPlayer));
        }
        else if (IsEnergyCore(myType))
        {
            playerPorfile.energyCoreLevel[index]++;
            playerPorfile.energyCoreLevel[index] = Mathf.Clamp(playerPorfile.energyCoreLevel[index], 0, 5);
            customAnalytics = string.Format("upgrade_{0}_L{1}_PP$_{2}", "energycore",
                playerPorfile.energyCoreLevel[index].ToString(), price.ToString());

            TELBELOR_GameManager.Instance.m_achievementManager.UpdatePlayerUpgrades(
                selectedPlayer, playerPorfile.GetUpgradeLevel(selectedPlayer));
        }
        else if (IsInertialDamper(myType))
        {
            playerPorfile.inertialDampersLevel[index]++;
            playerPorfile.inertialDampersLevel[index] = Mathf.Clamp(playerPorfile.inertialDampersLevel[index], 0, 5);
            customAnalytics = string.Format("upgrade_{0}_L{1}_PP$_{2}", "inertialdamper",
                playerPorfile.inertialDampersLevel[index].ToString(), price.ToString());

            TELBELOR_GameManager.Instance.m_achievementManager.UpdatePlayerUpgrades(
                selectedPlayer, playerPorfile.GetUpgradeLevel(selectedPlayer));
        }
        else if (IsPonsSystem(myType))
        {
            playerPorfile.ponsSystemLevel[index]++;
            playerPorfile.ponsSystemLevel[index] = Mathf.Clamp(playerPorfile.ponsSystemLevel[index], 0, 5);
            customAnalytics = string.Format("upgrade_{0}_L{1}_PP$_{2}", "ponssystem",
                playerPorfile.ponsSystemLevel[index].ToString(), price.ToString());

            TELBELOR_GameManager.Instance.m_achievementManager.UpdatePlayerUpgrades(
                selectedPlayer, playerPorfile.GetUpgradeLevel(selectedPlayer));
        }
        else if (IsMarkUpgrade(myType))
        {
            // Mark upgrades use the same cap of 5 but do not make the achievement update that
            // component upgrades make.
            playerPorfile.jaegerLevel[index]++;
            playerPorfile.jaegerLevel[index] = Mathf.Clamp(playerPorfile.jaegerLevel[index], 0, 5);
            if (selectedPlayer == TELBELOR_GameManager.PlayerType.BrawlerYukon)
            {
                // Only BrawlerYukon gets a light update, passing its array index and its currently
                // selected light texture.
                SCR_JBayManager.Instance.ApplyMarkLightUpgrade(index, 
                    TELBELOR_GameManager.Instance.GetSelectedLightTextureForJaeger(selectedPlayer));
            }
            customAnalytics = string.Format("upgrade_{0}_L{1}_PP$_{2}", "nextgenupgrader",
                playerPorfile.jaegerLevel[index].ToString(), price.ToString());
        }
        // If no range matches, nothing changes, customAnalytics stays empty, and only the base
        // handling runs.
        base.OnItemPurchase();

        if (customAnalytics.Length > 0 && null != RalletecMobileAnalyticsManager.getInstance())
        {
            RalletecMobileAnalyticsManager.getInstance().SendEvent("buy_upgrade", customAnalytics, "PP$", price.ToString(), playerPorfile.PPD.ToString());
        }
    }

    public static bool IsHullPlate(EType type)
    {
        // Inclusive test on the underlying ints; each helper relies on its members being
        // consecutive, for example 2199 through 2203 for hull plates.
        return (int)EType.HullPlates1 <= (int)type && (int)type <= (int)EType.HullPlates5;
    }

    public static bool IsEnergyCore(EType type)
    {
        return (int)EType.EnergyCore1 <= (int)type && (int)type <= (int)EType.EnergyCore5;
    }

    public static bool IsInertialDamper(EType type)
    {
        return (int)EType.InertialDampers1 <= (int)type && (int)type <= (int)EType.InertialDampers5;
    }

    public static bool IsPonsSystem(EType type)
    {
        return (int)EType.PonsSystem1 <= (int)type && (int)type <= (int)EType.PonsSystem5;
    }

    public static bool IsMarkUpgrade(EType type)
    {
        return (int)EType.NextGenUpgraderMK2 <= (int)type && (int)type <= (int)EType.NextGenUpgraderMK5;
    }
};
