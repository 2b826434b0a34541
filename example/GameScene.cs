/*
 * Builds the game's whole object tree in code and returns its root. Build first makes the shared
 * pieces: the inactive prefab holder, the audio clips, both cameras and the World and UI branches.
 * It then calls the builders in an order where each later one finds by name what an earlier one
 * made. BuildPlots makes the areas, lots and prefabs that BuildShop, BuildTaps and BuildAreas look
 * up, and BuildHud makes the icons and slots that the purchase centre and adviser window wire to.
 * The static fields are set in Build and read by the private builders, and Wire binds every click
 * to a method named by a string.
 */
using UnityEngine;

/// <summary>
/// Builds the game's scene as the engine would load it: every object with the children, components
/// and fields its scripts look up, buttons wired to the game's methods, windows closed, prefabs kept
/// under an inactive holder. The tree is built under an inactive root that is activated at the end.
/// </summary>
public static class GameScene
{
	/// <summary>
	/// Host.Find walks paths from this object and Host.PathOf stops at it, so the paths players
	/// type, such as UI/Money, start below Root.
	/// </summary>
	public static GameObject Root;
	/// <summary>
	/// A plot's number is (area - 1) * PlotsPerArea + slot, so area 3 slot 2 is plot 10; the
	/// numbers run 1 to 16 and index incomes and the trails' NumberClone.
	/// </summary>
	public const int Areas = 4, PlotsPerArea = 4;

	/// <summary>
	/// Templates kept under an inactive holder and looked up by name: Counter, Building1 to
	/// Building6, AddOn1 to AddOn6, UpLeg and AdviserItem.
	/// </summary>
	static Transform prefabs;
	/// <summary>
	/// Set in Build and given to each plot, label and marker that needs both the world camera and
	/// the UI camera.
	/// </summary>
	static Camera mainCamera, uiCamera;
	static AudioClip buyClip, notMoneyClip, tapClip, upgradedClip;
	static AudioClip[] cashClips;

	public static GameObject Build()
	{
		Root = new GameObject("Scene");
		Root.SetActive(false);
		// The holder is deactivated at once, so everything later parented under it starts inactive
		// in the hierarchy even after Root is activated.
		prefabs = Obj("Prefabs", Root.transform).transform;
		prefabs.gameObject.SetActive(false);
		buyClip = new AudioClip("buy", 0.5f);
		notMoneyClip = new AudioClip("notMoney", 0.5f);
		tapClip = new AudioClip("tap", 0.3f);
		upgradedClip = new AudioClip("upgraded", 0.5f);
		cashClips = new[] { new AudioClip("cash1", 1f), new AudioClip("cash2", 1f) };

		Add<MainGame>(Obj("MainGame", Root.transform));
		// The main camera starts at the same local position as the P1 stop that BuildCamera makes.
		mainCamera = Add<Camera>(Obj("MainCamera", Root.transform, 0, 10, -10));
		mainCamera.tag = "MainCamera";
		uiCamera = Add<Camera>(Obj("UICamera", Root.transform));
		Add<UICamera>(uiCamera.gameObject);
		Transform world = Obj("World", Root.transform).transform;
		Transform ui = Obj("UI", Root.transform).transform;

		// BuildHud runs first because later builders find its objects by path: ShopCam/CashIcon in
		// BuildTaps, ShopCam/ShopIcon in BuildPurchase, Advisers/Place1 to Place3 in BuildAdviser,
		// and Money and Gems in BuildEffects.
		BuildHud(ui);
		BuildCamera(mainCamera);
		Add<UnSelectBase>(Obj("Ground", world));
		Add<CameraScened>(Add<Camera>(Obj("SceneCamera1", world, 0, 30, -30)).gameObject);
		Add<CameraScened>(Add<Camera>(Obj("SceneCamera2", world, 200, 30, -30)).gameObject);
		// BuildPlots must come before BuildShop, BuildTaps and BuildAreas, because it creates the
		// Area and Lot objects and the Counter and Building prefabs that they find by name.
		BuildPlots(world, Obj("Plots", ui).transform);
		BuildShop(world, ui);
		BuildTaps(world, ui);
		BuildAreas(world, ui);
		BuildSelectPanel(ui);
		// BuildPurchase returns the purchase component for the gem dialog, and BuildWheel later
		// reaches the same component again through ui.Find.
		BuildUseGem(ui, BuildPurchase(ui));
		BuildBooster(ui);
		// BuildAdviser runs before BuildWindows, BuildAdviserShop and BuildWheel because they all
		// hang their windows under the Adviser window. BuildAdviserShop also needs the
		// AdviserUiBuy object that BuildWindows creates.
		Adviser adviser = BuildAdviser(ui);
		BuildWindows(ui, adviser);
		BuildAdviserShop(adviser);
		BuildWheel(adviser, ui.Find("Purchase").GetComponent<purchase>());
		BuildAchievements(ui);
		BuildBizbot(ui);
		// BuildEffects finds the Sounds branch that BuildTaps created under Root, so it must stay
		// after BuildTaps.
		BuildEffects(world, ui);
		BuildInventory(ui);

		// Activation happens only after every field and button is set, so any script that starts
		// on activation finds the objects it looks up.
		Root.SetActive(true);
		// One frame runs before Build returns, so the scene has gone through its first update when
		// the caller gets it.
		Engine.Frame();
		return Root;
	}

