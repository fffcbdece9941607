/*
 * Builds in code the menu objects the shop scripts look up: the store manager, popups with close
 * buttons, Loccent's dialogue and the hangar blocker, profile info labels and, if asked, the robot
 * bay. The bay has nine anchors, tabs, a share popup, upgrade cards and a swipe box. Node and Add
 * create objects at a slash path, or reuse ones already there, so several calls on one path share
 * an object. FillWidgets uses reflection to fill unset public Component fields. Objects are wired
 * while inactive and activated afterwards, so their scripts wake up with fields already set.
 * Static helpers swipe, click and read labels.
 */
using System.Reflection;
using UnityEngine;

// The hangar (JBay) and black market objects the shop scripts find, as the menu scene holds them.
public class ShopScene
{
	/// <summary>
	/// Indexed by robot index; each bay anchor's card gets its entry as its store id.
	/// </summary>
	public static readonly int[] JaegerStoreIds = { 0, 2080, 2081, 2082, 2083, 28072, 28073, 28074, 42422 };

	public TELBELOR_PopupInstance Popups;
	public SCR_GetSetLoccentPlayerInfo Info;
	public GameObject Blocker;
	public SCR_JBayManager Bay;

	// The object at path under root, made with its parents when missing.
	public static GameObject Node(Transform root, string path)
	{
		Transform t = root;
		foreach (string part in path.Split('/'))
		{
			Transform child = t.Find(part);
			if (child == null)
			{
				child = new GameObject(part).transform;
				child.parent = t;
			}
			t = child;
		}
		return t.gameObject;
	}

	public static T Add<T>(Transform root, string path) where T : Component
	{
		GameObject go = Node(root, path);
		T c = go.GetComponent<T>();
		// Returns the component already on the object when there is one. This lets one node take
		// several different components from separate Add calls without duplicates.
		return c != null ? c : go.AddComponent<T>();
	}

	public static T[] Many<T>(Transform root, string name, int count) where T : Component
	{
		// Nodes are named name0 to name(count - 1), each with one T.
		return MenuScene.Many(count, i => Add<T>(root, name + i));
	}

	// Every unset public widget field gets a child named after the field.
	public static void FillWidgets(Component c)
	{
		foreach (FieldInfo f in c.GetType().GetFields())
		{
			// Skips fields already set and fields that are not Components, so GameObject fields
			// stay null for the caller to set.
			if (f.GetValue(c) != null || !typeof(Component).IsAssignableFrom(f.FieldType))
				continue;
			GameObject go = Node(c.transform, f.Name);
			// A UILocalize field gets a UILabel on its object first, so the localizer has a label
			// to work on.
			if (f.FieldType == typeof(UILocalize))
				go.AddComponent<UILabel>();
			f.SetValue(c, go.AddComponent(f.FieldType));
		}
	}

	static GameObject Popup(Transform root, string name)
	{
		// The popup starts hidden, and its Close child points back at it; the static Close clicks
		// that child.
		GameObject popup = Node(root, name);
		popup.SetActive(false);
		Add<TELBELOR_ClosePopup>(popup.transform, "Close").m_popup = popup;
		return popup;
	}

