// The engine's part for the scenes. Unity would load them from scene files, which are not here, so
// each builder makes a scene's objects and wires the fields its scripts read. Art and sound are
// blank placeholders; the car data is this scene's own.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using RCC;
using Opsive.UltimateCharacterController.Utility;

public static class Scenes
{
	/// <summary>
	/// Index i of models, of carNames and of the car details built in Menu all describe the same
	/// car. Both arrays hold ten entries, which the Enumerable.Range(0, 10) in Menu and Range(1,
	/// 10) in Theme rely on.
	/// </summary>
	static readonly string[] models = { "Car1_Chained", "Car2_Chained3", "Car3_Chained7", "Car4_Chained2", "Car5_Chained4",
		"Car6_Chained10", "Car7_Chained6", "Car8_Chained5", "Car9_Chained8", "Car10_Chained9" };
	static readonly string[] carNames = { "Rookie", "Blaze", "Viper", "Thunder", "Falcon", "Titan", "Storm", "Rocket", "Phantom", "Dragon" };

	/// <summary>Registers the scenes, makes the objects kept across scenes and opens the menu.</summary>
	public static void Boot()
	{
		// The level counts are read inside the lambdas, so they are read each time a theme builder
		// runs rather than once here.
		Host.Register("MenuScene", Menu);
		Host.Register("LoadingScene", () => Obj("Loading").AddComponent<LoadingHandler>());
		Host.Register("Theme1", () => Theme(StaticVariables.DesertLevelsArray.Count));
		Host.Register("Theme2", () => Theme(StaticVariables.SnowLevelsArray.Count));
		// Kept runs before the first Load, so the sound and plugin objects exist before any menu
		// object is made.
		Host.Build(Kept);
		Host.Load("MenuScene");
	}

	static void Kept()
	{
		// SoundsHandler's two audio sources are non-public fields, so Set writes them by
		// reflection, while the clips are public fields assigned directly.
		GameObject sounds = Obj("SoundsHandler");
		SoundsHandler sh = sounds.AddComponent<SoundsHandler>();
		Set(sh, "_BGSoundsource", sounds.AddComponent<AudioSource>());
		Set(sh, "_EffectsSoundssource", sounds.AddComponent<AudioSource>());
		sh._BGSounds = new[] { Clip("MenuMusic"), Clip("SelectionMusic"), Clip("Theme1Music"), Clip("Theme2Music") };
		sh._ButtonSound = Clip("Button");
		sh._LFSound = Clip("LevelFail");
		sh._LCSound = Clip("LevelComplete");
		sh._Blast = Clip("Blast");

		GameObject plugins = Obj("PluginManager");
		PluginManager pm = plugins.AddComponent<PluginManager>();
		// productIds and productPrices are parallel: entry i of each is the same product and
		// matches PluginManager's product index. SetProductText reads productPrices[i] and
		// PurchaseProduct reads productIds[i], so both arrays need all ten entries.
		pm.productIds = new[] { "unlock_all_levels", "unlock_all_cars", "unlock_everything", "coins_1", "coins_2", "coins_3", "coins_4", "coins_5", "remove_ads", "third_car" };
		pm.productPrices = new[] { "$1.99", "$2.99", "$3.99", "$0.99", "$1.99", "$4.99", "$7.99", "$9.99", "$1.99", "$0.99" };
		// ShowRatePopUp shows the message only after levels 2, 5 and 9.
		pm.ratePopUp = new RatePopUp { levelNumbers = new List<int> { 2, 5, 9 }, message = "Enjoying the game? Rate it!" };
		pm.storePage = "market://details?id=com.example.game";
		pm.moreGamesPage = "market://search?q=pub:Example";
		plugins.AddComponent<MyAdsManager>();
		plugins.AddComponent<AchievementHandler>();
	}