	// MainUI's labels and icons, and the adviser slots every plot reads.
	static void BuildHud(Transform ui)
	{
		MainUI main = Add<MainUI>(ui.gameObject);
		// Money and Gems are direct children of UI, and BuildEffects and the gem marker find them
		// by those names.
		main.Monay = Label(ui, "Money");
		main.Monay.transform.localPosition = new Vector3(-300, 250, 0);
		main.MonaySecond = Label(ui, "Income");
		main.Gem = Label(ui, "Gems");
		main.Gem.transform.localPosition = new Vector3(300, 250, 0);
		main.GBonus = Obj("Bonus", ui);
		main.LbnBonus = Label(main.GBonus.transform, "Label");
		main._Shopcam = Obj("ShopCam", ui);
		main._ShopIcon = Sprite(main._Shopcam.transform, "ShopIcon", "ShopIcon").gameObject;
		main._CashIcon = Sprite(main._Shopcam.transform, "CashIcon", "CashIcon").gameObject;

		GameObject advisers = Obj("Advisers", ui);
		Add<AdviserInsert>(advisers);
		for (int i = 1; i <= 3; i++)
		{
			Sprite(advisers.transform, "Place" + i, "ChoseAdvizer_Back");
			// Sprite adds no button, so each HUD slot gets one here; BuildAdviser later adds its
			// Open call to this same button through Wire.
			Add<UIButton>(advisers.transform.Find("Place" + i).gameObject);
		}
	}

	// The game's first plot component, Shop, on a lot of its own in area 1.
	static void BuildShop(Transform world, Transform ui)
	{
		// The lot sits directly under World rather than under an Area, at local (10, 0, 30).
		GameObject lot = Obj("ShopLot", world, 10, 0, 30);
		Add<BoxCollider>(lot);
		// Plot adds the Coins object to the lot, so the Find on the next line depends on that
		// call.
		GameObject plot = Plot(ui, "Shop", lot);
		GameObject buy = plot.transform.Find("Buy").gameObject, coins = lot.transform.Find("Coins").gameObject;
		Transform main = plot.transform.Find("Main");
		Transform info = Obj("UIBase", main).transform;
		Add<UISlider>(Obj("ProgressBar", info));
		Add<UISlider>(Obj("ProgressBarLevel", info));
		Transform box = Sprite(Obj("UIAdviser", info).transform, "UIBase", "AdviserBox").transform;
		// Three slots with the BackLoader sprite, whereas the HUD slots and the select panel use
		// ChoseAdvizer_Back.
		for (int i = 1; i <= 3; i++) Sprite(box, "Place" + i, "BackLoader");
		Label(box, "Label");

		Shop shop = Add<Shop>(plot);
		Wire(buy, shop, "buy");
		UIButton upgrade = Button(info, "UpgradeButton", shop, "Upgrade");
		Add<AudioSource>(upgrade.gameObject);
		Add<UIPlaySound>(upgrade.gameObject);
		// The Test component on the upgrade button holds a reference to this Shop.
		Add<Test>(upgrade.gameObject).Base = shop;
		Button(main, "Info", shop, "UIBaseScale");
		Button(info, "AdviserButton", shop, "UIAdviserScale");
		shop._Time = Label(info, "Time");
		shop._Price = Label(info, "Price");
		shop._level = Label(info, "Level");
		shop._Money = Label(info, "Money");
		shop.camera = uiCamera;
		shop.CameraMain = mainCamera;
		shop.GBase = lot;
		shop.GSprite = coins;
		// These prefabs exist only because BuildPlots has already run; before it, Find would
		// return null and .gameObject would throw.
		shop.GConter = prefabs.Find("Counter").gameObject;
		// Shop gets its own array filled with the same six building prefabs, while the ShopNew
		// plots share one array between them.
		shop.GbaseUpdate = new GameObject[6];
		for (int k = 0; k < 6; k++) shop.GbaseUpdate[k] = prefabs.Find("Building" + (k + 1)).gameObject;
		shop.ACBuy = buyClip;
		shop.ACNotMonay = notMoneyClip;
		shop.ACTap = tapClip;
		shop.ACUpgraded = upgradedClip;
		shop.ACCash = cashClips;
		shop.place = 1;
		// 17 is the number after the sixteen ShopNew plots, numbered 1 to 16.
		shop.NumberClone = 17;
		shop.Mode = "Food";
		shop.type = "Food";
		shop.time = 2;
		shop.Manay = "7152843451209926641605000000000000000";
	}

	// The tap button that turns taps into money, the taps labels over each area and the coin trails
	// from each plot to the HUD.
	static void BuildTaps(Transform world, Transform ui)
	{
		// The end point of every coin trail sits near the world origin.
		GameObject endPoint = Obj("EndPoint", world, 0, 1, 0);
		// Sounds sits directly under Root, outside World and UI, and BuildEffects adds its _UI
		// group to it later.
		Transform sounds = Obj("Sounds", Root.transform).transform;
		Add<AudioSource>(Obj("_StartCoine", sounds)).clip = tapClip;
		Transform coin = Obj("_Coine", sounds).transform;
		for (int i = 1; i <= 3; i++) Add<AudioSource>(Obj("Coin" + i, coin)).clip = cashClips[0];

		GameObject button = Sprite(ui, "TapButton", "TapButton").gameObject;
		Add<AudioSource>(button).clip = tapClip;
		TapsAction taps = Add<TapsAction>(button);
		Wire(button, taps, "Taps");
		taps.CameraMain = mainCamera;
		taps.EndPOint = endPoint;
		// UI and objCashIcon both point to the HUD's cash icon, which BuildHud made under ShopCam.
		taps.UI = ui.Find("ShopCam/CashIcon").gameObject;
		taps.MainSound = sounds.gameObject;
		taps.objCashIcon = taps.UI;
		taps.GConter = prefabs.Find("Counter").gameObject;
		// The Counters container is a child of the tap button itself.
		taps.TsCros = Obj("Counters", button.transform).transform;
		taps.test = 0.1f;
		taps.test2 = 0.2f;

		Transform labels = Obj("Taps", ui).transform;
		for (int area = 1; area <= Areas; area++)
		{
			// BuildPlots places Area1 to Area4 under World at x 0, 100, 200 and 300.
			Transform ground = world.Find("Area" + area);
			tapsbase label = Add<tapsbase>(Label(labels, "Area" + area).gameObject);
			label.camera = uiCamera;
			label.CameraMain = mainCamera;
			label.GBase = ground.gameObject;
			// Both targets are local to the area, so area 2's CoinUp is at world x 150.
			Transform up = Obj("CoinUp", ground, 50, 8, 0).transform, over = Obj("CoinOver", ground, 0, 12, -5).transform;
			for (int slot = 1; slot <= PlotsPerArea; slot++)
			{
				// Each trail hangs two units above its own lot, for example Area2/Lot3/Trail.
				GameObject trail = Obj("Trail", ground.Find("Lot" + slot), 0, 2, 0);
				Add<ParticleSystem>(trail).startLifetime = 3;
				follower3Pos follower = Add<follower3Pos>(trail);
				// This uses the same formula as the plot number in BuildPlots, so the trail on
				// Area2/Lot3 gets 7, the same as Plot7 on that lot.
				follower.NumberClone = (area - 1) * PlotsPerArea + slot;
				follower.Place = "Pos" + area;
				follower.target1 = up;
				follower.target2 = over;
				follower.target3 = endPoint.transform;
			}
		}
	}