	// Store, popups, Loccent's dialogue (hangar blocker) and profile labels, and the robot bay.
	public ShopScene(bool bay = true)
	{
		new GameObject("StoreManager").AddComponent<StoreManager>();
		Transform ui = new GameObject("UI").transform;
		Popups = ui.gameObject.AddComponent<TELBELOR_PopupInstance>();
		// Every GameObject field of the popup holder becomes a hidden popup named after the field.
		foreach (FieldInfo f in typeof(TELBELOR_PopupInstance).GetFields())
			if (f.FieldType == typeof(GameObject))
				f.SetValue(Popups, Popup(ui, f.Name));
		foreach (GameObject p in new[] { Popups.m_maxConsumableReached, Popups.m_confirmMarkUpgrade })
		{
			Add<UILabel>(p.transform, "Description");
			Add<UILabel>(p.transform, "Title");
		}
		// Yes closes the dialog (clearing the popup flag), then confirms.
		Add<TELBELOR_ClosePopup>(Popups.m_confirmMarkUpgrade.transform, "Yes").m_popup = Popups.m_confirmMarkUpgrade;
		Add<SCR_ConfirmMarkUpgrade>(Popups.m_confirmMarkUpgrade.transform, "Yes");
		foreach (GameObject p in new[] { Popups.m_sheildMessage, Popups.m_nanoBotMessage, Popups.m_airStrikeMessage })
			p.AddComponent<DelegateHandler>();

		// Its hangar blocker, and the story dialogue that a tutorial opens on entering the hangar.
		SCR_LoccentGetDialogue dialogue = Add<SCR_LoccentGetDialogue>(ui, "Loccent");
		// Disabled so its Start and Update wait until a test enables it.
		dialogue.enabled = false;
		Blocker = dialogue.m_jBayBlocker = Node(ui, "JBayBlocker");
		dialogue.storyDialogue = Node(ui, "Loccent/StoryDialogue");
		dialogue.messageLabelStory = Add<UILabel>(ui, "Loccent/StoryDialogue/Text").gameObject;
		dialogue.messageLabelStory.AddComponent<UILocalize>();
		Add<UILabel>(ui, "Loccent/StoryDialogue/Speaker/Label_StackerName");
		dialogue.m_chauIcon = Add<UITexture>(ui, "Loccent/StoryDialogue/Speaker/ChauIcon");
		dialogue.m_darkBackground = Node(ui, "Loccent/DarkBackground");
		dialogue.m_consumablesGlow = Node(ui, "Loccent/ConsumablesGlow");
		dialogue.storyDialogue.SetActive(false);

		GameObject info = Node(ui, "ProfileInfo");
		// Inactive while its arrays are set and FillWidgets runs, then activated so the script
		// wakes with everything in place.
		info.SetActive(false);
		Info = info.AddComponent<SCR_GetSetLoccentPlayerInfo>();
		Info.m_jaegerIcons = Objects(info.transform, "Portrait", 9);
		Info.JaegerCards = Objects(info.transform, "Card", 9);
		// One sprite per melee weapon ordered before None.
		Info.m_playerMeleeWeaponArray = Many<UISprite>(info.transform, "Melee", (int)TELBELOR_GameManager.OrderedMeleeWeapons.None);
		Info.m_playerRangeWeaponArray = Many<UISprite>(info.transform, "Ranged", 18);
		FillWidgets(Info);
		info.SetActive(true);

		if (bay)
			Bay = BuildBay();
	}

	static GameObject[] Objects(Transform root, string name, int count)
	{
		return MenuScene.Many(count, i => Node(root, name + i));
	}

