/*
 * Sells store items by numeric store id through one live instance reached via Instance.
 * GetItemDescription builds the item for an id from the item server's catalogue, and BuyItem and
 * GetQuantity both go through it. The id helpers turn a weapon, and for melee and ranged weapons a
 * level, into such an id. BuyItem pays with the profile's game money, while PurchaseItem hands a
 * money pack to billing and OnPurchaseFinished adds the pack's quantity once billing reports it
 * paid. Billing prices sit in a list that TryDownloadPriceInfo must fill before GetProductDetail
 * can find anything.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's store, on the object named "StoreManager". Items come from the item server's
/// catalogue by store id; game-money items are paid from the profile, money packs go to billing.
/// </summary>
public class StoreManager : MonoBehaviour
{
	/// <summary>
	/// Set by Awake, so it is null until a store object has woken and null again after that object
	/// is destroyed.
	/// </summary>
	static StoreManager m_instance = null;
	public static StoreManager Instance
	{
		get { return m_instance; }
	}

	/// <summary>
	/// Replaced only by a non-empty answer from billing, and never cleared once set.
	/// </summary>
	private List<StorePurchase.ProductDetail> m_productDetailList = null;

	/// <summary>
	/// Billing's money pack prices; null until TryDownloadPriceInfo got them.
	/// </summary>
	public List<StorePurchase.ProductDetail> ProductDetailList
	{
		get { return m_productDetailList; }
	}

	/// <summary>
	/// A later store object's Awake takes over the instance; the earlier object stays alive but is
	/// no longer reachable through Instance.
	/// </summary>
	void Awake()
	{
		m_instance = this;
	}

	void OnDestroy()
	{
		// Cleared only when this object is the registered one, so destroying an older copy leaves
		// a newer one in place.
		if (m_instance == this)
			m_instance = null;
	}

	/// <summary>
	/// The item of a store id with its catalogue name, price and discount, or null when the id
	/// is no store item or the catalogue lacks it.
	/// </summary>
	public BaseItem GetItemDescription(int id)
	{
		// The catalogue is read on every call and nothing is cached here, so a missing catalogue
		// or a missing id both end in null.
		ItemShop.ItemCollection items = ItemShop.ItemShopManager.GetAllItems();
		// Catalogue keys are the store id written as decimal text, e.g. id 1205 is looked up as
		// "1205".
		ItemShop.Item entry = (items != null) ? items.GetItem(id.ToString()) : null;
		if (entry == null)
			return null;

		string name = entry.Name;
		float price = entry.Price;
		// A discount that is not held as a float counts as no discount.
		float discount = (entry.Discount is float) ? (float)entry.Discount : 0f;
		bool hasDiscount = discount > 0f;
		// The text shows the stored discount, e.g. 20 becomes "-20%"; with no discount the text is
		// empty and hasDiscount is false.
		string discountText = hasDiscount ? string.Format("-{0}%", discount) : string.Empty;

		// The enums are tried in this order, and the first one that defines the id decides the
		// item's class, so an id value shared by two enums is built as the earlier one.
		if (System.Enum.IsDefined(typeof(Jaegers.EType), id))
			return new Jaegers(id, name, price, hasDiscount, discountText);
		if (System.Enum.IsDefined(typeof(JaegerSkins.EType), id))
			return new JaegerSkins(id, name, price, hasDiscount, discountText);
		if (System.Enum.IsDefined(typeof(JaegerUpgrades.EType), id))
			return new JaegerUpgrades(id, name, price, hasDiscount, discountText);
		if (System.Enum.IsDefined(typeof(MeleeWeapon.EType), id))
			return new MeleeWeapon(id, name, price, hasDiscount, discountText);
		if (System.Enum.IsDefined(typeof(RangeWeapon.EType), id))
			return new RangeWeapon(id, name, price, hasDiscount, discountText);
		if (System.Enum.IsDefined(typeof(RangeWeaponAmmo.EType), id))
			return new RangeWeaponAmmo(id, name, price, hasDiscount, discountText);
		if (System.Enum.IsDefined(typeof(Consumables.EType), id))
			return new Consumables(id, name, price, hasDiscount, discountText);
		// Only money packs take a quantity from the catalogue; GetQuantity and OnPurchaseFinished
		// read it back.
		if (System.Enum.IsDefined(typeof(MoneyPacks.EType), id))
		{
			MoneyPacks pack = new MoneyPacks(id, name, price, hasDiscount, discountText);
			pack.m_quantity = entry.Quantity;
			return pack;
		}
		// An id that is in the catalogue but in none of the enums is not treated as a store item.
		return null;
	}

	/// <summary>
	/// Buys a game-money item: refused with a popup when the money falls short or a consumable is
	/// at its maximum; otherwise the item's purchase runs, the buy-ok popup shows and the profile
	/// labels refresh.
	/// </summary>
	public bool BuyItem(int id)
	{
		// An unknown id is logged and refused before any popup shows or the profile changes.
		BaseItem item = GetItemDescription(id);
		if (item == null)
		{
			Debug.LogError("StoreManager: no store item with id " + id);
			return false;
		}

		PlayerProfile profile = TELBELOR_GameManager.Instance.m_playerProfile;
		TELBELOR_PopupInstance popup = TELBELOR_PopupInstance.Instance;
		// The price is cut to whole game money, e.g. a catalogue price of 149.9 is charged as 149.
		int price = (int)item.Price;

		// The maximum check comes before the money check, so a consumable at its maximum shows
		// that popup even when the money also falls short.
		Consumables consumable = item as Consumables;
		if (consumable != null && consumable.MaxAmmountReached())
		{
			if (popup != null)
				popup.OnMaxConsumableReached(consumable.GetItemName());
			return false;
		}

		// Money equal to the price is enough, e.g. 150 against a price of 150 passes.
		if (profile.PPD < price)
		{
			if (popup != null)
				popup.OnBuyFailed();
			return false;
		}

		// Counted before the purchase, which saves the profile.
		profile.totalPpdSpent += price;
		item.OnItemPurchase();

		// The popup and the label refresh are each optional; without them the purchase still
		// completes and returns true.
		if (popup != null)
			popup.OnBuySuccess();
		if (SCR_GetSetLoccentPlayerInfo.Instance != null)
			SCR_GetSetLoccentPlayerInfo.Instance.UpdateProfileLabels();
		return true;
	}

	/// <summary>
	/// Store id of a melee weapon at a level (1 to 5), or -1.
	/// </summary>
	public int GetMeleeWeaponId(TELBELOR_GameManager.OrderedMeleeWeapons weapon, int level)
	{
		// The lookup gives the weapon's level-1 id and the level is clamped afterwards, e.g. level
		// 3 gives that id plus 2, level 0 gives the id itself and level 9 gives the id plus 4.
		MeleeWeapon.EType first;
		switch (weapon)
		{
		case TELBELOR_GameManager.OrderedMeleeWeapons.PowerKnucklesMK1: first = MeleeWeapon.EType.CoyotePowerKnuckles1; break;
		case TELBELOR_GameManager.OrderedMeleeWeapons.SingleBlade: first = MeleeWeapon.EType.CoyoteSingleBlade1; break;
		case TELBELOR_GameManager.OrderedMeleeWeapons.ChainsawMK1: first = MeleeWeapon.EType.CoyoteChainsaw1; break;
		case TELBELOR_GameManager.OrderedMeleeWeapons.CircularSaw: first = MeleeWeapon.EType.CrimsonCircularSaw1; break;
		case TELBELOR_GameManager.OrderedMeleeWeapons.SerratedBladesMK2: first = MeleeWeapon.EType.CrimsonSerratedBlades1; break;
		case TELBELOR_GameManager.OrderedMeleeWeapons.TigerClawsMK2: first = MeleeWeapon.EType.CrimsonTigerClaws1; break;
		case TELBELOR_GameManager.OrderedMeleeWeapons.RetractileSword: first = MeleeWeapon.EType.GipsyRetractileSword1; break;
		case TELBELOR_GameManager.OrderedMeleeWeapons.PlasmaBladesMK3: first = MeleeWeapon.EType.GipsyPlasmaBlades1; break;
		case TELBELOR_GameManager.OrderedMeleeWeapons.TigerClawsMK3: first = MeleeWeapon.EType.GipsyTigerClaws1; break;
		case TELBELOR_GameManager.OrderedMeleeWeapons.PowerKnucklesMK4: first = MeleeWeapon.EType.ChernoPowerKnuckles1; break;
		case TELBELOR_GameManager.OrderedMeleeWeapons.ChainsawMK4: first = MeleeWeapon.EType.ChernoChainsaw1; break;
		case TELBELOR_GameManager.OrderedMeleeWeapons.ExplosiveFists: first = MeleeWeapon.EType.ChernoExplosiveFists1; break;
		case TELBELOR_GameManager.OrderedMeleeWeapons.TwinBlades: first = MeleeWeapon.EType.StrikerTwinBlades1; break;
		case TELBELOR_GameManager.OrderedMeleeWeapons.SerratedBladesMK5: first = MeleeWeapon.EType.StrikerSerratedBlades1; break;
		case TELBELOR_GameManager.OrderedMeleeWeapons.PlasmaBladesMK5: first = MeleeWeapon.EType.StrikerPlasmaBlades1; break;
		case TELBELOR_GameManager.OrderedMeleeWeapons.CircularSawMK1: first = MeleeWeapon.EType.RomeoCircularSaw1; break;
		case TELBELOR_GameManager.OrderedMeleeWeapons.PowerKnucklesMK2: first = MeleeWeapon.EType.RomeoPowerKnuckles1; break;
		case TELBELOR_GameManager.OrderedMeleeWeapons.TigerClawsMK1: first = MeleeWeapon.EType.RomeoTigerClaws1; break;
		case TELBELOR_GameManager.OrderedMeleeWeapons.ExplosiveFistsMK2: first = MeleeWeapon.EType.HorizonExplosiveFists1; break;
		case TELBELOR_GameManager.OrderedMeleeWeapons.PlasmaBladesMK2: first = MeleeWeapon.EType.HorizonPlasmaBlades1; break;
		case TELBELOR_GameManager.OrderedMeleeWeapons.PowerKnucklesMK3: first = MeleeWeapon.EType.HorizonPowerKnuckles1; break;
		case TELBELOR_GameManager.OrderedMeleeWeapons.FangBlades: first = MeleeWeapon.EType.TacitFangBlades1; break;
		case TELBELOR_GameManager.OrderedMeleeWeapons.DaggerBlades: first = MeleeWeapon.EType.TacitDaggerBlades1; break;
		case TELBELOR_GameManager.OrderedMeleeWeapons.TwofoldBlades: first = MeleeWeapon.EType.TacitTwofoldBlades1; break;
		case TELBELOR_GameManager.OrderedMeleeWeapons.SabreFists: first = MeleeWeapon.EType.YukonSabreFists1; break;
		case TELBELOR_GameManager.OrderedMeleeWeapons.DeepStrike: first = MeleeWeapon.EType.YukonDeepStrike1; break;
		case TELBELOR_GameManager.OrderedMeleeWeapons.CycloneRazors: first = MeleeWeapon.EType.YukonCycloneRazors1; break;
		// Weapons with no case here, None included, have no store id.
		default: return -1;
		}
		// Five ids per weapon, one per level.
		return (int)first + Mathf.Clamp(level, 1, 5) - 1;
	}

	/// <summary>
	/// Store id of a ranged weapon at a level (1 to 3), or -1.
	/// </summary>
	public int GetRangeWeaponId(TELBELOR_GameManager.ProjectileWeaponType weapon, int level)
	{
		// Same scheme with three levels, e.g. level 2 gives the level-1 id plus 1 and level 7 is
		// clamped to the id plus 2.
		RangeWeapon.EType first;
		switch (weapon)
		{
		case TELBELOR_GameManager.ProjectileWeaponType.MortarCannonMK2: first = RangeWeapon.EType.CoyoteMortarCannon1; break;
		case TELBELOR_GameManager.ProjectileWeaponType.EnergyCasterMK1: first = RangeWeapon.EType.CoyoteEnergyCaster1; break;
		case TELBELOR_GameManager.ProjectileWeaponType.GatlingGunMK2: first = RangeWeapon.EType.CrimsonGatlingGun1; break;
		case TELBELOR_GameManager.ProjectileWeaponType.EnergyCasterMK2: first = RangeWeapon.EType.CrimsonEnergyCaster1; break;
		case TELBELOR_GameManager.ProjectileWeaponType.DarkMatterOrbCannonMK2: first = RangeWeapon.EType.GipsyOrbCannon1; break;
		case TELBELOR_GameManager.ProjectileWeaponType.PlasmaCannon: first = RangeWeapon.EType.GipsyPlasmaCannon1; break;
		case TELBELOR_GameManager.ProjectileWeaponType.FlameThrower: first = RangeWeapon.EType.ChernoFlamethrower1; break;
		case TELBELOR_GameManager.ProjectileWeaponType.EnergyCasterMK4: first = RangeWeapon.EType.ChernoEnergyCaster1; break;
		case TELBELOR_GameManager.ProjectileWeaponType.RocketLauncher: first = RangeWeapon.EType.StrikerRocketLauncher1; break;
		case TELBELOR_GameManager.ProjectileWeaponType.PulseCannon: first = RangeWeapon.EType.StrikerPulseCannon1; break;
		case TELBELOR_GameManager.ProjectileWeaponType.GatlingGunMK1: first = RangeWeapon.EType.RomeoGatlingGun1; break;
		case TELBELOR_GameManager.ProjectileWeaponType.DarkMatterOrbCannonMK1: first = RangeWeapon.EType.RomeoOrbCannon1; break;
		case TELBELOR_GameManager.ProjectileWeaponType.CryoCannon: first = RangeWeapon.EType.HorizonCryoCannon1; break;
		case TELBELOR_GameManager.ProjectileWeaponType.FreezeCannon: first = RangeWeapon.EType.HorizonFreezeCannon1; break;
		case TELBELOR_GameManager.ProjectileWeaponType.EnergyCasterMK3: first = RangeWeapon.EType.TacitEnergyCaster1; break;
		case TELBELOR_GameManager.ProjectileWeaponType.MortarCannonMK1: first = RangeWeapon.EType.TacitMortarCannon1; break;
		case TELBELOR_GameManager.ProjectileWeaponType.SwarmMissile: first = RangeWeapon.EType.YukonSwarmMissile1; break;
		case TELBELOR_GameManager.ProjectileWeaponType.Blunderbuss: first = RangeWeapon.EType.YukonBlunderbuss1; break;
		// Weapons with no case here, None included, give -1.
		default: return -1;
		}
		// Three ids per weapon, one per level.
		return (int)first + Mathf.Clamp(level, 1, 3) - 1;
	}

	/// <summary>
	/// Store id of a ranged weapon's ammo pack, or -1.
	/// </summary>
	public int GetRangeWeaponAmmoId(TELBELOR_GameManager.ProjectileWeaponType weapon)
	{
		// Ammo has a single store id per weapon, so no level enters the result.
		switch (weapon)
		{
		case TELBELOR_GameManager.ProjectileWeaponType.MortarCannonMK2: return (int)RangeWeaponAmmo.EType.CoyoteMortarCannonAmmo;
		case TELBELOR_GameManager.ProjectileWeaponType.EnergyCasterMK1: return (int)RangeWeaponAmmo.EType.CoyoteEnergyCasterAmmo;
		case TELBELOR_GameManager.ProjectileWeaponType.GatlingGunMK2: return (int)RangeWeaponAmmo.EType.CrimsonGatlingGunAmmo;
		case TELBELOR_GameManager.ProjectileWeaponType.EnergyCasterMK2: return (int)RangeWeaponAmmo.EType.CrimsonEnergyCasterAmmo;
		case TELBELOR_GameManager.ProjectileWeaponType.DarkMatterOrbCannonMK2: return (int)RangeWeaponAmmo.EType.GipsyOrbCannonAmmo;
		case TELBELOR_GameManager.ProjectileWeaponType.PlasmaCannon: return (int)RangeWeaponAmmo.EType.GipsyPlasmaCannonAmmo;
		case TELBELOR_GameManager.ProjectileWeaponType.FlameThrower: return (int)RangeWeaponAmmo.EType.ChernoFlamethrowerAmmo;
		case TELBELOR_GameManager.ProjectileWeaponType.EnergyCasterMK4: return (int)RangeWeaponAmmo.EType.ChernoEnergyCasterAmmo;
		case TELBELOR_GameManager.ProjectileWeaponType.RocketLauncher: return (int)RangeWeaponAmmo.EType.StrikerRocketLauncherAmmo;
		case TELBELOR_GameManager.ProjectileWeaponType.PulseCannon: return (int)RangeWeaponAmmo.EType.StrikerPulseCannonAmmo;
		case TELBELOR_GameManager.ProjectileWeaponType.GatlingGunMK1: return (int)RangeWeaponAmmo.EType.RomeoGatlingGunAmmo;
		case TELBELOR_GameManager.ProjectileWeaponType.DarkMatterOrbCannonMK1: return (int)RangeWeaponAmmo.EType.RomeoOrbCannonAmmo;
		case TELBELOR_GameManager.ProjectileWeaponType.CryoCannon: return (int)RangeWeaponAmmo.EType.HorizonCryoCannonAmmo;
		case TELBELOR_GameManager.ProjectileWeaponType.FreezeCannon: return (int)RangeWeaponAmmo.EType.HorizonFreezeCannonAmmo;
		case TELBELOR_GameManager.ProjectileWeaponType.EnergyCasterMK3: return (int)RangeWeaponAmmo.EType.TacitEnergyCasterAmmo;
		case TELBELOR_GameManager.ProjectileWeaponType.MortarCannonMK1: return (int)RangeWeaponAmmo.EType.TacitMortarCannonAmmo;
		case TELBELOR_GameManager.ProjectileWeaponType.SwarmMissile: return (int)RangeWeaponAmmo.EType.BrawlerSwarmMissileAmmo;
		case TELBELOR_GameManager.ProjectileWeaponType.Blunderbuss: return (int)RangeWeaponAmmo.EType.BrawlerBlunderBussAmmo;
		// Weapons with no case here, None included, give -1.
		default: return -1;
		}
	}

	/// <summary>
	/// How much game money a money pack gives (0 for other ids).
	/// </summary>
	public int GetQuantity(int id)
	{
		// This goes through the catalogue like any item lookup, so an id that is no pack, or a
		// pack the catalogue lacks, gives 0.
		MoneyPacks pack = GetItemDescription(id) as MoneyPacks;
		return (pack != null) ? pack.m_quantity : 0;
	}

	/// <summary>
	/// Billing's price of a money pack, or null before the prices are downloaded.
	/// </summary>
	public StorePurchase.ProductDetail GetProductDetail(int id)
	{
		// Nothing is found until TryDownloadPriceInfo has stored a list.
		if (m_productDetailList == null)
			return null;
		// A linear search by billing's store id; the first matching entry wins.
		foreach (StorePurchase.ProductDetail detail in m_productDetailList)
		{
			if (detail.m_storeId == id)
				return detail;
		}
		return null;
	}

	/// <summary>
	/// Asks billing for the money packs' prices (the PP bank's cards read them when they start).
	/// </summary>
	public void TryDownloadPriceInfo()
	{
		// Without billing the call does nothing and any earlier list stays.
		if (StorePurchase.Instance == null || !StorePurchase.m_isbillingSupported)
			return;
		List<StorePurchase.ProductDetail> details = StorePurchase.Instance.GetProductDetails();
		// An empty answer also keeps the earlier list, so prices got once are not lost.
		if (details == null || details.Count == 0)
			return;
		m_productDetailList = details;
	}

	/// <summary>
	/// Buys a money pack with real money through billing, behind the wait popup; only a paid
	/// purchase adds its game money, an unpaid one shows the fail popup.
	/// </summary>
	public void PurchaseItem(int id)
	{
		TELBELOR_PopupInstance popup = TELBELOR_PopupInstance.Instance;
		// Without billing the fail popup shows at once and the wait popup never opens.
		if (StorePurchase.Instance == null || !StorePurchase.m_isbillingSupported)
		{
			if (popup != null)
				popup.ShowFailPopup();
			return;
		}
		if (popup != null)
			popup.ShowWaitPopup();
		// The wait popup stays up until billing calls OnPurchaseFinished with the id and whether
		// it was paid.
		StorePurchase.Instance.Purchase(id, OnPurchaseFinished);
	}

	/// <summary>
	/// Billing's answer; the wait popup closes first in every case, so it never stays over the fail
	/// or success popup.
	/// </summary>
	private void OnPurchaseFinished(int id, bool paid)
	{
		TELBELOR_PopupInstance popup = TELBELOR_PopupInstance.Instance;
		if (popup != null)
			popup.HideWaitPopup();
		if (!paid)
		{
			if (popup != null)
				popup.ShowFailPopup();
			return;
		}
		PlayerProfile profile = TELBELOR_GameManager.Instance.m_playerProfile;
		// The game money comes from the catalogue quantity of the pack, e.g. a pack of 500 adds
		// 500 to both the balance and the earned total.
		int quantity = GetQuantity(id);
		profile.PPD += quantity;
		profile.totalPpdEarned += quantity;
		// Saved straight away and without adding play time, so the paid money is written to
		// PlayerPrefs before the popups show.
		profile.SaveProfileData(false);
		// Ends like BuyItem: the buy-ok popup and the profile label refresh, each only when
		// present.
		if (popup != null)
			popup.OnBuySuccess();
		if (SCR_GetSetLoccentPlayerInfo.Instance != null)
			SCR_GetSetLoccentPlayerInfo.Instance.UpdateProfileLabels();
	}
}