	/// <summary>
	/// The array is indexed by the area number itself, so entries 0 and 1 are never read;
	/// BuildAreas starts at area 2.
	/// </summary>
	static readonly string[] areaPrices = { null, null, "20000000000000000", "40000000000000000", "80000000000000000" };

	// The buttons that buy areas 2 to 4, each pinned over its area, with the overlay that covers an
	// area until the one before it is owned.
	static void BuildAreas(Transform world, Transform ui)
	{
		for (int area = 2; area <= Areas; area++)
		{
			Transform ground = world.Find("Area" + area);
			// The buy buttons sit directly under UI, named BuyArea2 to BuyArea4.
			GameObject button = Sprite(ui, "BuyArea" + area, "BuyArea").gameObject;
			Label(button.transform, "Label");
			Sprite(button.transform, "Abr", "Closed");
			Buyplace buy = Add<Buyplace>(button);
			Wire(button, buy, "Buy");
			buy.Place = area;
			buy.price = areaPrices[area];
			// The sign is local to the area, so area 3's Sign is at world x 250.
			buy.position = Obj("Sign", ground, 50, 5, 0).transform;
			buy.positionAbr = ground;
			buy.CameraMain = mainCamera;
			buy.camera = uiCamera;
		}
	}

	// MoveCamera's five stops, one over each area and the last beyond area 4, and the buttons that
	// move between them.
	static void BuildCamera(Camera camera)
	{
		MoveCamera move = Add<MoveCamera>(camera.gameObject);
		Transform stops = Obj("CameraStops", Root.transform).transform;
		// The stops are 100 apart in x, matching the Area offsets from BuildPlots, so P1 to P4
		// line up with areas 1 to 4.
		move.p1 = Obj("P1", stops, 0, 10, -10).transform;
		move.p2 = Obj("P2", stops, 100, 10, -10).transform;
		move.p3 = Obj("P3", stops, 200, 10, -10).transform;
		move.p4 = Obj("P4", stops, 300, 10, -10).transform;
		move.pEnd = Obj("PEnd", stops, 400, 10, -10).transform;
		// Root.Find("UI") works here because the UI branch exists before BuildCamera runs.
		Button(Root.transform.Find("UI"), "Left", move, "LeftPos");
		Button(Root.transform.Find("UI"), "Right", move, "RightPos");
	}

	// The panel of the selected plot: level bar, income bar, upgrade button (click, or hold to
	// repeat) and the box listing the plot's advisers.
	static void BuildSelectPanel(Transform ui)
	{
		GameObject panel = Obj("SelectBase", ui);
		SelectBase select = Add<SelectBase>(panel);
		Label(Add<UISlider>(Obj("LevelBurTop", panel.transform)).transform, "Label");
		// The upgrade bar holds the upgrade button, the adviser box and the adviser button, so
		// hiding the bar hides all three.
		Transform bar = Add<UISlider>(Obj("UPGradeBur", panel.transform)).transform;
		Label(Obj("LevelBurTop_Exem", bar).transform, "Label");
		UIButton upgrade = Button(bar, "UpgradeButton", select, "Upgrade");
		Label(upgrade.transform, "Label");
		UIButtonMessageExtended hold = Add<UIButtonMessageExtended>(upgrade.gameObject);
		// The same Upgrade method gets a second delegate list here, fired by this trigger, in
		// addition to the click wired by Button above.
		hold.trigger = UIButtonMessageExtended.Trigger.OnDoubleClick;
		hold.eventDelegates.Add(new EventDelegate(select, "Upgrade"));
		Add<AudioSource>(upgrade.gameObject).clip = upgradedClip;
		Obj("Speed", bar).SetActive(false);
		Transform box = Sprite(Obj("UIAdviser", bar).transform, "UIBase", "AdviserBox").transform;
		for (int i = 1; i <= 3; i++) Sprite(box, "Place" + i, "ChoseAdvizer_Back");
		Label(box, "Label");
		Button(bar, "AdviserButton", select, "UIAdviserScale");
		select.ParticleEffect = Obj("ParticleEffect", panel.transform);
		Add<ParticleSystem>(select.ParticleEffect);
		// UpLeg is a template under the inactive prefab holder, so its LEVEL UP label is not shown
		// where it is built.
		select._UPLEG = Obj("UpLeg", prefabs);
		Label(select._UPLEG.transform, "Label", "LEVEL UP");
	}

	// The purchase centre: its items, the panel of the chosen item and the HUD button that opens it.
	static purchase BuildPurchase(Transform ui)
	{
		GameObject window = Obj("Purchase", ui);
		window.SetActive(false);
		purchase shop = Add<purchase>(window);
		// The shop icon from the HUD opens the window, so the window can stay inactive until then.
		shop.ShopIcon = ui.Find("ShopCam/ShopIcon").gameObject;
		Wire(shop.ShopIcon, shop, "Open");
		Button(window.transform, "Close", shop, "Closed");

		GameObject panel = Obj("Item", window.transform);
		purchaseItem chosen = Add<purchaseItem>(panel);
		chosen.ItemPanel = Add<UIPanel>(panel);
		// PlaceItem's sprite has no name at build time.
		Add<purchaseItemInfo>(Sprite(panel.transform, "PlaceItem", null).gameObject);
		// The buy button calls BuyItem on the purchase window, not on the chosen-item panel, while
		// the panel's own Close calls the panel.
		chosen.UIbutton = Button(panel.transform, "ButtonBuy", shop, "BuyItem");
		Button(panel.transform, "Close", chosen, "Closed");

		Transform items = Obj("Items", window.transform).transform;
		PurchaseItem(items, chosen, "GemPack", 100, 0, 0, 0);
		PurchaseItem(items, chosen, "MoneyPack", 0, 1000000, 0, 0);
		PurchaseItem(items, chosen, "TapPack", 0, 0, 1, 0);
		// Each pack sets exactly one of the four values; GemsToCash, for example, sets only the
		// fourth, 20.
		PurchaseItem(items, chosen, "GemsToCash", 0, 0, 0, 20);
		return shop;
	}