	/// <summary>
	/// Builds the menu canvas: its pages and their buttons, the level tiles, car selection, shop,
	/// coin bar and language observers. It then points MenuHandler's fields at those objects.
	/// </summary>
	static void Menu()
	{
		GameObject canvas = Obj("Canvas");
		MenuHandler menu = canvas.AddComponent<MenuHandler>();
		// Each button is a child object named by its string. Pages start inactive, so
		// Commands.Pressable treats a button as shown only while its page is active. A name such
		// as Shop or MG can appear on several pages, and Pressable accepts any active one.
		menu.obj_Menu = Page("MenuPage", canvas, "Play", "Settings", "Store", "Shop", "SignIn", "LB", "Ach", "MG", "Rate", "RemoveAds", "UnlockAll");
		menu.obj_LS = Page("LevelSelection", canvas, "Back", "Shop", "UnlockLevels", "MG");
		menu.obj_CS = Page("CarSelection", canvas, "Back", "Shop", "Play", "FreeCash", "UnlockCars", "MG");
		menu.obj_Settings = Page("Settings", canvas, "Back", "Shop", "Credits", "Sound", "Promo", "MG");
		menu.obj_Store = Page("Store", canvas, "Back", "Shop", "UnlockLevels", "UpgradeAll", "UnlockAll", "MG");
		menu.obj_Shop = Page("Shop", canvas, "Back", "WatchVideo", "Buy1", "Buy2", "Buy3", "Buy4", "Buy5", "MG");
		menu.obj_Credits = Page("Credits", canvas, "Back", "Shop");
		menu.obj_FreeCash = Page("FreeCash", canvas, "FB", "Tweet", "Insta", "YouTube", "Video", "Close", "MG");
		// Only children that exist at this point are collected as bottom movers. Objects added
		// further down, such as SignInLabel, SoundLabel, Content or CarName, are left out. No page
		// has top movers.
		foreach (GameObject page in new[] { menu.obj_Menu, menu.obj_LS, menu.obj_CS, menu.obj_Settings, menu.obj_Store, menu.obj_Shop, menu.obj_Credits, menu.obj_FreeCash })
		{
			MenuPageAnimation anim = page.AddComponent<MenuPageAnimation>();
			anim.Title = Child(page, "Title");
			anim.BottomMoveObjs = page.transform.Cast<Transform>().Select(t => t.gameObject).Where(g => g != anim.Title).ToArray();
			anim.TopMoveObjs = new GameObject[0];
		}
		menu.obj_StorePlus = Obj("StorePlus", canvas);
		menu.btn_WatchVideo = Obj("Free500", canvas);
		// Child searches inactive descendants and returns the first one with a matching name.
		// Because each call is scoped to one page, the two UnlockAll buttons on the menu and store
		// pages stay separate.
		menu.btn_UnlockLevel_LS = Child(menu.obj_LS, "UnlockLevels");
		menu.btn_UnlockLevel_Store = Child(menu.obj_Store, "UnlockLevels");
		menu.btn_UpgradeAll_CS = Child(menu.obj_CS, "UnlockCars");
		menu.btn_UpgradeAll_Store = Child(menu.obj_Store, "UpgradeAll");
		menu.btn_UnlockAll = Child(menu.obj_Store, "UnlockAll");
		menu.btn_Rate = Child(menu.obj_Menu, "Rate");
		menu.menuunlockall = Child(menu.obj_Menu, "UnlockAll");
		menu.adsfree = Child(menu.obj_Menu, "RemoveAds");
		menu.txt_SignIn = Label("SignInLabel", menu.obj_Menu);
		menu._SoundTxt = Label("SoundLabel", menu.obj_Settings);
		menu.obj_BtnFB = Child(menu.obj_FreeCash, "FB");
		menu.obj_BtnTweet = Child(menu.obj_FreeCash, "Tweet");
		menu.obj_BtnInsta = Child(menu.obj_FreeCash, "Insta");
		menu.obj_BtnYoutube = Child(menu.obj_FreeCash, "YouTube");

		// Tiles run from Lvl1 through Lvl{iTotalLevels} inclusive under LevelSelection/Content,
		// which are the names Commands.PressTile looks up.
		menu.obj_LevelContent = Obj("Content", menu.obj_LS).transform;
		for (int n = 1; n <= StaticVariables.iTotalLevels; n++)
		{
			GameObject tile = Obj("Lvl" + n, menu.obj_LevelContent.gameObject);
			tile.AddComponent<Image>();
			LSLevelDetails details = tile.AddComponent<LSLevelDetails>();
			details._currentLevelNo = n;
			details.txt_LvlNo = Label("Number", tile);
			// Unlocked starts active. PressTile still reports a tile as locked while the
			// LevelSelection page is inactive, because it checks activeInHierarchy.
			details.obj_Unlocked = Obj("Unlocked", tile);
			details.obj_Unlocked.AddComponent<ButtonClickAnimation>();
		}

		// The handler sits on the CarSelection page, so it shares that page's active state. Cars3D
		// is a root object that starts inactive.
		CarSelectionHandler cars = menu.obj_CS.AddComponent<CarSelectionHandler>();
		cars._CarsParent = Obj("Cars3D");
		cars._CarsParent.SetActive(false);
		cars._CarsParent.AddComponent<CarSelection>()._camera = Obj("CarCamera", cars._CarsParent).AddComponent<Camera>();
		cars._Cars = models.Select(m => Obj(m, cars._CarsParent)).ToArray();
		foreach (GameObject model in cars._Cars) model.AddComponent<Collider>();
		// Worked values: car 0 gets bars 0.3/0.25/0.2, cost 0 and 2 videos. For car 3, the integer
		// division 3/3 = 1 gives a cost of 6000+1000 = 7000. Car 9 gets bars 0.93/0.925/0.92, cost
		// 18000+3000 = 21000 and 11 videos.
		cars._carDetails = Enumerable.Range(0, 10).Select(i => new CarDetails { _carName = carNames[i], _fHealthBar = 0.3f + 0.07f * i,
			_fSpeedBar = 0.25f + 0.075f * i, _fChainBar = 0.2f + 0.08f * i, CarCost = 2000 * i + 1000 * (i / 3), VideoToWatch = 2 + i }).ToArray();
		GameObject cs = menu.obj_CS;
		cars._CarName = Label("CarName", cs);
		cars._HandlingBar = Obj("HandlingBar", cs).AddComponent<Image>();
		cars._SpeedBar = Obj("SpeedBar", cs).AddComponent<Image>();
		cars._ChainBar = Obj("ChainBar", cs).AddComponent<Image>();
		cars.obj_Next = Obj("Next", cs);
		cars.obj_Prev = Obj("Prev", cs);
		cars.obj_Lock = Obj("Lock", cs);
		cars.obj_Locked = Obj("LockedPanel", cs);
		// BuyCars and BuyShare only show while LockedPanel is active. Buy, VideoUnlock,
		// ShareToUnlock and thirdcarunlock are held in no field; they exist only as names for
		// Pressable to find.
		cars.obj_BuyCars = Obj("BuyCars", cars.obj_Locked);
		cars.txt_BuyCost = Label("BuyCost", cars.obj_BuyCars);
		cars.txt_VideoCost = Label("VideoCost", cars.obj_BuyCars);
		Obj("Buy", cars.obj_BuyCars);
		Obj("VideoUnlock", cars.obj_BuyCars);
		cars.obj_BuyShare = Obj("BuyShare", cars.obj_Locked);
		cars._3rdVehicleTimer = Label("ThirdCarTimer", cars.obj_BuyShare);
		cars._3rdVehiclePrice = Label("ThirdCarPrice", cars.obj_BuyShare);
		Obj("ShareToUnlock", cars.obj_BuyShare);
		Obj("thirdcarunlock", cars.obj_BuyShare);

		// There are two StoreHandlers. The Shop one gets the coin labels, and the Store one gets
		// the same three button objects MenuHandler holds.
		StoreHandler shop = menu.obj_Shop.AddComponent<StoreHandler>();
		shop.txt_Coin1 = Label("Coin1", menu.obj_Shop);
		shop.txt_Coin2 = Label("Coin2", menu.obj_Shop);
		shop.txt_Coin3 = Label("Coin3", menu.obj_Shop);
		shop.txt_Coin4 = Label("Coin4", menu.obj_Shop);
		shop.txt_Coin5 = Label("Coin5", menu.obj_Shop);
		shop.txt_VideoCoins = Label("VideoCoins", menu.obj_Shop);
		StoreHandler store = menu.obj_Store.AddComponent<StoreHandler>();
		store.btn_UnlockLevels = menu.btn_UnlockLevel_Store;
		store.btn_Upgrades = menu.btn_UpgradeAll_Store;
		store.btn_UnlockAll = menu.btn_UnlockAll;

		// CoinBar sits directly on the canvas, outside every page, so its coin label is active
		// whenever the canvas is.
		GameObject coinBar = Obj("CoinBar", canvas);
		coinBar.AddComponent<UpdateCoinCount>()._CoinText = Label("Coins", coinBar);

		// LanguageHandler.Start gives each observer the entry at currentLanguageIndex, 0 or 1 for
		// these two-text arrays. An index past the end of an array gives an empty string.
		canvas.AddComponent<LanguageHandler>();
		GameObject logo = Obj("Logo3D");
		TextObserver logoText = logo.AddComponent<TextObserver>();
		logoText.textHolder = logo.AddComponent<TextMesh>();
		logoText.texts = new[] { "Tow Race", "Carrera de remolque" };
		UITextObserver playText = Child(menu.obj_Menu, "Play").AddComponent<UITextObserver>();
		// PlayLabel is made under the menu's Play button object, so it shows and hides with that
		// button.
		playText.textHolder = Label("PlayLabel", playText.gameObject);
		playText.texts = new[] { "PLAY", "JUGAR" };
		ImageObserver flag = Obj("Flag", menu.obj_Settings).AddComponent<ImageObserver>();
		flag.targetImg = flag.gameObject.AddComponent<Image>();
		flag.sourceSprites = new[] { new Sprite { name = "flag_en" }, new Sprite { name = "flag_es" } };
		SpriteeObserver badge = Obj("Badge3D").AddComponent<SpriteeObserver>();
		badge.targetImg = badge.gameObject.AddComponent<SpriteRenderer>();
		badge.sourceSprites = new[] { new Sprite { name = "badge_en" }, new Sprite { name = "badge_es" } };
	}

