/*
 * Tests for the shop screens. Each test sets the Profile fields it needs, builds a ShopScene or
 * its own cards, clicks objects through the MenuScene and ShopScene helpers, and runs EngineLoop
 * frames so that Start and per-frame updates happen. It then checks labels, popups, object states
 * and the Profile in memory. Saved() reads the stored profile, which shows whether a change was
 * written and not only held in memory. Money checks follow the price arithmetic, such as 10000
 * minus 8000 for a robot.
 */
using System;
using System.Reflection;
using System.Text;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	/// <summary>
	/// The two Click overloads keep call sites short: a bare GameObject goes to MenuScene.Click,
	/// and a component with a path is clicked at that child of the component's transform.
	/// </summary>
	static void Click(GameObject go) { MenuScene.Click(go); }
	static void Click(Component c, string path) { ShopScene.Click(c.transform, path); }
	static string Text(Component c, string path) { return ShopScene.Text(c.transform, path); }

	[Fact]
	public void J26_BrowseBuyAndSelectRobots()
	{
		// Set before the scene is built: 10000 covers the 8000 robot but not the 12000 one later,
		// so both outcomes are tested from one balance.
		Profile.PPD = 10000;
		ShopScene s = new ShopScene();
		SCR_JBayManager bay = s.Bay;
		GameObject select = bay.cardSelect.transform.Find("Select").gameObject;
		GameObject buy = bay.cardBuy.transform.Find("Buy").gameObject;
		Assert.True(bay.cardSelect.activeSelf && bay.cardSelected.activeSelf && !bay.cardBuy.activeSelf);
		Assert.Equal("PP$ 8000", Text(bay.jaegers[1].transform, "PurchaseBanner/PP$Banner/Label"));

		// From the upgrades tab back to the robots, then a swipe to a robot not owned while the tabs wait.
		bay.buttons[3].AddComponent<SCR_JBayUpgradesBtn>().m_manager = bay;
		// The tab buttons get their handler components here and are given the bay as their
		// manager, so the clicks below reach it.
		bay.buttons[0].AddComponent<SCR_JBayJaegerBtn>().jBayManager = bay.gameObject;
		Click(bay.buttons[3]);
		// 40 frames let the tab switch finish before the switch back. The swipe of -200 then moves
		// the carousel one robot forward, from 0 to 1.
		EngineLoop.Run(40);
		Click(bay.buttons[0]);
		ShopScene.Swipe(-200);
		EngineLoop.Run(30);
		Assert.Equal(1, bay.m_jaegerIndex);
		Assert.True(bay.cardBuy.activeSelf && !bay.cardSelect.activeSelf && !bay.cardSelected.activeSelf);
		Assert.Equal("Crimson Typhoon", s.Info.cardPlayerName.text);
		Assert.Equal("PP$ 8000", s.Info.cardJaegerPrice.text);
		// While an unowned robot is shown, the second tab button's collider is off, so it cannot
		// be clicked.
		Assert.False(bay.buttons[1].collider.enabled);
		// Select on a robot that is not owned leaves the selection at robot 0.
		Click(select);
		Assert.Equal(0, Profile.jaegerSelected);

		// 10000 - 8000 = 2000 remains. A successful purchase also unlocks, selects, shows the OK
		// popup and the share popup, and swaps the buy card for the select cards.
		Click(buy);
		Assert.Equal(2000, Profile.PPD);
		Assert.True(GM.IsJaegerUnlocked(TELBELOR_GameManager.PlayerType.CrimsonTyphoon));
		Assert.Equal(1, Profile.jaegerSelected);
		Assert.True(s.Popups.m_buyOkMessage.activeSelf);
		Assert.True(bay.cardSelect.activeSelf && bay.cardSelected.activeSelf && !bay.cardBuy.activeSelf);
		Assert.True(bay.m_sharePopUp.gameObject.activeSelf);
		Assert.Equal("2000", s.Info.m_playerPPMoneyLabel.text);
		ShopScene.Close(s.Popups.m_buyOkMessage);

		// Gipsy Danger costs 12000: refused, nothing changes.
		ShopScene.Swipe(-200);
		// One more forward swipe reaches index 2. Its 12000 price is more than the 2000 left, so
		// the fail popup shows and the money, unlock state and selection stay unchanged.
		Assert.Equal(2, bay.m_jaegerIndex);
		Click(buy);
		Assert.True(s.Popups.m_buyFailMessage.activeSelf);
		Assert.False(s.Popups.m_buyOkMessage.activeSelf);
		Assert.Equal(2000, Profile.PPD);
		Assert.False(GM.IsJaegerUnlocked(TELBELOR_GameManager.PlayerType.GipsyDanger));
		Assert.Equal(1, Profile.jaegerSelected);

		// Two swipes of +200 step back 2 → 1 → 0. Robot 0 is owned but not the selected one, so
		// Select shows and Selected does not.
		ShopScene.Swipe(200);
		ShopScene.Swipe(200);
		Assert.Equal(0, bay.m_jaegerIndex);
		Assert.True(bay.cardSelect.activeSelf && !bay.cardSelected.activeSelf);
		Click(select);
		Assert.Equal(0, Profile.jaegerSelected);
		Assert.True(bay.cardSelected.activeSelf);

		// Reading back the stored profile shows that the purchase was persisted.
		PlayerProfile saved = Saved();
		Assert.Equal(2000, saved.PPD);
		Assert.True(saved.IsJaegerUnlocked((int)TELBELOR_GameManager.PlayerType.CrimsonTyphoon));
	}

	// In the story the hangar stays blocked until the selected robot carries a melee weapon.
	[Fact]
	public void JBayBlocker_FollowsTheSelectedRobotsEquippedMeleeWeapon()
	{
		GM.SetGameMode(TELBELOR_GameManager.GameModeType.StoryMode);
		ShopScene s = new ShopScene();
		Assert.True(s.Blocker.activeSelf);

		// Coyote carries its chainsaw (level 1); its single blade (weapon 0) was never bought.
		UnityEngine.Object.Destroy(s.Bay.gameObject);
		EngineLoop.Frame();
		// Level 1 marks the chainsaw as owned, and slot 0 is robot 0's selected melee weapon. Both
		// are set before BuildBay so the new bay reads them.
		Profile.meleeWeaponLevel[(int)TELBELOR_GameManager.OrderedMeleeWeapons.ChainsawMK1] = 1;
		Profile.m_meleeWeaponsSelectedArray[0] = (int)TELBELOR_GameManager.OrderedMeleeWeapons.ChainsawMK1;
		ShopScene.BuildBay();
		Assert.False(s.Blocker.activeSelf);
		// The equipped weapon's prefab is placed under the robot's left melee anchor, and its
		// clone name shows the weapon and level.
		Transform anchorL = TELBELOR_GameManager.FindObject(SCR_JBayManager.Instance.jaegers[0].transform, "Melee_Weapon_Anchor_L").transform;
		Assert.Equal("PFB_Chainsaw_L1_L(Clone)", anchorL.GetChild(0).name);
	}

	const TELBELOR_GameManager.OrderedMeleeWeapons Blade = TELBELOR_GameManager.OrderedMeleeWeapons.SingleBlade;
	const TELBELOR_GameManager.OrderedMeleeWeapons Chainsaw = TELBELOR_GameManager.OrderedMeleeWeapons.ChainsawMK1;
	const TELBELOR_GameManager.ProjectileWeaponType Mortar = TELBELOR_GameManager.ProjectileWeaponType.MortarCannonMK2;

	/// <summary>
	/// Looks the anchor up again on each call from the current bay singleton and robot 0, so it
	/// works after weapons are re-equipped.
	/// </summary>
	static Transform Anchor(string name)
	{
		return TELBELOR_GameManager.FindObject(SCR_JBayManager.Instance.jaegers[0].transform, name).transform;
	}

	[Fact]
	public void J27_BuyUpgradeEquipWeaponsBuyAmmoAndUnequip()
	{
		Profile.PPD = 10000;
		// Mission 2 is set so that ranged weapons may be equipped. The ranged-restriction test
		// below leaves it unset and is refused.
		Profile.nextMissionNum = 2;
		Profile.meleeWeaponLevel[(int)Chainsaw] = 1;
		// The chainsaw starts owned and equipped, so its name uses the selected colour until
		// another weapon is equipped.
		Profile.m_meleeWeaponsSelectedArray[0] = (int)Chainsaw;
		ShopScene s = new ShopScene();
		SCR_ItemCardManager cards = s.WeaponCards();
		UILabel chainsawName = cards.cardsList[2].Find("Font_Resize/Label_ItemName").GetComponent<UILabel>();
		Assert.Equal(SCR_ItemCardManager.s_selectedColor, chainsawName.color);
		// Coyote's three melee weapons, its two ranged ones, then the unequip card.
		Assert.Equal(6, cards.cardsList.Count);
		Transform blade = cards.cardsList[0];
		// Only the first card is at full scale, and the second is scaled to zero.
		Assert.Equal(Vector3.one, blade.localScale);
		Assert.Equal(Vector3.zero, cards.cardsList[1].localScale);
		Assert.Equal("Single Blade", Text(blade, "Font_Resize/Label_ItemName"));
		// Level 0 means not owned: the button reads Buy, and the Equip and BuyAmmo buttons are
		// hidden.
		Assert.Equal("0", Text(blade, "LevelIcon/Label_Level"));
		Assert.Equal("PP$1000", Text(blade, "Buy_Upgrade/Font_Resize/Label_ItemCost_Value"));
		Assert.Equal("Buy", Text(blade, "Buy_Upgrade/Label"));
		Assert.False(blade.Find("Equip_Button").gameObject.activeSelf);
		Assert.False(blade.Find("BuyAmmo_Button").gameObject.activeSelf);

		// Buying for 1000 leaves 9000, sets level 1, and equips the blade in slot 0 at once. The
		// selected colour moves from the chainsaw label to the blade label.
		Click(blade, "Buy_Upgrade");
		Assert.Equal(9000, Profile.PPD);
		Assert.Equal(1, Profile.meleeWeaponLevel[(int)Blade]);
		Assert.Equal((int)Blade, Profile.m_meleeWeaponsSelectedArray[0]);
		Assert.True(s.Popups.m_buyOkMessage.activeSelf);
		Assert.Equal("1", Text(blade, "LevelIcon/Label_Level"));
		Assert.Equal("PP$2000", Text(blade, "Buy_Upgrade/Font_Resize/Label_ItemCost_Value"));
		Assert.Equal("Upgrade", Text(blade, "Buy_Upgrade/Label"));
		Assert.True(blade.Find("Equip_Button").gameObject.activeSelf);
		Assert.Equal(SCR_ItemCardManager.s_selectedColor, blade.Find("Font_Resize/Label_ItemName").GetComponent<UILabel>().color);
		Assert.Equal(Color.white, chainsawName.color);
		Assert.True(s.Info.m_playerMeleeWeaponArray[(int)TELBELOR_GameManager.OrderedMeleeWeapons.SingleBlade].gameObject.activeSelf);
		// Two frames let the bay replace the prefab on the anchor.
		EngineLoop.Run(2);
		Assert.Equal("PFB_SingleBlade_L1_L(Clone)", Anchor("Melee_Weapon_Anchor_L").GetChild(0).name);
		ShopScene.Close(s.Popups.m_buyOkMessage);

		// The upgrade costs the 2000 shown after the purchase, so 9000 - 2000 = 7000. At level 2
		// the blade's prefab is on the right anchor as its only child.
		Click(blade, "Buy_Upgrade");
		EngineLoop.Run(2);
		Assert.Equal(7000, Profile.PPD);
		Assert.Equal(2, Profile.meleeWeaponLevel[(int)Blade]);
		Assert.Equal("2", Text(blade, "LevelIcon/Label_Level"));
		Assert.Equal(1, Anchor("Melee_Weapon_Anchor_R").childCount);
		Assert.Equal("PFB_SingleBlade_L2_R(Clone)", Anchor("Melee_Weapon_Anchor_R").GetChild(0).name);
		ShopScene.Close(s.Popups.m_buyOkMessage);

		Transform mortar = cards.cardsList[3];
		Assert.Equal("PP$1500", Text(mortar, "Buy_Upgrade/Font_Resize/Label_ItemCost_Value"));
		Assert.Equal("0", Text(mortar, "BuyAmmo_Button/Label_Ammo"));
		Assert.Equal("PP$200", Text(mortar, "BuyAmmo_Button/Label_Price"));
		// With no mortar owned the ammo button is disabled. Buying it for 1500 (7000 → 5500) gives
		// 5 rounds and enables the button.
		Assert.False(mortar.Find("BuyAmmo_Button").collider.enabled);
		Click(mortar, "Buy_Upgrade");
		Assert.Equal(5500, Profile.PPD);
		Assert.Equal(1, Profile.rangeWeaponLevel[(int)Mortar]);
		Assert.Equal((int)Mortar, Profile.m_rangeWeaponsSelectedArray[0]);
		Assert.Equal("5", Text(mortar, "BuyAmmo_Button/Label_Ammo"));
		Assert.True(mortar.Find("BuyAmmo_Button").collider.enabled);
		ShopScene.Close(s.Popups.m_buyOkMessage);
		// One ammo pack costs 200 (5500 → 5300) and adds 5 rounds, from 5 to 10.
		Click(mortar, "BuyAmmo_Button");
		Assert.Equal(5300, Profile.PPD);
		Assert.Equal("10", Text(mortar, "BuyAmmo_Button/Label_Ammo"));
		EngineLoop.Run(2);
		// The mortar prefab sits on the left melee anchor as the second child, after the blade's
		// left prefab.
		Assert.Equal(2, Anchor("Melee_Weapon_Anchor_L").childCount);
		Assert.Equal("PFB_MortarCannonMK2_L1_L(Clone)", Anchor("Melee_Weapon_Anchor_L").GetChild(1).name);

		// The last card unequips both the melee and the ranged slot and clears both anchors. The
		// stored profile keeps the blade's level 2 and the mortar's 10 rounds.
		Click(cards.cardsList[5], "Unequip_Button");
		EngineLoop.Run(2);
		Assert.Equal(0, Anchor("Melee_Weapon_Anchor_L").childCount);
		Assert.Equal(0, Anchor("Melee_Weapon_Anchor_R").childCount);
		Assert.False(s.Info.m_playerMeleeWeaponArray[(int)TELBELOR_GameManager.OrderedMeleeWeapons.SingleBlade].gameObject.activeSelf);
		PlayerProfile saved = Saved();
		Assert.Equal((int)TELBELOR_GameManager.OrderedMeleeWeapons.None, saved.m_meleeWeaponsSelectedArray[0]);
		Assert.Equal((int)TELBELOR_GameManager.ProjectileWeaponType.None, saved.m_rangeWeaponsSelectedArray[0]);
		Assert.Equal(2, saved.meleeWeaponLevel[(int)Blade]);
		Assert.Equal(10, saved.rangeWeaponAmmo[(int)Mortar]);

		// A weapons list saved with Windows line ends names the same icons.
		TextAsset list = new TextAsset();
		// TextAsset's bytes are written through its non-public m_bytes field by reflection. The
		// text uses \r\n, so parsing must not leave a carriage return on the names.
		typeof(TextAsset).GetField("m_bytes", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(list, Encoding.UTF8.GetBytes("SingleBlade\r\nChainsaw\r\n"));
		SCR_WeaponsAssetsMap map = new SCR_WeaponsAssetsMap();
		map.LoadWeaponsInfo(list);
		// Each listed name gives an entry keyed by that name plus "_L1".
		Assert.Equal("SingleBlade", map.m_weaponsAssetsMap["SingleBlade_L1"].cardIcon);
		Assert.True(map.m_weaponsAssetsMap["Chainsaw_L1"].meleeConf.isEnable);
	}

	// A carousel weapon in the scene, with its highlight off.
	static GameObject FlowItem(TELBELOR_GameManager.MeleeWeaponType type)
	{
		// The carousel item is found by its name, Item_<type>_L1. The highlight starts off, and
		// the caller gets it to check whether the press turned it on.
		TELBELOR_MeleeInfo info = Make<TELBELOR_MeleeInfo>("Item_" + type + "_L1");
		info.m_weaponType = type;
		info.m_currentSelectionObj = new GameObject("Highlight");
		info.m_currentSelectionObj.SetActive(false);
		return info.m_currentSelectionObj;
	}

	// The melee carousel selects a lone weapon at start, and the last one at the slider's end.
	[Fact]
	public void MeleeFlow_PressSelectsTheCentredWeapon()
	{
		GameObject twin = FlowItem(TELBELOR_GameManager.MeleeWeaponType.TwinBlades);
		TELBELOR_ItemFlow flow = Make<TELBELOR_ItemFlow>("Items Camera");
		GameObject select = Make<TELBELOR_SelectMeleeButton>().gameObject;
		// Two frames let the carousel and the button run Start and pick up the item before the
		// press.
		EngineLoop.Run(2);
		select.SendMessage("OnPress", true);
		Assert.True(twin.activeSelf);

		// Both objects are destroyed and a frame runs, so the second carousel and button do not
		// meet the first ones.
		UnityEngine.Object.Destroy(flow.gameObject);
		UnityEngine.Object.Destroy(select);
		EngineLoop.Frame();
		FlowItem(TELBELOR_GameManager.MeleeWeaponType.SerratedBlades);
		GameObject plasma = FlowItem(TELBELOR_GameManager.MeleeWeaponType.PlasmaBlades);
		UISlider slider = Make<TELBELOR_ItemFlow>("Items Camera").gameObject.AddComponent<UISlider>();
		select = Make<TELBELOR_SelectMeleeButton>().gameObject;
		EngineLoop.Run(2);
		// The slider is set to 0 and then to 1, so it ends at its far end, where the last item is
		// expected to be chosen.
		slider.sliderValue = 0f;
		slider.sliderValue = 1f;
		select.SendMessage("OnPress", true);
		Assert.True(plasma.activeSelf);
	}

	// A ranged weapon bought before mission 2 stays unequipped; an upgrade the money does not cover is refused.
	[Fact]
	public void WeaponCards_RangedWaitsForMission2_ShortMoneyBuysNothing()
	{
		// 1600 covers the 1500 mortar and leaves 100, which is too little for its upgrade.
		Profile.PPD = 1600;
		ShopScene s = new ShopScene();
		SCR_ItemCardManager cards = s.WeaponCards();
		Transform mortar = cards.cardsList[3];
		Click(mortar, "Buy_Upgrade");
		Assert.Equal(100, Profile.PPD);
		Assert.Equal(1, Profile.rangeWeaponLevel[(int)Mortar]);
		// nextMissionNum is not set here, so the purchase leaves the ranged slot empty, and a
		// later Equip shows the restriction popup without equipping.
		Assert.Equal((int)TELBELOR_GameManager.ProjectileWeaponType.None, Profile.m_rangeWeaponsSelectedArray[0]);
		ShopScene.Close(s.Popups.m_buyOkMessage);
		Click(mortar, "Equip_Button");
		Assert.True(s.Popups.m_buyRangedRestriction.activeSelf);
		Assert.Equal((int)TELBELOR_GameManager.ProjectileWeaponType.None, Profile.m_rangeWeaponsSelectedArray[0]);
		ShopScene.Close(s.Popups.m_buyRangedRestriction);

		// With 100 left the upgrade is refused: the fail popup shows and the money and level 1
		// stay unchanged.
		Click(mortar, "Buy_Upgrade");
		Assert.True(s.Popups.m_buyFailMessage.activeSelf);
		Assert.Equal(100, Profile.PPD);
		Assert.Equal(1, Profile.rangeWeaponLevel[(int)Mortar]);
		Assert.Equal("1", Text(mortar, "LevelIcon/Label_Level"));
	}

	[Fact]
	public void J28_UpgradeSystemsThenTheMarkAfterConfirming()
	{
		Profile.PPD = 21000;
		// Hull, energy and dampers start at level 5, so their cards show Max. Pons is at 0 with a
		// first price of 500.
		Profile.hullPlatesLevel[0] = 5;
		Profile.energyCoreLevel[0] = 5;
		Profile.inertialDampersLevel[0] = 5;
		ShopScene s = new ShopScene();
		GameObject screen = s.Bay.m_upgradeCardsHandler;
		// The upgrade screen is switched on and run for two frames so its cards fill in. Children
		// 0, 3 and 4 are the hull, pons and mark cards, in that order.
		screen.SetActive(true);
		EngineLoop.Run(2);
		Transform hull = screen.transform.GetChild(0), pons = screen.transform.GetChild(3), mark = screen.transform.GetChild(4);
		Assert.Equal("Max", Text(hull, "But_Buy"));
		Assert.Equal("Pons system 1", Text(pons, "Font_Resize/Label_ItemName"));
		Assert.Equal("PP$ 500", Text(pons, "Font_Resize/Label_ItemCost"));
		Assert.False(mark.gameObject.activeSelf);

		// A maxed card buys nothing.
		Click(hull, "But_Buy");
		Assert.Equal(21000, Profile.PPD);
		Assert.False(s.Popups.m_buyOkMessage.activeSelf);

		// Five pons purchases cost 15500 in total (21000 → 5500). The OK popup is closed after
		// each one so the next click is not blocked.
		for (int level = 1; level <= 5; level++)
		{
			Click(pons, "But_Buy");
			ShopScene.Close(s.Popups.m_buyOkMessage);
			Assert.Equal(level, Profile.ponsSystemLevel[0]);
		}
		Assert.Equal(5500, Profile.PPD);
		EngineLoop.Run(2);
		// With all four systems at 5, the mark card appears. It offers mark 2 for 5000.
		Assert.True(mark.gameObject.activeSelf);
		Assert.Equal("Max", Text(pons, "But_Buy"));
		Assert.Equal("PP$ 5000", Text(mark, "Font_Resize/Label_ItemCost"));
		Assert.Equal("2", Text(mark, "Level/Label_Level"));
		// The mark card previews mark 2: speed 7.6 gives dampers 1.71 of 1.4 to 1.9.
		screen.GetComponent<SCR_UpgradeCardsManager>().MoveItems(-1);
		// Worked value: dampers 1.71 on a 1.4 to 1.9 range gives (1.71 - 1.4) / 0.5 = 0.62.
		Assert.Equal(0.62f, s.Info.m_playerUpgradeSpeed.sliderValue, 3);

		// The mark is not bought on the first click. A confirm popup opens, and only Yes raises
		// the mark (1 → 2) and takes 5000, leaving 500.
		Click(mark, "But_Buy");
		Assert.True(s.Popups.m_confirmMarkUpgrade.activeSelf);
		Assert.Equal("Mark 2", Text(s.Popups.m_confirmMarkUpgrade.transform, "Title"));
		Assert.Equal(1, Profile.jaegerLevel[0]);
		Click(s.Popups.m_confirmMarkUpgrade.transform, "Yes");
		Assert.False(s.Popups.m_confirmMarkUpgrade.activeSelf);
		Assert.Equal(2, Profile.jaegerLevel[0]);
		Assert.Equal(500, Profile.PPD);
		Assert.True(s.Popups.m_buyOkMessage.activeSelf);
		EngineLoop.Run(2);
		// After the mark rises, every system level goes back to 0. The hull card reads level 1
		// again, its bar is empty, and the upgrade bar previews 0.2.
		Assert.False(mark.gameObject.activeSelf);
		Assert.Equal("Hull plates 1", Text(hull, "Font_Resize/Label_ItemName"));
		Assert.Equal(0f, hull.Find("02 Resistance/Progress Bar2").GetComponent<UISlider>().sliderValue);
		Assert.Equal(0.2f, hull.Find("02 Resistance/Progress Bar2 Upgrade").GetComponent<UISlider>().sliderValue);
		PlayerProfile saved = Saved();
		Assert.Equal(2, saved.jaegerLevel[0]);
		Assert.Equal(0, saved.hullPlatesLevel[0] + saved.energyCoreLevel[0] + saved.inertialDampersLevel[0] + saved.ponsSystemLevel[0]);
	}

	/// <summary>
	/// Scans the direct children for the card with the matching store id. It returns null when none
	/// matches.
	/// </summary>
	static Transform SkinCard(Component colors, int storeId)
	{
		foreach (Transform card in colors.transform)
			if (card.GetComponent<SCR_ApplyCustomColor>().m_storeId == storeId)
				return card;
		return null;
	}

	[Fact]
	public void J29_BuyAndEquipASkinColour()
	{
		Profile.PPD = 2000;
		ShopScene s = new ShopScene();
		GameObject screen = new GameObject("Customization");
		// The screen is kept inactive while the colours manager is added, and is activated
		// afterwards, so the manager starts with its parent already in place.
		screen.SetActive(false);
		SCR_CustomColorManager colors = ShopScene.Add<SCR_CustomColorManager>(screen.transform, "Colors");
		screen.SetActive(true);
		EngineLoop.Run(2);
		// Six colour cards are built. The test picks three by store id. Id 0 is free and reads
		// Equip; the others show their prices.
		Assert.Equal(6, colors.cardsList.Count);
		Transform basic = SkinCard(colors, 0), green = SkinCard(colors, 2223), cammo = SkinCard(colors, 2224);
		Assert.Equal("Equip", Text(basic, "Label_Price"));
		Assert.Equal("PP$ 1000", Text(green, "Label_Price"));
		Assert.Equal("PP$ 1500", Text(cammo, "Label_Price"));

		// 2000 - 1000 = 1000. The colour is unlocked and equipped in robot 0's slot, and its card
		// now reads Equip.
		Click(green.gameObject);
		Assert.Equal(1000, Profile.PPD);
		Assert.True(Profile.IsColorUnlocked(JaegerSkins.EType.CoyoteGreen));
		Assert.Equal(2223, Profile.jaegersSkinsEquipped[0]);
		Assert.Equal("Equip", Text(green, "Label_Price"));
		ShopScene.Close(s.Popups.m_buyOkMessage);

		// 1500 is more than the 1000 left: refused, with the money, equipped colour and price
		// label unchanged.
		Click(cammo.gameObject);
		Assert.True(s.Popups.m_buyFailMessage.activeSelf);
		Assert.Equal(1000, Profile.PPD);
		Assert.Equal(2223, Profile.jaegersSkinsEquipped[0]);
		Assert.Equal("PP$ 1500", Text(cammo, "Label_Price"));

		// The free colour and an owned colour both equip without charging.
		Click(basic.gameObject);
		Assert.Equal(0, Profile.jaegersSkinsEquipped[0]);
		// An owned colour is equipped again without paying.
		Click(green.gameObject);
		Assert.Equal(2223, Profile.jaegersSkinsEquipped[0]);
		Assert.Equal(1000, Profile.PPD);
		PlayerProfile saved = Saved();
		Assert.Equal(2223, saved.jaegersSkinsEquipped[0]);
		Assert.True(saved.IsColorUnlocked(JaegerSkins.EType.CoyoteGreen));

		// Each robot's skins keep six bits of their own in the mask: Romeo from bit 30, Horizon 36, Tacit 42, Brawler 48.
		Profile.PPD = 10000;
		// The four cards cost 5500 together (10000 → 4500). Worked bits: Romeo's third skin is 30
		// + 2 = 32, and each other robot's first skin sits at its base bit. Bit 0 is Coyote Green
		// from above.
		foreach (string card in new[] { "CB_Romeo_3", "CB_Horizon_1", "CB_Tacit_1", "CB_Brawler_1" })
		{
			Click((GameObject)UnityEngine.Object.Instantiate(Resources.Load("CustomizationButtons/" + card)));
			ShopScene.Close(s.Popups.m_buyOkMessage);
		}
		Assert.Equal(4500, Profile.PPD);
		Assert.Equal(1L | 1L << 32 | 1L << 36 | 1L << 42 | 1L << 48, Saved().jaegersSkinsUnlockedMask);
	}

	/// <summary>
	/// The card is built inactive so the store id and widgets are in place before it starts. The
	/// discount label is switched off first, so the test can see whether the card turns it back on.
	/// </summary>
	static SCR_SupportItemCard SupportCard(int storeId)
	{
		GameObject go = new GameObject("Support" + storeId);
		go.SetActive(false);
		SCR_SupportItemCard card = go.AddComponent<SCR_SupportItemCard>();
		card.m_AndroidId = storeId;
		ShopScene.FillWidgets(card);
		card.m_discountText.gameObject.SetActive(false);
		go.SetActive(true);
		return card;
	}

	[Fact]
	public void J30_BuySupportItemsAndToggleTheirEquipThroughThePopup()
	{
		Profile.PPD = 2000;
		ShopScene s = new ShopScene(false);
		// 2235 shows a 10% discount at 850. 2240 shows none.
		SCR_SupportItemCard large = SupportCard(2235), air = SupportCard(2240);
		SCR_ToggleEquipConsumable toggle = MenuScene.Toggle(TELBELOR_GameManager.SupportItemType.Shield);
		EngineLoop.Frame();
		Assert.Equal("PP$ 850", large.m_priceText.text);
		Assert.True(large.m_discountText.gameObject.activeSelf);
		Assert.Equal("-10%", large.m_discountText.text);
		Assert.False(air.m_discountText.gameObject.activeSelf);

		// 2000 - 850 = 1150. The pack gives 1.0 shield, shown with one decimal.
		Click(large.gameObject);
		Assert.Equal(1150, Profile.PPD);
		Assert.Equal(1f, Profile.ShieldAmount);
		Assert.Equal("1.0", s.Info.m_shieldValue.text);
		ShopScene.Close(s.Popups.m_buyOkMessage);
		// The air support pack costs more than the 1150 left, so the count stays 0.
		Click(air.gameObject);
		Assert.True(s.Popups.m_buyFailMessage.activeSelf);
		Assert.Equal(0, Profile.AirSupportCount);
		ShopScene.Close(s.Popups.m_buyFailMessage);

		// The bought shield came equipped: it comes off at once, without the popup.
		Assert.True(s.Info.m_shieldIcon.gameObject.activeSelf);
		// Unequipping needs no confirmation. Equipping again opens the shield popup: OnNo leaves
		// it off, and OnYes equips it and swaps the icons back.
		Click(toggle.gameObject);
		Assert.False(s.Popups.m_sheildMessage.activeSelf);
		Assert.Equal(0, Profile.ShieldEquipped);
		Assert.True(s.Info.m_shieldIconOff.gameObject.activeSelf);
		Assert.False(s.Info.m_shieldIcon.gameObject.activeSelf);

		Click(toggle.gameObject);
		Assert.True(s.Popups.m_sheildMessage.activeSelf);
		s.Popups.m_sheildMessage.SendMessage("OnNo");
		Assert.False(s.Popups.m_sheildMessage.activeSelf);
		Assert.Equal(0, Profile.ShieldEquipped);
		Click(toggle.gameObject);
		s.Popups.m_sheildMessage.SendMessage("OnYes");
		Assert.Equal(1, Profile.ShieldEquipped);
		Assert.True(s.Info.m_shieldIcon.gameObject.activeSelf);
		Assert.False(s.Info.m_shieldIconOff.gameObject.activeSelf);
	}

	// Shields stop at 99.9: a pack that would pass it is refused with the item named.
	[Fact]
	public void SupportItems_APackPastTheCapIsRefused()
	{
		Profile.PPD = 5000;
		// Worked cap: the 300 pack adds 0.3. 99.7 + 0.3 = 100.0 passes 99.9 and is refused with no
		// charge, while 99.5 + 0.3 = 99.8 is accepted.
		Profile.ShieldAmount = 99.7f;
		ShopScene s = new ShopScene(false);
		SCR_SupportItemCard small = SupportCard(2233);
		EngineLoop.Frame();
		Click(small.gameObject);
		Assert.True(s.Popups.m_maxConsumableReached.activeSelf);
		Assert.Equal("You cannot carry any more Shield.", Text(s.Popups.m_maxConsumableReached.transform, "Description"));
		Assert.Equal(5000, Profile.PPD);
		Assert.Equal(99.7f, Profile.ShieldAmount);
		ShopScene.Close(s.Popups.m_maxConsumableReached);
		Profile.ShieldAmount = 99.5f;
		Click(small.gameObject);
		Assert.Equal(4700, Profile.PPD);
		Assert.Equal("99.8", s.Info.m_shieldValue.text);
	}

	[Fact]
	public void J31_BankPricesFromBillingUnpaidPackAddsNothingVideoGoesToAds()
	{
		ShopScene s = new ShopScene(false);
		GameObject bankButton = new GameObject("PPBankButton");
		bankButton.AddComponent<PriceInfoDownloader>();
		// Product details are null until the bank button is clicked. The click loads them, and the
		// bank cards take their prices from them.
		Assert.Null(StoreManager.Instance.ProductDetailList);
		Click(bankButton);
		Assert.NotNull(StoreManager.Instance.ProductDetailList);

		GameObject bank = new GameObject("PPBank");
		// The bank is kept inactive until every card has its id and labels, so the card manager
		// sees a complete grid when it starts.
		bank.SetActive(false);
		GameObject grid = ShopScene.Node(bank.transform, "Grid");
		SCR_PPBankItemCard[] cards = new SCR_PPBankItemCard[3];
		// Id -1 is the free-currency card. It shows "Get Now!" instead of a price.
		int[] ids = { 2242, 2250, -1 };
		for (int i = 0; i < 3; i++)
		{
			cards[i] = ShopScene.Add<SCR_PPBankItemCard>(grid.transform, "Card" + i);
			cards[i].m_androidStoreId = ids[i];
			cards[i].m_title = ShopScene.Add<UILabel>(cards[i].transform, "Title");
			cards[i].m_description = ShopScene.Add<UILabel>(cards[i].transform, "Description");
			ShopScene.Add<UILabel>(cards[i].transform, "Font_Resize/Label_ItemCost");
		}
		bank.AddComponent<SCR_PPBankCardManager>().CardContainerGrid = grid;
		bank.SetActive(true);
		EngineLoop.Frame();
		Assert.Equal("$ 0.99", Text(cards[0], "Font_Resize/Label_ItemCost"));
		Assert.Equal("$ 4.99", Text(cards[1], "Font_Resize/Label_ItemCost"));
		Assert.Equal("Get Now!", Text(cards[2], "Font_Resize/Label_ItemCost"));
		Assert.Equal("PP$ 500", cards[0].m_title.text);
		Assert.Equal("7500 PP$ for your bank", cards[1].m_description.text);
		Assert.Equal("FREE PP$", cards[2].m_title.text);

		// Nobody pays in the billing stand-in.
		Click(cards[0].gameObject);
		Assert.True(s.Popups.m_failMessage.activeSelf);
		Assert.False(s.Popups.m_waitMessage.activeSelf);
		Assert.Equal(0, Profile.PPD);
		Assert.Equal(0, Saved().PPD);
		ShopScene.Close(s.Popups.m_failMessage);

		// Marks the next purchase as paid, so card 1's 7500 is credited, shown and saved.
		StorePurchase.PayNextPurchaseForTest();
		Click(cards[1].gameObject);
		Assert.True(s.Popups.m_buyOkMessage.activeSelf);
		Assert.Equal(7500, Profile.PPD);
		Assert.Equal("7500", s.Info.m_playerPPMoneyLabel.text);
		Assert.Equal(7500, Saved().PPD);
		ShopScene.Close(s.Popups.m_buyOkMessage);

		// The ad stand-ins have no video: the video popup says so.
		Click(cards[2].gameObject);
		Assert.True(s.Popups.m_videoNotAvailable.activeSelf);
		Assert.Equal(7500, Profile.PPD);
		ShopScene.Close(s.Popups.m_videoNotAvailable);
		// INTERNET_REACHABLE of "0" makes the connection check fail, so the video card shows the
		// connection error instead. The finally block clears the variable so it cannot leak into
		// other tests.
		Environment.SetEnvironmentVariable("INTERNET_REACHABLE", "0");
		try
		{
			Click(cards[2].gameObject);
		}
		finally
		{
			Environment.SetEnvironmentVariable("INTERNET_REACHABLE", null);
		}
		Assert.True(s.Popups.m_connectionErrorMessage.activeSelf);
		Assert.False(s.Popups.m_videoNotAvailable.activeSelf);
	}

	[Fact]
	public void J32_ResearchCardsShowKillsAndBonus()
	{
		// Kills are indexed by enemy type. Axehead is left at 0 to check the blocked state.
		Profile.kaijuTypeDefeated[(int)TELBELOR_GameManager.EnemyType.Knifehead] = 25;
		Profile.kaijuTypeDefeated[(int)TELBELOR_GameManager.EnemyType.Otachi] = 150;
		var enemies = new[] { TELBELOR_GameManager.EnemyType.Axehead, TELBELOR_GameManager.EnemyType.Knifehead, TELBELOR_GameManager.EnemyType.Otachi };
		var cards = new SCR_GetSetKScienceCardData[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject go = new GameObject("KCard" + i);
			go.SetActive(false);
			// The collider starts disabled, so an enabled collider later shows the card enabled
			// it.
			go.AddComponent<BoxCollider>().enabled = false;
			cards[i] = go.AddComponent<SCR_GetSetKScienceCardData>();
			cards[i].m_enemyOnCard = enemies[i];
			ShopScene.FillWidgets(cards[i]);
			cards[i].m_infoIcon = ShopScene.Node(go.transform, "Info");
			cards[i].blockedSprite = ShopScene.Node(go.transform, "Blocked");
			go.SetActive(true);
		}
		EngineLoop.Frame();
		Assert.Equal("KNIFEHEAD", cards[1].m_frontLabelName.text);
		Assert.Equal("KNIFEHEAD", cards[1].m_backLabelName.text);
		Assert.Equal("25", cards[1].m_backLabelKaijusKilled.text);
		// Worked values: 25 kills give 2% attack and defence, 150 kills give 10%, and 0 kills give
		// 0%.
		Assert.Equal("2%", cards[1].m_backLabelAttBonus.text);
		Assert.Equal("2%", cards[1].m_backLabelDefBonus.text);
		Assert.True(cards[1].m_infoIcon.activeSelf && !cards[1].blockedSprite.activeSelf && cards[1].collider.enabled);
		// The bonus stops at 10%.
		Assert.Equal("150", cards[2].m_backLabelKaijusKilled.text);
		Assert.Equal("10%", cards[2].m_backLabelAttBonus.text);
		// A kaiju never beaten stays blocked.
		Assert.Equal("0", cards[0].m_backLabelKaijusKilled.text);
		Assert.Equal("0%", cards[0].m_backLabelAttBonus.text);
		Assert.True(!cards[0].m_infoIcon.activeSelf && cards[0].blockedSprite.activeSelf && !cards[0].collider.enabled);
	}

	[Fact]
	public void J33_HangarAndProfileLabelsShowThePilotAndRobot()
	{
		Profile.playerLevel = 7;
		Profile.totalExp = 1234;
		Profile.PPD = 4321;
		// Unlocks robot index 2 and selects it, with its weapons and support items set before the
		// scene reads the profile.
		Profile.jaegersUnlockedMask |= 1 << 2;
		Profile.jaegerSelected = 2;
		Profile.hullPlatesLevel[2] = 2;
		Profile.NanoBotsAmount = 1.5f;
		Profile.AirSupportCount = 3;
		Profile.NanoBotsEquipped = 1;
		Profile.meleeWeaponLevel[(int)TELBELOR_GameManager.OrderedMeleeWeapons.RetractileSword] = 3;
		Profile.m_meleeWeaponsSelectedArray[2] = (int)TELBELOR_GameManager.OrderedMeleeWeapons.RetractileSword;
		Profile.rangeWeaponLevel[(int)TELBELOR_GameManager.ProjectileWeaponType.PlasmaCannon] = 1;
		Profile.m_rangeWeaponsSelectedArray[2] = (int)TELBELOR_GameManager.ProjectileWeaponType.PlasmaCannon;
		GM.ResetPlayerSelectionAndWeapons();
		SCR_GetSetLoccentPlayerInfo info = new ShopScene(false).Info;

		// The level is shown with two digits, "07". Level 12 below shows as "12".
		Assert.Equal("07", info.m_playerLevelLabel.text);
		Assert.Equal("1234", info.m_playerLevelProgressValue.text);
		Assert.Equal("4321", info.m_playerPPMoneyLabel.text);
		Assert.Equal("Gipsy Danger MK3", info.m_playerName.text);
		Assert.True(info.m_jaegerIcons[2].activeSelf && !info.m_jaegerIcons[0].activeSelf);
		Assert.Equal("1.5", info.m_nanoValue.text);
		Assert.Equal("0", info.m_shieldValue.text);
		Assert.Equal("3", info.m_airStrikeValue.text);
		Assert.True(info.m_nanoIcon.gameObject.activeSelf && !info.m_nanoIconOff.gameObject.activeSelf);
		Assert.True(!info.m_shieldIcon.gameObject.activeSelf && info.m_shieldIconOff.gameObject.activeSelf);
		UISprite sword = info.m_playerMeleeWeaponArray[(int)TELBELOR_GameManager.OrderedMeleeWeapons.RetractileSword];
		Assert.True(sword.gameObject.activeSelf);
		Assert.Equal(GM.GetMeleeWeaponColor((int)TELBELOR_GameManager.OrderedMeleeWeapons.RetractileSword), sword.color);
		Assert.False(info.m_playerMeleeWeaponArray[(int)TELBELOR_GameManager.OrderedMeleeWeapons.SingleBlade].gameObject.activeSelf);
		Assert.True(info.m_playerRangeWeaponArray[(int)TELBELOR_GameManager.ProjectileWeaponType.PlasmaCannon].gameObject.activeSelf);
		Assert.False(info.m_playerRangeWeaponArray[0].gameObject.activeSelf);
		// Gipsy at its base mark 3 with hull plates 2: hull 390 + 24 of 747.5, dampers 1.65, energy 16.5 of 33.
		Assert.Equal(0.5f, info.m_playerSpeed.sliderValue, 3);
		Assert.Equal(0.5f, info.m_playerPower.sliderValue, 3);
		Assert.Equal(414f / 747.5f, info.m_playerArmor.sliderValue, 3);

		// The robot card starts on Coyote Tango, owned: no price.
		Assert.Equal("Coyote Tango", info.cardPlayerName.text);
		Assert.Equal("7", info.cardSpeed.text);
		Assert.True(info.JaegerCards[0].activeSelf && !info.JaegerCards[2].activeSelf);
		Assert.Equal(string.Empty, info.cardJaegerPrice.text);

		Profile.playerLevel = 12;
		Profile.NanoBotsEquipped = 0;
		// Labels are not refreshed by themselves. UpdateProfileLabels reads the Profile again
		// after changes.
		info.UpdateProfileLabels();
		Assert.Equal("12", info.m_playerLevelLabel.text);
		Assert.True(info.m_nanoIconOff.gameObject.activeSelf);

		// No robot selected (Any): name and stat bars are Coyote Tango's, speed 7 at dampers 1.6875.
		Profile.jaegerSelected = (int)TELBELOR_GameManager.PlayerType.Any;
		info.UpdateProfileLabels();
		Assert.Equal("Coyote Tango", info.m_playerName.text);
		Assert.Equal(0.575f, info.m_playerSpeed.sliderValue, 3);
	}
}
