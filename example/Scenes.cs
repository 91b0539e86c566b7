/*
 * The game's two scenes, built in code as the scene files would hold them: 0 the main menu, 1 a
 * level. Each places the game's components once, with their inspector fields set.
 */
using UnityEngine;

public static class Scenes {

	/// <summary>
	/// These are the indices Engine loads by, and Program compares Application.loadedLevel against
	/// Level.
	/// </summary>
	public const int MainMenu = 0, Level = 1;

	/// <summary>
	/// Each index is mapped to the method that builds that scene's objects.
	/// </summary>
	public static void Register () {
		Engine.RegisterScene(MainMenu, BuildMainMenu);
		Engine.RegisterScene(Level, BuildLevel);
	}

	/// <summary>
	/// The parent is set through the transform. Passing active false creates objects that start
	/// hidden, such as Shop, Levels, GameOver and Ragdoll.
	/// </summary>
	public static GameObject Obj (string name, GameObject parent = null, bool active = true) {
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Creates a fresh object holding one component of type T and returns that component rather
	/// than the object.
	/// </summary>
	public static T Add<T> (string name, GameObject parent = null) where T : Component, new() {
		return Obj(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// A white sprite with the given alpha. The hit indicator passes 0, so its three sprites start
	/// fully transparent.
	/// </summary>
	static UISprite Sprite (string name, GameObject parent, float alpha = 1f) {
		UISprite s = Add<UISprite>(name, parent);
		s.color = new Color(1, 1, 1, alpha);
		return s;
	}

	/// <summary>
	/// UIButton and T share one object; only T is returned, and callers reach the button through
	/// its gameObject.
	/// </summary>
	static T Button<T> (string name, GameObject parent) where T : Component, new() {
		GameObject g = Obj(name, parent);
		g.AddComponent<UIButton>();
		return g.AddComponent<T>();
	}

	// A menu button: NGUI's UIButton wrapped by PauseMenu_Button, with the script it drives.
	static T MenuButton<T> (string name, GameObject parent) where T : Component, new() {
		return Button<PauseMenu_Button>(name, parent).gameObject.AddComponent<T>();
	}

	/// <summary>
	/// pixelInset is x, y, width and height in pixels. For example, Play is a 200 × 80 rectangle at
	/// (540, 300).
	/// </summary>
	static GUITexture Rect (string name, GameObject parent, float x, float y, float w, float h) {
		GUITexture t = Add<GUITexture>(name, parent);
		t.pixelInset = new Rect(x, y, w, h);
		return t;
	}

	/// <summary>
	/// The AudioSource is added to the same object as T, before T.
	/// </summary>
	static T WithAudio<T> (string name, GameObject parent = null) where T : Component, new() {
		GameObject g = Obj(name, parent);
		g.AddComponent<AudioSource>();
		return g.AddComponent<T>();
	}

	static void BuildMainMenu () {
		// Tagged Player so FindWithTag finds it, including from Program.State; the menu's player
		// has rank 3.
		GameObject player = Obj("Player");
		player.tag = "Player";
		player.AddComponent<PlayerManager>().rank = 3;
		GameObject cam = Obj("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioListener>();
		// The preview script is handed the camera component on its own object.
		Camera preview = Add<Camera>("PreviewCamera");
		preview.gameObject.AddComponent<MainMenu_PlayerPreview>().previewCamera = preview;
		WithAudio<MainMenu_ButtonAudio>("ButtonAudio");
		Add<MainMenu_Quit>("Quit");

		GameObject root = Add<UIRoot>("UI Root").gameObject;
		// Only Lobby starts active; Shop and Levels start hidden until the menu manager shows
		// their screen.
		GameObject lobby = Obj("Lobby", root), shop = Obj("Shop", root, false), levels = Obj("Levels", root, false);
		// Each screen pairs a menu state with the objects shown for it; here each state has a
		// single root object.
		Add<MainMenu_Manager>("MenuManager").screens = new[] {
			new MainMenu_Screen { state = MainMenu_Manager.MenuState.Lobby, screenElements = new[] { lobby } },
			new MainMenu_Screen { state = MainMenu_Manager.MenuState.Shop, screenElements = new[] { shop } },
			new MainMenu_Screen { state = MainMenu_Manager.MenuState.Levels, screenElements = new[] { levels } } };

		Add<MainMenu_ScoreText>("Score", lobby).gui = Add<UILabel>("ScoreLabel", lobby);
		Add<MainMenu_RankLabel>("Rank", lobby).rankField = Add<UILabel>("RankLabel", lobby);
		// Play is a GUITexture rectangle that loads scene 1 and turns red while pressed.
		LoadLevelButton play = Rect("Play", lobby, 540, 300, 200, 80).gameObject.AddComponent<LoadLevelButton>();
		play.LevelToLoad = Level;
		play.DownColor = Color.red;
		Add<GUIText>("Title", lobby).gameObject.AddComponent<MoveGUITextBy>();
		Rect("Logo", lobby, 20, 600, 100, 100).gameObject.AddComponent<MoveGUITextureBy>();
		MainMenu_RestoreIAP restore = MenuButton<MainMenu_RestoreIAP>("RestorePurchases", lobby);
		// MenuButton returns only the script, so the PauseMenu_Button on the same object is
		// fetched back for the field.
		restore.button = restore.GetComponent<PauseMenu_Button>();

		MainMenu_ShopItem item = Add<MainMenu_ShopItem>("Pistol", shop);
		item.ItemInfoName = "Pistol";
		item.ItemInfoDescription = "A light gun that fires four rounds a second.";
		MainMenu_Shop_Arrow arrow = Add<MainMenu_Shop_Arrow>("Arrow", shop);
		// The arrow's target is a separate object whose iTweenEvent is named "play".
		arrow.SwipeArrow = Add<iTweenEvent>("SwipeArrow", shop).gameObject;
		arrow.SwipeArrow.GetComponent<iTweenEvent>().tweenName = "play";
		MainMenu_WeaponSlot slot = Add<MainMenu_WeaponSlot>("WeaponSlot1", shop);
		// The equipment manager gets the single slot created above.
		Add<MainMenu_EquipmentManager>("Equipment").WeaponSlots = new[] { slot };

		MainMenu_ShopItem_InfoPopup info = Add<MainMenu_ShopItem_InfoPopup>("InfoPopup", root);
		GameObject popup = info.gameObject;
		// Two upgrade levels, each with its info sprite on a child of the info popup, which hangs
		// under the UI root rather than the shop.
		item.UpgradeLevels = new MainMenu_ShopItem_UpgradeLevel[2];
		for (int i = 0; i < 2; i++) {
			MainMenu_ShopItem_Sprite s = Add<MainMenu_ShopItem_Sprite>("PistolLevel" + i, popup);
			item.UpgradeLevels[i] = new MainMenu_ShopItem_UpgradeLevel { infoTexture = s.gameObject.AddComponent<UISprite>() };
		}
		info.ItemName = Add<UILabel>("ItemName", popup);
		info.ItemDescription = Add<UILabel>("ItemDescription", popup);
		info.CloseButton = Button<PauseMenu_Button>("InfoClose", popup);
		// The button that opens the popup sits in the shop; the one that closes it sits in the
		// popup.
		info.InfoButton = Button<PauseMenu_Button>("InfoButton", shop);

		MainMenu_WeaponSlot_BuyPopup buy = Add<MainMenu_WeaponSlot_BuyPopup>("BuyPopup", root);
		GameObject buyPanel = Obj("BuyPanel", buy.gameObject);
		// The buy panel is the popup's only menu element, and both its buttons and labels are
		// children of it.
		buy.MenuElements = new[] { buyPanel };
		buy.BuyButton = Button<PauseMenu_Button>("Buy", buyPanel);
		buy.CloseButton = Button<PauseMenu_Button>("BuyClose", buyPanel);
		buy.nameLabel = Add<UILabel>("SlotName", buyPanel);
		buy.nameText = "Weapon slot";
		buy.descriptionLabel = Add<UILabel>("SlotDescription", buyPanel);
		buy.descriptionText = "Carry a second weapon.";

		// The level entry loads scene 1, like Play in the lobby.
		MainMenu_SelectableLevel level = MenuButton<MainMenu_SelectableLevel>("Level1", levels);
		level.button = level.GetComponent<PauseMenu_Button>();
		level.levelToLoad = Level;
	}

	static void BuildLevel () {
		// These assets are built in code and shared below: the texture by all three armors, and
		// the click clip by both goal menus and the melee weapon.
		Material granny = new Material { name = "Granny" };
		Texture armorTexture = new Texture { name = "ArmorTexture" };
		AudioClip click = new AudioClip("click", 0.2f);

		// Prefabs
		GameObject ammoPack = Engine.Prefab("AmmoPack");
		ammoPack.AddComponent<Collider>().isTrigger = true;
		ammoPack.AddComponent<AmmoPackPickup>();
		ParticleEmitter particles = Engine.Prefab("BagParticles").AddComponent<ParticleEmitter>();
		// Pistol: 10 damage every 0.25 s (four shots a second, as the shop text says) with 30
		// rounds. Shotgun: 25 damage every 0.8 s with 8 rounds.
		GameObject[] guns = { Gun("Pistol", 10, 0.25f, 30), Gun("Shotgun", 25, 0.8f, 8) };
		// The three armor prefabs differ only in their effect component and share the same
		// texture.
		GameObject damageArmor = Armor("DamageArmor");
		damageArmor.AddComponent<ArmorEffect_Damage>().ArmorTexture = armorTexture;
		GameObject reflectArmor = Armor("ReflectArmor");
		reflectArmor.AddComponent<ArmorEffect_Reflect>().ArmorTexture = armorTexture;
		GameObject speedArmor = Armor("SpeedArmor");
		speedArmor.AddComponent<ArmorEffect_Speed>().ArmorTexture = armorTexture;

		Add<HUD_LoadingScreen>("LoadingScreen");
		WithAudio<MainMenu_ButtonAudio>("ButtonAudio");
		GameObject cam = Obj("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioListener>();
		cam.AddComponent<CameraLook>();
		// (0, 2, -5) equals CameraTest's default Offset from a target at the origin.
		cam.transform.position = new Vector3(0, 2, -5);
		Camera deathCam = Add<Camera>("DeathCamera");
		// The death camera and its listener start disabled; PlayerHealth reaches them through the
		// Player_DeathCamera added to this object.
		deathCam.enabled = false;
		deathCam.gameObject.AddComponent<AudioListener>().enabled = false;
		// The ragdoll object starts inactive, with its Animation disabled.
		Animation ragdoll = Obj("Ragdoll", null, false).AddComponent<Animation>();
		ragdoll.enabled = false;

		// One object holds EnemyManager, the spawn manager and the ammo controller. EnemyManager
		// sets Instance in Awake, and each EnemyController joins its list in Start.
		GameObject managers = Add<EnemyManager>("Enemies").gameObject;
		managers.AddComponent<EnemySpawnManager>();
		managers.AddComponent<AmmoPickupController>().AmmoPacks = new[] { ammoPack };
		GameObject enemy = Obj("Enemy");
		// Layer 8 is the layer the melee weapon's mask (1 << 8 = 256) selects.
		enemy.layer = 8;
		// 8 units from the origin is within EnemyWeapon's default range of 10, so once SpawnTime
		// passes the enemy shoots a player standing at the origin.
		enemy.transform.position = new Vector3(0, 0, 8);
		enemy.AddComponent<Collider>().radius = 1f;
		EnemyHealth enemyHealth = enemy.AddComponent<EnemyHealth>();
		enemy.AddComponent<EnemyController>();
		enemy.AddComponent<EnemyWeapon>();
		// The head collider is a child 1.8 units above the enemy's origin.
		enemyHealth.HeadCollider = Add<Collider>("Head", enemy);
		enemyHealth.HeadCollider.transform.localPosition = new Vector3(0, 1.8f, 0);
		// HUD_ObjectiveIcon below points at this objective at (10, 0, 20).
		TargetObjectiveHealth objective = Add<TargetObjectiveHealth>("Objective");
		objective.transform.position = new Vector3(10, 0, 20);
		// The bag's collider is a trigger; it gets the BagParticles prefab's emitter.
		Bag bag = Add<Bag>("Bag");
		bag.PickupParticles = particles;
		bag.gameObject.AddComponent<Collider>().isTrigger = true;
		bag.transform.position = new Vector3(3, 0, 3);
		// A second ammo pack is placed directly in the level. Touching it raises onAmmoPickup,
		// which only the active gun takes.
		GameObject pack = Obj("AmmoPackInLevel");
		pack.AddComponent<Collider>().isTrigger = true;
		pack.AddComponent<AmmoPackPickup>();
		pack.transform.position = new Vector3(-3, 0, 3);

		// HUD
		GameObject root = Add<UIRoot>("UI Root").gameObject;
		// The in-game controls, weapon icons and bars hang under this anchor, which DisableOnPopup
		// lists below.
		GameObject hud = Add<HUD_IngameAnchor>("HUD", root).gameObject;
		Button<FireButton>("FireButton", hud);
		Button<GUI_Controlls_AimButton>("AimButton", hud);
		Button<GUI_Controlls_WeaponSelection>("WeaponButton", hud);
		Joystick joystick = Add<Joystick>("Joystick", hud);
		joystick.radius = 100;
		// The invert checkbox sits under the UI root, outside the HUD.
		Add<SwipeLook>("SwipeLook", hud).InvertCheckBox = Add<SettingsMenu_CheckBox>("InvertCheckBox", root);
		HUD_WeaponIcon icons = Add<HUD_WeaponIcon>("WeaponIcons", hud);
		icons.iconParent = icons.gameObject;
		// Two TweenPosition components, groups 0 and 1, each lasting 0.2 s.
		for (int group = 0; group < 2; group++) {
			TweenPosition p = icons.gameObject.AddComponent<TweenPosition>();
			p.tweenGroup = group;
			p.duration = 0.2f;
		}
		// One icon root per weapon slot, each holding two levels. Index i is handed to weapon slot
		// i as weaponIconRoot further down.
		GameObject[] slotIcons = { Obj("Slot0Icons", icons.gameObject), Obj("Slot1Icons", icons.gameObject) };
		foreach (GameObject s in slotIcons) {
			for (int level = 0; level < 2; level++) {
				WeaponHUDInfo info = Add<WeaponHUDInfo>(s.name + "Level" + level, s);
				info.activeIcon = info.gameObject.AddComponent<UISprite>();
			}
		}
		// The sprites are collected only after all four WeaponHUDInfo children exist, so each info
		// gets the full set of four icons.
		UISprite[] allIcons = icons.GetComponentsInChildren<UISprite>();
		foreach (WeaponHUDInfo info in icons.GetComponentsInChildren<WeaponHUDInfo>()) info.weaponIcons = allIcons;
		UISlider armorBar = Add<UISlider>("ArmorBar", hud);
		HUD_HitIndicator hits = Add<HUD_HitIndicator>("HitIndicator", hud);
		hits.Left = Sprite("Left", hits.gameObject, 0);
		hits.Right = Sprite("Right", hits.gameObject, 0);
		hits.Bottom = Sprite("Bottom", hits.gameObject, 0);
		// Each direction sprite fades through a 0.5 s TweenAlpha.
		foreach (UISprite s in new[] { hits.Left, hits.Right, hits.Bottom }) s.gameObject.AddComponent<TweenAlpha>().duration = 0.5f;
		HUD_EnemyHealthBar bar = Add<HUD_EnemyHealthBar>("EnemyHealthBar", hud);
		bar.HealthBar = bar.gameObject.AddComponent<UISlider>();
		bar.healthBarFore = Sprite("Fore", bar.gameObject);
		bar.healthBarBack = Sprite("Back", bar.gameObject);
		// Fore and back get the same 90 × 12 scale.
		bar.healthBarFore.transform.localScale = bar.healthBarBack.transform.localScale = new Vector3(90, 12, 1);
		HUD_ObjectiveIcon marker = Add<HUD_ObjectiveIcon>("ObjectiveIcon", hud);
		marker.gui = Sprite("Marker", marker.gameObject);
		marker.Objective = objective;
		// The hitmarker starts disabled; GunController shows it through HUD_Hitmarker.Instance
		// when a shot hits.
		GUITexture hitmarker = Add<GUITexture>("Hitmarker");
		hitmarker.enabled = false;
		hitmarker.gameObject.AddComponent<HUD_Hitmarker>();

		// Pause menu and daily goals
		WithAudio<PauseMenu_OpenButton>("PauseButton", hud);
		// The HUD anchor is the only GUI anchor listed to be disabled while a popup is open.
		Add<PauseMenu_DisableOnPopup>("DisableOnPopup", root).guiAnchors = new[] { hud };
		GameObject pause = Add<PauseMenu_MenuElement>("PauseMenu", root).gameObject;
		// 0.3 s is the pause menu's DisableDelay.
		pause.GetComponent<PauseMenu_MenuElement>().DisableDelay = 0.3f;
		MenuButton<PauseMenu_CloseButton>("CloseButton", pause);
		MenuButton<PauseMenu_MainMenu>("MainMenuButton", pause);
		Add<PauseMenu_ScoreText>("PauseScore", pause).gui = Add<GUIText>("PauseScoreText", pause);
		// The goal rows come first, so on opening they refresh the goals before the bonus counts them.
		Goals("Goals", pause, false, click);
		PauseMenu_DailyBonus bonus = Add<PauseMenu_DailyBonus>("DailyBonus", pause);
		bonus.BonusText = Add<UILabel>("BonusText", bonus.gameObject);
		bonus.DefaultTexture = Sprite("BonusDefault", bonus.gameObject);
		bonus.CompletedTexture = Sprite("BonusCompleted", bonus.gameObject);

		// Death, revive and game over
		UILabel youDied = Add<UILabel>("YouDied", root);
		youDied.text = "You died";
		youDied.enabled = false;
		HUD_RevivePlayer revive = Add<HUD_RevivePlayer>("Revive", root);
		GameObject r = revive.gameObject;
		revive.RevivePlayerButton = Button<HUD_IngameButton>("ReviveButton", r);
		revive.CancelReviveButton = Button<HUD_IngameButton>("CancelReviveButton", r);
		revive.PriceText = Add<UILabel>("PriceText", r);
		revive.ReviveTimeCounter = Add<UILabel>("ReviveTimeCounter", r);
		revive.Background = Sprite("ReviveBackground", r);
		revive.NotEnoughCash = Sprite("NotEnoughCash", r);
		// NatInafKesh is the label under the "not enough cash" sprite.
		revive.NatInafKesh = Add<UILabel>("NotEnoughCashText", r);
		revive.NatInafKesh.text = "Not enough cash";
		// GameOver starts inactive and is handed to PlayerHealth as GameOverScreen. Its
		// GameOver_Score adds to the saved total_score when destroyed.
		GameObject gameOver = Obj("GameOver", root, false);
		Add<GameOver_Score>("GameOverScore", gameOver).gui = Add<UILabel>("GameOverScoreText", gameOver);
		// This button loads scene 0, the main menu.
		Rect("BackToMenu", gameOver, 540, 100, 200, 80).gameObject.AddComponent<LoadLevelButton>().LevelToLoad = MainMenu;
		// The game-over goals use disableOnTimer true; the pause menu's copy uses false.
		Goals("GameOverGoals", gameOver, true, click);

		// Player
		GameObject player = Obj("Player");
		player.tag = "Player";
		player.AddComponent<CharacterController>();
		player.AddComponent<NavMeshAgent>();
		player.AddComponent<PlayerManager>();
		PlayerHealth health = player.AddComponent<PlayerHealth>();
		health.YouDied = youDied;
		health.Ragdoll = ragdoll;
		health.MainCam = cam.GetComponent<Camera>();
		health.deathCamera = deathCam.gameObject.AddComponent<Player_DeathCamera>();
		health.deathCamera.target = player.transform;
		health.GameOverScreen = gameOver;
		ArmorSlot armorSlot = player.AddComponent<ArmorSlot>();
		// The armor slot gets the three armor prefabs and the HUD armor bar.
		armorSlot.ArmorPrefabs = new[] { damageArmor, reflectArmor, speedArmor };
		armorSlot.hudArmorBar = armorBar;
		player.AddComponent<TP_Animator>();
		player.AddComponent<TP_Motor>();
		player.AddComponent<TP_Controller>().moveJoystick = joystick;
		WeaponSelection selection = player.AddComponent<WeaponSelection>();
		player.AddComponent<Targeting>();
		Add<Renderer>("Body", player).sharedMaterial = granny;
		// Two slots are each offered both guns and given their own icon root. Only slot 0 starts
		// with a weapon, the pistol.
		selection.weaponSlots = new WeaponSlot[2];
		for (int i = 0; i < 2; i++) {
			WeaponSlot slot = Add<WeaponSlot>("Slot" + i, player);
			slot.SlotID = i;
			slot.WeaponPrefabs = guns;
			slot.weaponIconRoot = slotIcons[i];
			selection.weaponSlots[i] = slot;
		}
		selection.weaponSlots[0].WeaponPrefab = guns[0];
		GameObject meleeObject = Obj("Melee", player);
		meleeObject.AddComponent<Animation>();
		meleeObject.AddComponent<WeaponAnimator>();
		meleeObject.AddComponent<AudioSource>();
		Weapon_Melee melee = meleeObject.AddComponent<Weapon_Melee>();
		// The click clip is the melee weapon's only sound.
		melee.MeleeClips = new[] { click };
		melee.NormalAnimation = "swing";
		melee.FireAnimation = "swing2";
		melee.EnemyLayers = 1 << 8;
		// The follow camera is added once the player exists, so its target can be set.
		CameraTest follow = cam.AddComponent<CameraTest>();
		follow.target = player.transform;
	}

	/// <summary>
	/// Builds a gun prefab: an Animation, a WeaponAnimator with "fire" and "aimfire" clip names, a
	/// GunController with the given stats, and an upgrade controller.
	/// </summary>
	static GameObject Gun (string name, int damage, float rate, int ammo) {
		GameObject g = Engine.Prefab(name);
		g.AddComponent<Animation>();
		WeaponAnimator animator = g.AddComponent<WeaponAnimator>();
		animator.NormalFireAnimation = "fire";
		animator.AimFireAnimation = "aimfire";
		GunController gun = g.AddComponent<GunController>();
		gun.Damage = damage;
		gun.Rate = rate;
		gun.StartAmmo = ammo;
		g.AddComponent<WeaponUpgradeController>();
		return g;
	}

	/// <summary>
	/// Builds an armor prefab with an AudioSource and a PlayerArmor whose depleted clip lasts 1 s;
	/// the caller adds the effect.
	/// </summary>
	static GameObject Armor (string name) {
		GameObject g = Engine.Prefab(name);
		g.AddComponent<AudioSource>();
		g.AddComponent<PlayerArmor>().DepletedClip = new AudioClip("armor_depleted", 1f);
		return g;
	}

	/// <summary>
	/// Builds one goals popup. The outer object holds the menu and controller, a show button and
	/// the anchor. The anchor holds the close button, the close texture, the goal rows and the
	/// earned label.
	/// </summary>
	static void Goals (string name, GameObject parent, bool onTimer, AudioClip click) {
		GameObject g = Obj(name, parent);
		GameObject anchor = Obj(name + "Popup", g);
		DailyGoal_Menu menu = g.AddComponent<DailyGoal_Menu>();
		DailyGoal_Controller goals = g.AddComponent<DailyGoal_Controller>();
		menu.anchor = anchor;
		menu.disableOnTimer = onTimer;
		menu.showButton = Button<HUD_IngameButton>(name + "Show", g).gameObject;
		menu.closeButton = Button<HUD_IngameButton>(name + "Close", anchor).gameObject;
		GameObject close = Rect(name + "CloseTexture", anchor, 1100, 600, 80, 80).gameObject;
		close.AddComponent<DailyGoal_CloseMenu>().ClickAudio = click;
		goals.dailyGoalMenu = menu;
		// Each array is sized to DailyGoalManager.GoalCount (3), so there is one label with a
		// TweenScale, one slider and one reward label per daily goal.
		int n = DailyGoalManager.GoalCount;
		goals.ObjectiveText = new UILabel[n];
		goals.ProgressBars = new UISlider[n];
		goals.MoneyText = new UILabel[n];
		for (int i = 0; i < n; i++) {
			goals.ObjectiveText[i] = Add<UILabel>(name + "Goal" + i, anchor);
			goals.ObjectiveText[i].gameObject.AddComponent<TweenScale>();
			goals.ProgressBars[i] = Add<UISlider>(name + "Bar" + i, anchor);
			goals.MoneyText[i] = Add<UILabel>(name + "Reward" + i, anchor);
		}
		goals.earnedTotalText = Add<UILabel>(name + "Earned", anchor);
	}
}