	// Nine robot anchors with their store card and banner, the tab buttons and the carousel swipe.
	public static SCR_JBayManager BuildBay()
	{
		// The bay root stays inactive until its anchors, tabs, share popup and upgrade cards are
		// set.
		GameObject root = new GameObject("JBay");
		root.SetActive(false);
		SCR_JBayManager m = root.AddComponent<SCR_JBayManager>();
		m.jaegers = new GameObject[9];
		for (int i = 0; i < 9; i++)
		{
			GameObject anchor = m.jaegers[i] = Node(root.transform, "Jaeger" + i);
			SCR_GetCardOrStore card = anchor.AddComponent<SCR_GetCardOrStore>();
			card.m_jaegerIndex = (TELBELOR_GameManager.PlayerType)i;
			card.m_disaplayIndex = i;
			card.m_AndroidId = JaegerStoreIds[i];
			card.manager = m;
			card.m_purchaseBanner = Node(anchor.transform, "PurchaseBanner");
			Add<UILabel>(anchor.transform, "PurchaseBanner/PP$Banner/Label");
			// Crimson and Striker carry their gun on the centre anchor, the others on both sides.
			anchor.AddComponent<TELBELOR_WeaponAnchorConfig>().m_weaponAnchorPoint = (i == 1 || i == 4) ? TELBELOR_WeaponAnchorConfig.AnchorPointType.C : TELBELOR_WeaponAnchorConfig.AnchorPointType.L;
		}
		// Nine prefab paths, all null.
		m.m_prefabPath = new string[9];
		m.buttons = Objects(root.transform, "Tab", 6);
		foreach (GameObject b in m.buttons)
		{
			b.AddComponent<TweenAlpha>();
			b.AddComponent<BoxCollider>();
		}
		m.CardsHandler = Node(root.transform, "CardsHandler");
		m.cardBuy = Node(root.transform, "CardBuy");
		m.cardSelect = Node(root.transform, "CardSelect");
		m.cardSelected = Node(root.transform, "CardSelected");
		Add<SCR_BuyJaeger>(m.cardBuy.transform, "Buy");
		Add<SCR_SelectJaeger>(m.cardSelect.transform, "Select").manager = m;

		GameObject share = Node(root.transform, "SharePopup");
		share.SetActive(false);
		m.m_sharePopUp = share.AddComponent<SCR_PopUpManager>();
		FillWidgets(m.m_sharePopUp);
		// These four fields are GameObjects, which FillWidgets skips, so they are set by name
		// here.
		foreach (string n in new[] { "m_buttonShare", "buttonNext", "m_dialogueBoxStacker", "m_dialogueBoxChau" })
			typeof(SCR_PopUpManager).GetField(n).SetValue(m.m_sharePopUp, Node(share.transform, n));
		m.m_sharePopUp.buttonNext.AddComponent<TweenAlpha>();
		m.m_upgradeCardsHandler = UpgradeCards(root.transform);
		root.SetActive(true);

		// The swipe box is built after the root is active. It is active from 633, and the frame
		// after lets the handlers start.
		GameObject box = m.jaegerBox = Node(root.transform, "JaegerBox");
		box.SetActive(false);
		box.AddComponent<SwipeRecognizer>();
		SCR_JBaySwipeHandler swipe = box.AddComponent<SCR_JBaySwipeHandler>();
		swipe.m_AreaGestureDelegate = box.AddComponent<AreaGestureRecognizerDelegate>();
		swipe.jBayManager = root;
		swipe.m_jaegerGrid = Node(root.transform, "Grid");
		swipe.m_backButton = Node(root.transform, "Back");
		swipe.m_backButton.AddComponent<BoxCollider>();
		box.SetActive(true);
		EngineLoop.Frame();
		return m;
	}

	// The five upgrade cards (hull, core, dampers, pons, mark), hidden until the Upgrades tab shows them.
	static GameObject UpgradeCards(Transform bay)
	{
		GameObject screen = Node(bay, "Upgrades");
		screen.SetActive(false);
		// One card per id; each id also goes to the card as its store id.
		foreach (int id in new[] { 2199, 2204, 2209, 2214, 2219 })
		{
			Transform card = Node(screen.transform, "Card" + id).transform;
			SCR_UpgradesItemCard info = card.gameObject.AddComponent<SCR_UpgradesItemCard>();
			info.m_AndroidId = id;
			// But_Buy carries the label, its localizer and the click handler, which is linked back
			// to the card's info.
			Add<UILabel>(card, "But_Buy");
			Add<UILocalize>(card, "But_Buy");
			Add<SCR_UpgradesCardOnClick>(card, "But_Buy").m_upgradeInfo = info;
			foreach (string label in new[] { "Font_Resize/Label_ItemCost", "Font_Resize/Label_ItemName", "Level/Label_Level" })
				Add<UILabel>(card, label);
			Add<UILocalize>(card, "Font_Resize/Label_ItemName");
			foreach (string bar in new[] { "01 Speed/Progress Bar1", "02 Resistance/Progress Bar2", "03 Strength/Progress Bar3", "04 Special/Progress Bar4" })
			{
				Add<UISlider>(card, bar);
				Add<UISlider>(card, bar + " Upgrade");
			}
		}
		screen.AddComponent<SCR_UpgradeCardsManager>();
		return screen;
	}