	/// <summary>A level scene: desert (Theme1) or snow (Theme2), with one root per level of its biome.</summary>
	static void Theme(int levels)
	{
		// LevelManager gets one inactive root per level, numbered from 1. GameManager also starts
		// inactive and holds GameController with its ten car prefabs, Car1 to Car10.
		LevelManager manager = Obj("LevelManager").AddComponent<LevelManager>();
		manager._Levels = Enumerable.Range(1, levels).Select(Level).ToArray();
		manager.obj_GameManager = Obj("GameManager");
		manager.obj_GameManager.SetActive(false);
		GameController game = manager.obj_GameManager.AddComponent<GameController>();
		game._cars = Enumerable.Range(1, 10).Select(Car).ToArray();
		game.obj_CoinParticle = Host.Prefab(Obj("CoinParticle"));
		Obj("Main Camera").AddComponent<RCC_Camera>();
		Obj("Timer").AddComponent<GameTimerHandler>();

		GameObject canvas = Obj("Canvas");
		UIHandler ui = canvas.AddComponent<UIHandler>();
		// Pause is a plain canvas child, separate from PausePanel, so Pressable finds it whenever
		// the canvas is active.
		Obj("Pause", canvas);
		ui.obj_Pause = Page("PausePanel", canvas, "Resume", "Retry", "Home", "Sound", "Free500", "MG");
		ui._SoundTxt = Label("SoundLabel", ui.obj_Pause);
		ui.obj_Instruction = Page("Instruction", canvas, "Ok");
		ui.obj_RetriveLevel = Page("Revive", canvas, "Resume", "Cancel");
		// RatePopUp has no buttons, only its Title label.
		ui.obj_Ratepopup = Page("RatePopUp", canvas);
		ui._cointoAddParent = Obj("CoinPopup", canvas);
		ui._cointoAddParent.SetActive(false);
		ui._cointoAdd = Label("CoinToAdd", ui._cointoAddParent);

		ui.obj_LF = Page("LevelFail", canvas, "Retry", "Home", "MG", "Free500", "UnlockAll", "Play");
		// Only Retry, Home and UnlockAll are moved. Play is held separately as btn_Play, and MG
		// and Free500 are left in place.
		LevelFailAnimation fail = ui.obj_LF.AddComponent<LevelFailAnimation>();
		fail.Title = Child(ui.obj_LF, "Title");
		fail.btn_Play = Child(ui.obj_LF, "Play");
		fail.BottomMoveObjs = new[] { Child(ui.obj_LF, "Retry"), Child(ui.obj_LF, "Home"), Child(ui.obj_LF, "UnlockAll") };
		fail.txt_TimeVal = Label("Time", ui.obj_LF);
		fail.txt_RewardsVal = Label("Rewards", ui.obj_LF);

		ui.obj_LC = Page("LevelComplete", canvas, "Next", "Retry", "Home", "MG", "Free500", "2X", "Like", "Share", "UnlockAll", "Play");
		LevelCompleteAnimation complete = ui.obj_LC.AddComponent<LevelCompleteAnimation>();
		complete.Title = Child(ui.obj_LC, "Title");
		complete.btn_Play = Child(ui.obj_LC, "Play");
		// 2X is kept as btn_Rewards. On this page Next is moved as well.
		complete.btn_Rewards = Child(ui.obj_LC, "2X");
		complete.BottomMoveObjs = new[] { Child(ui.obj_LC, "Next"), Child(ui.obj_LC, "Retry"), Child(ui.obj_LC, "Home"), Child(ui.obj_LC, "UnlockAll") };
		complete.txt_TimeVal = Label("Time", ui.obj_LC);
		complete.txt_RewardsVal = Label("Rewards", ui.obj_LC);
		// These are the same UnlockAll objects that sit in the two bottom-mover arrays.
		ui.unlockall = new[] { Child(ui.obj_LF, "UnlockAll"), Child(ui.obj_LC, "UnlockAll") };
	}