	/// <summary>
	/// Adds one catalogue entry whose sprite name equals its object name.
	/// </summary>
	static void PurchaseItem(Transform items, purchaseItem chosen, string name, int gems, int money, int taps, int gemsToCash)
	{
		UISprite sprite = Sprite(items, name, name);
		purchaseItemInfo info = Add<purchaseItemInfo>(sprite.gameObject);
		info.SetAll(gems, money, taps, gemsToCash);
		// The click hands the entry's sprite and its info to ChoseItem, so the chosen panel learns
		// which entry was picked.
		Wire(sprite.gameObject, chosen, "ChoseItem", sprite, info);
	}

	// The profit booster: its HUD button, and the window whose buy doubles the income.
	static void BuildBooster(Transform ui)
	{
		GameObject booster = Obj("Booster", ui);
		Profitbooster boost = Add<Profitbooster>(booster);
		Add<AudioSource>(booster);
		// These two clips are made here for the booster alone, not drawn from the shared clips.
		boost.ACOpen = new AudioClip("open", 0.3f);
		boost.ACbost = new AudioClip("boost", 0.8f);
		UIButton open = Button(booster.transform, "SpeedProfit", boost, "OpenWindow");
		Label(open.transform, "Label", "Profit x2");
		// The window lives under the booster object, so a path to it is UI/Booster/ProfitBoost.
		GameObject window = Obj("ProfitBoost", booster.transform);
		window.SetActive(false);
		Button(window.transform, "ProfitBuy", boost, "ProfitBuy");
		Button(window.transform, "Close", boost, "CloseWindow");
		Add<UISlider>(Obj("BosstLoader", window.transform));
	}

	// The HUD's menu panel with its toggle, and the MainMeno and adviser shop windows with their
	// open and close buttons.
	static void BuildWindows(Transform ui, Adviser adviser)
	{
		// The Menu panel and its toggle button are siblings under UI.
		ScaleUiButton menu = Add<ScaleUiButton>(Obj("Menu", ui));
		Button(ui, "MenuButton", menu, "UIBaseScale");
		GameObject mainMeno = Obj("MainMeno", ui);
		mainMeno.SetActive(false);
		MainMeno meno = Add<MainMeno>(mainMeno);
		Button(mainMeno.transform, "Close", meno, "Closed");
		Button(ui, "OpenMainMeno", meno, "Open");
		// The adviser shop hangs under the Adviser window, so it is inactive in the hierarchy
		// whenever that window is closed, whatever its own state.
		GameObject adviserShop = Obj("AdviserUiBuy", adviser.transform);
		adviserShop.SetActive(false);
		AdviserUiBuy shop = Add<AdviserUiBuy>(adviserShop);
		Button(adviserShop.transform, "Close", shop, "Closed");
		Button(adviser.transform, "OpenAdviserShop", shop, "Open");
	}

	// The Adviser window: its three slots, the inventory of owned advisers and the item prefab; the
	// HUD's slots open it. The adviser shop and the wheel live under it, where the inventory is seen.
	static Adviser BuildAdviser(Transform ui)
	{
		GameObject window = Obj("Adviser", ui);
		window.SetActive(false);
		Adviser adviser = Add<Adviser>(window);
		for (int i = 1; i <= 3; i++)
		{
			// Button sets the sprite name to the object name, and this line replaces it with the
			// slot background.
			Button(window.transform, "Place" + i, adviser, "Seletion" + i).GetComponent<UISprite>().spriteName = "ChoseAdvizer_Back";
			// The HUD slot passes its index, 1 to 3, to Open, so the window knows which slot was
			// tapped.
			Wire(ui.Find("Advisers/Place" + i).gameObject, adviser, "Open", i);
		}
		// The inventory grid lies three levels down: Adviser/Inventori/Scroll View/UIGrid.
		adviser._AdviserHave = Obj("UIGrid", Obj("Scroll View", Obj("Inventori", window.transform).transform).transform);
		Add<UIGrid>(adviser._AdviserHave);
		Button(window.transform, "Close", adviser, "Closed");

		// The item is built under the inactive prefab holder, so it acts only as a template held
		// in PrefabItem.
		GameObject item = Obj("AdviserItem", prefabs);
		AdviserItem prefab = Add<AdviserItem>(item);
		UISprite face = Sprite(item.transform, "UISprite", null);
		// Clicking the face passes the face's own GameObject to chose.
		Wire(face.gameObject, prefab, "chose", face.gameObject);
		Label(item.transform, "Level");
		Obj("LevelFade", item.transform);
		adviser.PrefabItem = item;
		return adviser;
	}

	// The adviser shop: its items and the panel of the chosen one, whose buy adds it to the inventory.
	static void BuildAdviserShop(Adviser adviser)
	{
		// This Find depends on BuildWindows having created AdviserUiBuy under the adviser window.
		Transform shop = adviser.transform.Find("AdviserUiBuy");
		GameObject panel = Obj("Panel", shop);
		AdviserBuy chosen = Add<AdviserBuy>(panel);
		chosen.ItemPanel = Add<UIPanel>(panel);
		GameObject place = Sprite(panel.transform, "PlaceItem", null).gameObject;
		Add<AdviserInfo>(place);
		// Buy calls BuyItem on the Adviser window, not on the panel, with the PlaceItem object as
		// its argument.
		Button(panel.transform, "Buy", adviser, "BuyItem", place);

		Transform items = Obj("Items", shop).transform;
		// Chef is the only adviser offered here with mode Food; the other two use All.
		AdviserForSale(items, chosen, "Chef", 1, "Food", 1, 30, 20, 10, 10, 5, "Chef: Food shops of area 1");
		AdviserForSale(items, chosen, "Banker", 1, "All", 3, 60, 50, 20, 20, 10, "Banker: every shop of area 1");
		AdviserForSale(items, chosen, "Builder", 2, "All", 2, 20, 10, 5, 5, 2, "Builder: every shop of area 2");
	}