	// The Weapons tab and its card row, opened by the player's click on the tab; the card prefab waits on an inactive
	// shelf, as an asset would.
	public SCR_ItemCardManager WeaponCards()
	{
		GameObject screen = new GameObject("WeaponsScreen");
		screen.SetActive(false);
		SCR_ItemCardManager cards = Add<SCR_ItemCardManager>(screen.transform, "Cards");
		GameObject shelf = new GameObject("Prefabs");
		// The shelf is inactive, so the card prefab's scripts never run there; the manager's
		// copies come from it.
		shelf.SetActive(false);
		Transform card = Node(shelf.transform, "ItemCard").transform;
		SCR_ItemCardInfo info = card.gameObject.AddComponent<SCR_ItemCardInfo>();
		info.m_meleeWeaponArray = Many<UISprite>(card, "MeleeIcon", 27);
		info.m_rangeWeaponArray = Many<UISprite>(card, "RangedIcon", 18);
		foreach (string label in new[] { "Font_Resize/Label_ItemName", "LevelIcon/Label_Level", "BuyAmmo_Button/Label_Price", "BuyAmmo_Button/Label_Ammo", "Buy_Upgrade/Font_Resize/Label_ItemCost_Value", "Buy_Upgrade/Label", "01 Speed/Title", "02 Power/Title", "03 Armor/Title" })
			Add<UILabel>(card, label);
		foreach (string text in new[] { "Buy_Upgrade/Label", "01 Speed/Title", "02 Power/Title", "03 Armor/Title" })
			Add<UILocalize>(card, text);
		foreach (string bar in new[] { "Bar1 Current", "Bar1 Next", "Bar2 Current", "Bar2 Next", "Bar3 Current", "Bar3 Next" })
			Add<UISlider>(card, "Stats/" + bar);
		Add<UITexture>(card, "Texture");
		Add<UISprite>(card, "Background Card");
		Add<BoxCollider>(card, "BuyAmmo_Button");
		Add<SCR_ItemCardOnClick>(card, "Equip_Button").m_action = SCR_ItemCardOnClick.OnClickAction.Equip;
		Add<SCR_ItemCardOnClick>(card, "Buy_Upgrade").m_action = SCR_ItemCardOnClick.OnClickAction.Purchase;
		Add<SCR_ItemCardOnClick>(card, "BuyAmmo_Button").m_action = SCR_ItemCardOnClick.OnClickAction.PurchaseAmmo;
		cards.CardPrefab = card.gameObject;
		// Tab 1 becomes the Weapons tab. Clicking it and running five frames lets the manager lay
		// out its cards.
		SCR_JBayProjectilesBtn tab = Bay.buttons[1].AddComponent<SCR_JBayProjectilesBtn>();
		tab.manager = Bay;
		tab.cardManager = cards;
		MenuScene.Click(tab);
		EngineLoop.Run(5);
		return cards;
	}

	// A swipe across the screen, dx pixels (negative: to the left), and the carousel's turn.
	public static void Swipe(float dx)
	{
		// The touch begins at (600, 300) and ends dx further on the same row: dx = -300 ends at x
		// 300. Clearing the touches and running 15 frames lets the carousel finish turning.
		Input.SetTouches(new Touch { fingerId = 1, position = new Vector2(600, 300), phase = TouchPhase.Began });
		EngineLoop.Frame();
		Input.SetTouches(new Touch { fingerId = 1, position = new Vector2(600 + dx, 300), phase = TouchPhase.Ended });
		EngineLoop.Frame();
		Input.SetTouches();
		EngineLoop.Run(15);
	}

	public static void Click(Transform root, string path)
	{
		// path is relative to root; a missing path gives a null Find and fails here.
		root.Find(path).gameObject.SendMessage("OnClick");
	}

	public static void Close(GameObject popup)
	{
		Click(popup.transform, "Close");
	}

	public static string Text(Transform root, string path)
	{
		// Reads the UILabel at path under root.
		return root.Find(path).GetComponent<UILabel>().text;
	}
}