	/// <summary>A level root: start point, waypoints, then the track's triggers in the order they are met.</summary>
	static GameObject Level(int n)
	{
		// The root starts inactive. The start point is placed at x = 100·n, for example (300, 0,
		// 0) for level 3.
		GameObject root = Obj("Level" + n);
		root.SetActive(false);
		LevelData data = root.AddComponent<LevelData>();
		data._PlayerPos = Obj("Start", root).transform;
		data._PlayerPos.position = new Vector3(100 * n, 0, 0);
		data._navContainer = Obj("Waypoints", root).AddComponent<RCC_AIWaypointsContainer>();
		string[] track = { "Coin", "CheckPoint", "Coin", "Coin", "CheckPoint", "Coin", "EndPoint" };
		for (int i = 0; i < track.Length; i++)
		{
			GameObject trigger = Obj(track[i], root);
			trigger.tag = track[i];
			// Triggers are laid out every 50 units along z, from the first Coin at z = 50 to
			// EndPoint at z = 350. Each tag equals its name, which is what Commands.Hit matches
			// on.
			trigger.transform.position = new Vector3(0, 0, 50 * (i + 1));
			trigger.AddComponent<Collider>();
		}
		// EndPoint occurs once in track, so Child finds that one trigger.
		EndPointScript end = Child(root, "EndPoint").AddComponent<EndPointScript>();
		end.blastobj = Obj("Blasts", end.gameObject).transform;
		for (int i = 0; i < 3; i++) Obj("Blast" + i, end.blastobj.gameObject);
		end._FireWorksPrefab = Host.Prefab(Obj("Fireworks"));
		return root;
	}