	// The adviser wheel: paid spins (money, 50 gems, 150 gems), the reels, the strip with the pick,
	// the catalogue it picks from, and the result window that adds the pick to the inventory.
	static void BuildWheel(Adviser adviser, purchase purchaseCenter)
	{
		GameObject window = Obj("SpinLine", adviser.transform);
		window.SetActive(false);
		Add<AudioSource>(window).clip = tapClip;
		SpinLine wheel = Add<SpinLine>(window);
		// The single curve rises in a straight line from (0, 0) to (1, 1).
		wheel.animationCurves = new System.Collections.Generic.List<AnimationCurve> { new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)) };
		wheel.purchaseCenter = purchaseCenter;
		Button(adviser.transform, "OpenWheel", wheel, "Open");
		Button(window.transform, "Close", wheel, "Closed");

		string[] icons = { "Chef", "Banker", "Builder", "Tycoon", "Mogul" };
		Transform other = Obj("Other", Obj("_Spine", window.transform).transform).transform;
		// The three reels under _Spine/Other are not stored anywhere; only the three under
		// Starters go into randomspineStarter.
		for (int i = 1; i <= 3; i++) Reel(other, "Reel" + i, icons);
		Transform starters = Obj("Starters", window.transform).transform;
		wheel.randomspineStarter = new RandomSpine[3];
		// All six reels share the one icons array, and each starts on its first entry, Chef.
		for (int i = 0; i < 3; i++) wheel.randomspineStarter[i] = Reel(starters, "Reel" + (i + 1), icons);

		UISprite pick = Sprite(other, "Pick", null);
		ChoseSpine chose = Add<ChoseSpine>(pick.gameObject);
		Wire(pick.gameObject, chose, "Adv");
		Add<AudioSource>(pick.gameObject).clip = upgradedClip;
		Add<AdviserInfo>(pick.gameObject);
		// The catalogue lists five advisers, two more than the adviser shop, and ChoseSpine gets
		// its root as MainAllAdviser.
		Transform catalogue = Obj("Catalogue", window.transform).transform;
		chose.MainAllAdviser = catalogue.gameObject;
		Catalogued(catalogue, "Chef", 1, 1, "Food", 30, 20, 10, 10, 5);
		Catalogued(catalogue, "Builder", 2, 2, "All", 20, 10, 5, 5, 2);
		Catalogued(catalogue, "Banker", 3, 1, "All", 60, 50, 20, 20, 10);
		Catalogued(catalogue, "Tycoon", 4, 3, "All", 40, 40, 30, 30, 20);
		Catalogued(catalogue, "Mogul", 5, 4, "All", 70, 60, 40, 40, 30);

		GameObject result = Obj("WindowAdviser", window.transform);
		result.SetActive(false);
		windowsAdviserInfo info = Add<windowsAdviserInfo>(result);
		info.adviser = adviser;
		Transform about = Obj("InfoAdviser", result.transform).transform;
		Label(about, "Label");
		Label(result.transform, "Label");
		Sprite(about, "iconPlace", null);
		Sprite(about, "iconMode", null);
		Label(Add<UISlider>(Obj("LoadLevel", about)).transform, "Label");
		Obj("Duplicate", result.transform);

		// The respin row starts hidden, 550 units below the window's centre.
		GameObject down = Obj("ButtonDown", window.transform, 0, -550, 0);
		down.SetActive(false);
		Label(Button(down.transform, "ReSpine", wheel, "ReSpin").transform, "Label");
		Transform get = Obj("GetAdviser", window.transform).transform;
		string[] spins = { "restert", "restertGet50", "restertGet150" };
		// L1 calls restert, L2 restertGet50 and L3 restertGet150, each through a button named
		// BtnGet.
		for (int i = 1; i <= 3; i++) Button(Obj("L" + i, get).transform, "BtnGet", wheel, spins[i - 1]);
	}

	static RandomSpine Reel(Transform parent, string name, string[] icons)
	{
		// The reel's sprite starts on the first icon, and the whole array is kept in reel.icon.
		UISprite sprite = Sprite(parent, name, icons[0]);
		Add<UIButton>(sprite.gameObject);
		Add<AudioSource>(sprite.gameObject).clip = tapClip;
		RandomSpine reel = Add<RandomSpine>(sprite.gameObject);
		reel.icon = icons;
		return reel;
	}

	/// <summary>
	/// Builds one wheel catalogue entry; its arguments come in the order star, place, unlike
	/// AdviserForSale, which takes place before mode and star.
	/// </summary>
	static void Catalogued(Transform catalogue, string name, int star, int place, string mode, int cost, int speed, int cash, int tap, int bizbot)
	{
		GameObject go = Obj(name, catalogue);
		AdviserItem item = Add<AdviserItem>(go);
		Sprite(go.transform, "UISprite", name);
		Label(go.transform, "Level");
		Obj("LevelFade", go.transform);
		item.NameSprite = name;
		item.Star = star;
		item.Place = place;
		item.Mode = mode;
		item.cost = cost;
		item.Speed = speed;
		item.cash = cash;
		item.tap = tap;
		item.Bizbot = bizbot;
		// Every catalogue entry starts with the same fixed values of Level 1, _SubLevel 2 and
		// GetLevel 1.
		item.Level = 1;
		item._SubLevel = 2;
		item.GetLevel = 1;
		// For example, Catalogued(…, "Builder", 2, 2, …) gives the Info "Builder: area 2".
		item.Info = name + ": area " + place;
	}

	// A UiEffect for each effect the game names in MainGame.EffectUi, flying to the money or the gems,
	// and the other effects: a coin flow, a sorted particle effect, a turning windmill, a marker by
	// the gems and the coming-soon label past the last area.
	static void BuildEffects(Transform world, Transform ui)
	{
		Transform sounds = Root.transform.Find("Sounds");
		Transform uiSounds = Obj("_UI", sounds).transform;
		Add<AudioSource>(Obj("_Start", uiSounds)).clip = tapClip;
		foreach (string name in new[] { "_GetCash", "_GetGem" })
		{
			Transform group = Obj(name, uiSounds).transform;
			for (int i = 1; i <= 2; i++) Add<AudioSource>(Obj("Sound" + i, group)).clip = cashClips[0];
		}
		Transform effects = Obj("Effects", ui).transform;
		Transform rise = Obj("Rise", effects, 0, 100, 0).transform, turn = Obj("Turn", effects, 0, 200, 0).transform;
		// Each name becomes both the object's name and NameEffect.
		foreach (string name in new[] { "BuyGem", "BuyTaps", "BuyMonay", "UseGem", "Reward", "BizBot", "Taps" })
		{
			GameObject go = Obj(name, effects);
			ParticleSystem particles = Add<ParticleSystem>(go);
			particles.playOnAwake = false;
			particles.duration = 1;
			particles.startLifetime = 3;
			UiEffect effect = Add<UiEffect>(go);
			effect.NameEffect = name;
			effect.target1 = rise;
			effect.target2 = turn;
			// The test is case-sensitive. BuyGem and UseGem contain "Gem" and Reward is named
			// outright, so those three fly to Gems; BuyTaps, BuyMonay, BizBot and Taps fly to
			// Money.
			effect.target3 = ui.Find(name.Contains("Gem") || name == "Reward" ? "Gems" : "Money");
			effect.SoundMain = sounds;
			effect.test = 0.1f;
			effect.test2 = 0.2f;
			effect.test3 = 0.2f;
		}

		GameObject flow = Obj("CoinFlow", world, 0, 2, 0);
		Add<ParticleSystem>(flow).startLifetime = 4;
		follower2Pos follower = Add<follower2Pos>(flow);
		// Both targets are children of the flow, so they move with it; End sits 20 units beyond
		// Bend in z.
		follower.target1 = Obj("Bend", flow.transform, 10, 3, 0).transform;
		follower.target2 = Obj("End", flow.transform, 10, 3, 20).transform;

		GameObject sparkle = Obj("Sparkle", world, 20, 5, 0);
		Add<ParticleSystem>(sparkle);
		// The sparkle and its Glow child each carry a ParticleSystem and a Renderer, so the sorter
		// sits above two renderers.
		Add<Renderer>(sparkle);
		GameObject glow = Obj("Glow", sparkle.transform);
		Add<ParticleSystem>(glow);
		Add<Renderer>(glow);
		VFXSorter sorter = Add<VFXSorter>(sparkle);
		sorter.sortingLayer = "Effects";
		sorter.sortingOrder = 5;

		Add<RotationObject>(Obj("Windmill", world, 60, 0, 40)).Rotate = RotationObject.Direct.Y;
		UiPosition marker = Add<UiPosition>(Obj("GemMarker", world));
		marker.CameraMain = mainCamera;
		marker.UI = ui.Find("Gems").gameObject;
		ComingSoon soon = Add<ComingSoon>(Label(ui, "ComingSoon", "Coming soon").gameObject);
		soon.camera = uiCamera;
		soon.CameraMain = mainCamera;
		// Beyond is at x 450, past the last camera stop at 400 and the last lot of area 4 at 380.
		soon.position = Obj("Beyond", world, 450, 5, 0).transform;
	}

	// The inventory: a database of items, the equipment that EquipItems fills at start, the Random
	// button and a slot for each kind.
	static void BuildInventory(Transform ui)
	{
		Transform inventory = Obj("Inventory", ui).transform;
		InvDatabase database = Add<InvDatabase>(Obj("Database", inventory));
		string[] names = { "Sword", "Shield", "Armor", "Helmet", "Axe" };
		// This array is parallel to names, so Axe is the second Weapon beside Sword.
		InvBaseItem.Slot[] kinds = { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Body, InvBaseItem.Slot.Head, InvBaseItem.Slot.Weapon };
		int[] lowest = { 1, 5, 10, 1, 3 }, highest = { 10, 15, 20, 5, 8 };
		for (int i = 0; i < names.Length; i++)
			database.items.Add(new InvBaseItem { id = i + 1, name = names[i], slot = kinds[i], minItemLevel = lowest[i], maxItemLevel = highest[i] });
		GameObject equipped = Obj("Equipment", inventory);
		InvEquipment equipment = Add<InvEquipment>(equipped);
		// Ids 1 and 3 are Sword and Armor from the list above; 99 is outside the ids 1 to 5 added
		// here.
		Add<EquipItems>(equipped).itemIDs = new[] { 1, 3, 99 };
		Add<EquipRandomItem>(Sprite(inventory, "Random", "Random").gameObject).equipment = equipment;
		Transform slots = Obj("Slots", inventory).transform;
		// There is one slot for each kind, named by the enum, for example Slots/Weapon.
		foreach (InvBaseItem.Slot kind in new[] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Body, InvBaseItem.Slot.Head })
		{
			GameObject go = Sprite(slots, kind.ToString(), "Slot").gameObject;
			UIEquipmentSlot slot = Add<UIEquipmentSlot>(go);
			slot.equipment = equipment;
			slot.slot = kind;
			slot.label = Label(go.transform, "Label");
		}
	}

	// The achievements window with one item of each kind, and its HUD button.
	static void BuildAchievements(Transform ui)
	{
		GameObject holder = Obj("Achievments", ui);
		Achievments achievements = Add<Achievments>(holder);
		Button(ui, "OpenAchievments", achievements, "Open");
		// The window has the same name as its holder, so its path is UI/Achievments/Achievments.
		Transform window = Obj("Achievments", holder.transform).transform;
		window.gameObject.SetActive(false);
		Button(window, "Close", achievements, "Closed");

		AchievmentsItem plots = Goal<AchievmentsItem>(window, "Plots", "Type");
		plots.need = 2; plots.Reward = 5; plots.Type = "Plots"; plots.Titel = "Landlord"; plots.Discription = "Own plots";
		// Every goal here except Plots puts its Type sprite under a BackType object.
		AchievmentsItembuyshop shops = Goal<AchievmentsItembuyshop>(window, "BuyShop", "BackType/Type");
		shops.need = 1; shops.Reward = 3; shops.Type = "Shops"; shops.Titel = "Shopper"; shops.Discription = "Buy shops";
		AchievmentsItemUpgradeClan levels = Goal<AchievmentsItemUpgradeClan>(window, "Levels", "BackType/Type");
		levels.need = 5; levels.Reward = 10; levels.Type = "Levels"; levels.Titel = "Builder"; levels.Discription = "Upgrade your shops";
		AchievmentsItemTaps taps = Goal<AchievmentsItemTaps>(window, "Taps", "BackType/Type");
		taps.need = 3; taps.Reward = 4; taps.Type = "Taps"; taps.Titel = "Tapper"; taps.Discription = "Tap for money";
		AchievmentsItemMaxMonay money = Goal<AchievmentsItemMaxMonay>(window, "Money", "BackType/Type");
		money.Reward = 20; money.Type = "Money"; money.Titel = "Tycoon"; money.Discription = "Hold money";
	}

	// A goal or offer with its type sprite, labels and claim button, wired to its GetReward.
	static T Goal<T>(Transform window, string name, string typePath) where T : MonoBehaviour, new()
	{
		GameObject go = Obj(name, window);
		string[] type = typePath.Split('/');
		// With "BackType/Type" this makes a BackType object and puts the Type sprite under it;
		// with "Type" the sprite goes straight under the goal. Only the first two segments are
		// used, and the sprite is named by the last.
		Sprite(type.Length > 1 ? Obj(type[0], go.transform).transform : go.transform, type[type.Length - 1], null);
		foreach (string label in new[] { "Titele", "Reward", "Discriptaion", "Complate" }) Label(go.transform, label);
		T goal = Add<T>(go);
		// The claim button is named ButAdward and calls GetReward on the component just added.
		Button(go.transform, "ButAdward", goal, "GetReward");
		return goal;
	}

	// Bizbot, active from the start so its Check runs each second, and its window of offers: global
	// ones, one for each area, and a bizbotItem.
	static void BuildBizbot(Transform ui)
	{
		GameObject holder = Obj("Bizbot", ui);
		Bizbot bizbot = Add<Bizbot>(holder);
		Button(ui, "OpenBizbot", bizbot, "Open");
		Transform window = Obj("Bizbot", holder.transform).transform;
		window.gameObject.SetActive(false);
		Label(window, "Titele");
		Button(window, "Close", bizbot, "Closed");

		// Each triple is the object name, then need, then _Bizbot, and all three are assigned as
		// strings.
		string[][] globals = { new[] { "Global1", "100", "1" }, new[] { "Global2", "1000000000000000000000000000000", "2" } };
		foreach (string[] offer in globals)
		{
			BizbotGlobal global = Goal<BizbotGlobal>(window, offer[0], "Back_Type/Type");
			global.need = offer[1]; global._Bizbot = offer[2]; global.Type = "Global"; global.Titel = "Bizbot"; global.Discription = "Every plot pays more";
		}
		for (int area = 1; area <= Areas; area++)
		{
			// Each area offer has the same need of 1000000 and carries its area number in _Place.
			BizbotPlace place = Goal<BizbotPlace>(window, "Area" + area, "Back_Type/Type");
			place._Place = area; place.need = 1000000; place.Type = "Area"; place.Titel = "Area " + area; place.Discription = "This area's plots pay more";
		}
		bizbotItem item = Goal<bizbotItem>(window, "Item", "Type");
		item.need = 1; item.bizbot = 2; item._Place = 1; item.Type = "Item"; item.Titel = "Diver"; item.Discription = "Bonus per diver";
	}

	/// <summary>
	/// Builds one shop entry; its values are passed to SetAll in that method's own order. Star
	/// comes first, then the fixed 1, 2, 1, then speed before cost and tap before cash.
	/// </summary>
	static void AdviserForSale(Transform items, AdviserBuy chosen, string name, int place, string mode, int star, int cost, int speed, int cash, int tap, int bizbot, string info)
	{
		UISprite sprite = Sprite(items, name, name);
		AdviserInfo adviser = Add<AdviserInfo>(sprite.gameObject);
		adviser.SetAll(star, 1, 2, 1, speed, cost, tap, cash, bizbot, place, mode, name, info);
		Wire(sprite.gameObject, chosen, "ChoseItem", sprite, adviser);
	}

	// The dialog that offers a gem upgrade when the money for a milestone level is short.
	static void BuildUseGem(Transform ui, purchase purchaseCenter)
	{
		UseGem dialog = Add<UseGem>(Obj("UseGem", ui));
		dialog.purchaseCenter = purchaseCenter;
		dialog.ACEnable = buyClip;
		dialog.ACDisbale = notMoneyClip;
		dialog.UIUseGem = Obj("Window", dialog.transform);
		dialog.UIUseGem.SetActive(false);
		Transform item = Obj("ItemBuy", dialog.UIUseGem.transform).transform;
		// Add UIPlaySound after Button, because Button is what creates the gem button.
		UIButton gem = Button(item, "ButtonGem", dialog, "UsedGem");
		Label(gem.transform, "Label");
		Add<UIPlaySound>(gem.gameObject);
		Label(Obj("PlaceItem", item).transform, "Label");
		Button(dialog.UIUseGem.transform, "Close", dialog, "Closed");
	}

	/// <summary>
	/// Both arrays are indexed by slot - 1, so slot 1 in every area is Food with time 1 and slot 4
	/// is Bank with time 12.
	/// </summary>
	static readonly string[] modes = { "Food", "Shop", "Factory", "Bank" };
	static readonly int[] cycleTimes = { 1, 3, 6, 12 };
	// Each plot's income (Manay), Plot1 to Plot16.
	static readonly string[] incomes = {
		"5000000000000000", "105000000000000000", "2205000000000000000", "46305000000000000000",
		"972405000000000000000", "20420505000000000000000", "428830605000000000000000", "9005442705000000000000000",
		"189114296805000000000000000", "3971400232905000000000000000", "83399404891005000000000000000", "1751387502711105000000000000000",
		"36779137556933205000000000000000", "772361888695597305000000000000000", "16219599662607543405000000000000000", "340611592914758411505000000000000000"
	};

	// Sixteen ShopNew plots, four to an area. Each plot's panel follows its building on the ground.
	static void BuildPlots(Transform world, Transform plots)
	{
		// Counter, the buildings and the add-ons are made here under the inactive holder, and the
		// Shop plot and the tap button reuse them later.
		GameObject counter = Obj("Counter", prefabs);
		Add<UILabel>(counter);
		GameObject[] buildings = new GameObject[6], addOns = new GameObject[6];
		for (int k = 0; k < 6; k++)
		{
			buildings[k] = Obj("Building" + (k + 1), prefabs);
			// Each building template carries a LOC child at (0, 3, -4).
			Obj("LOC", buildings[k].transform, 0, 3, -4);
			addOns[k] = Obj("AddOn" + (k + 1), prefabs);
		}
		for (int area = 1; area <= Areas; area++)
		{
			// Areas sit 100 apart in x along World.
			Transform ground = Obj("Area" + area, world, (area - 1) * 100, 0, 0).transform;
			for (int slot = 1; slot <= PlotsPerArea; slot++)
			{
				int number = (area - 1) * PlotsPerArea + slot;
				// Lots sit at x 20, 40, 60 and 80 inside their area, so Plot7 (area 2, slot 3) is
				// on a lot at world x 160.
				GameObject lot = Obj("Lot" + slot, ground, slot * 20, 0, 0);
				GameObject plot = Plot(plots, "Plot" + number, lot);
				GameObject buy = plot.transform.Find("Buy").gameObject, coins = lot.transform.Find("Coins").gameObject;
				// Each plot panel gets its own camera, inactive from the start.
				Add<Camera>(Obj("Camera", plot.transform)).gameObject.SetActive(false);

				ShopNew shop = Add<ShopNew>(plot);
				Wire(buy, shop, "buy");
				shop.camera = uiCamera;
				shop.CameraMain = mainCamera;
				shop.GBase = lot;
				shop.GSprite = coins;
				shop.GConter = counter;
				// All sixteen plots share these two arrays, so a change to one array's entries is
				// seen by every plot.
				shop.GbaseUpdate = buildings;
				shop.GAdd_on = addOns;
				shop.ACBuy = buyClip;
				shop.ACNotMonay = notMoneyClip;
				shop.ACTap = tapClip;
				shop.ACUpgraded = upgradedClip;
				shop.ACCash = cashClips;
				shop.place = area;
				shop.NumberClone = number;
				shop.Mode = modes[slot - 1];
				shop.type = modes[slot - 1];
				shop.time = cycleTimes[slot - 1];
				// number runs from 1 to 16, so the index goes from 0 to 15 across the sixteen
				// income strings.
				shop.Manay = incomes[number - 1];
			}
		}
	}

	// A plot's panel with its Buy button and Main part, and the coins over its lot.
	static GameObject Plot(Transform panels, string name, GameObject lot)
	{
		// The coins go on the world lot, while the panel and its buttons go under the UI
		// container.
		GameObject coins = Obj("Coins", lot.transform, 0, 2, 0);
		Add<ParticleSystem>(coins).duration = 0.5f;
		Add<AudioSource>(coins);
		GameObject plot = Obj(name, panels);
		Add<AudioSource>(plot);
		GameObject buy = Sprite(plot.transform, "Buy", "BuyButton").gameObject;
		Sprite(buy.transform, "Type", null);
		Label(buy.transform, "Label");
		Add<UIPlaySound>(buy);
		Transform main = Obj("Main", plot.transform).transform;
		Obj("Complate", main);
		// Speed starts inactive on every plot.
		Obj("Speed", main).SetActive(false);
		Sprite(main, "IconBase", null);
		Sprite(main, "Loader", "Loader");
		Add<AudioSource>(Obj("UpgradeSound", main)).clip = upgradedClip;
		return plot;
	}

	// ---- helpers ----

	static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		// Setting localPosition after parenting makes x, y and z relative to the parent, so
		// Obj("Sign", Area3, 50, 5, 0) ends up at world x 250.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static T Add<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }

	static UILabel Label(Transform parent, string name, string text = "")
	{
		UILabel label = Add<UILabel>(Obj(name, parent));
		label.text = text;
		return label;
	}

	static UISprite Sprite(Transform parent, string name, string spriteName)
	{
		UISprite sprite = Add<UISprite>(Obj(name, parent));
		sprite.spriteName = spriteName;
		return sprite;
	}

	/// <summary>Makes go a button whose click calls method on target with the arguments.</summary>
	static UIButton Wire(GameObject go, MonoBehaviour target, string method, params object[] args)
	{
		// An existing UIButton is reused, so a second Wire on the same object adds another
		// delegate instead of another button. The HUD slots, given a button in BuildHud and wired
		// in BuildAdviser, rely on this.
		UIButton button = go.GetComponent<UIButton>() ?? Add<UIButton>(go);
		// The extra args are stored in the delegate and handed to the method on every click.
		button.onClick.Add(new EventDelegate(target, method, args));
		return button;
	}

	static UIButton Button(Transform parent, string name, MonoBehaviour target, string method, params object[] args)
	{
		// The sprite name is the same as the object name, so for example the Close button shows
		// the sprite Close.
		return Wire(Sprite(parent, name, name).gameObject, target, method, args);
	}
}