	/// <summary>A car prefab: the player car, the chain link and the AI car it is chained to.</summary>
	static GameObject Car(int n)
	{
		// The player car stays at the root's local origin, and the AI car is placed 8 units ahead
		// along z. The Chain object sits between them in child order and carries the script that
		// Commands' break command signals.
		GameObject root = Host.Prefab(Obj("Car" + n));
		CarController player = Vehicle("PlayerCar", root);
		Obj("CameraPivot", player.gameObject).AddComponent<CameraRotationScripts>();
		GameObject link = Obj("Chain", root);
		link.AddComponent<CharacterJoint>();
		link.AddComponent<JointBrokenScript>();
		link.AddComponent<Rigidbody>();
		CarController ai = Vehicle("CarAI", root);
		// Commands.Hit picks the first CarController whose isAICar is false, so only the player
		// car may leave it unset.
		ai.isAICar = true;
		ai.gameObject.AddComponent<RCC_AICarController>();
		ai.transform.localPosition = new Vector3(0, 0, 8);
		return root;
	}

	static CarController Vehicle(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent);
		CarController car = go.AddComponent<CarController>();
		go.AddComponent<RCC_CarControllerV3>();
		go.AddComponent<Rigidbody>();
		// Each vehicle's Fire child starts inactive.
		car.obj_FireEffects = Obj("Fire", go);
		car.obj_FireEffects.SetActive(false);
		return car;
	}

	/// <summary>An inactive page with a title and one child object per button.</summary>
	static GameObject Page(string name, GameObject parent, params string[] buttons)
	{
		// Title is made first, so it is the page's first child and the one Child(page, "Title")
		// returns.
		GameObject page = Obj(name, parent);
		page.SetActive(false);
		Label("Title", page).text = name;
		foreach (string button in buttons) Obj(button, page);
		return page;
	}

	/// <summary>
	/// A null parent leaves the object at the scene root.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	static Text Label(string name, GameObject parent) { return Obj(name, parent).AddComponent<Text>(); }
	/// <summary>
	/// The search includes the parent itself and inactive objects. First throws
	/// InvalidOperationException when no name matches, so a misspelled name stops the builder.
	/// </summary>
	static GameObject Child(GameObject parent, string name) { return parent.GetComponentsInChildren<Transform>(true).First(t => t.name == name).gameObject; }
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }
	static void Set(object target, string field, object value)
	{
		// Only non-public instance fields declared on the target's own type are found. A wrong
		// name makes GetField return null, and SetValue then throws.
		target.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(target, value);
	}
}
