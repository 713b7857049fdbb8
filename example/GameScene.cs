// The game's scene, built in code as Unity would load it from the editor: every menu of the game with its
// widgets, the message box and the managers, the track, the player and the camera. The art, sounds and prefabs
// are blank placeholders. A widget is a child of its menu's Panel, named after its field; a field of a nested
// serializable object gets the owner's field name, a dot and its own (GoldPack1Button.ButtonHandler).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class GameScene
{
	private static readonly string[] CostumeNames =
	{
		"GranOriginal", "Gran", "The one and only Angry Gran.",
		"GranWonder", "Wonder Gran", "Faster than a speeding zimmer frame.",
		"GranZombie", "Zombie Gran", "Brains? She'd rather have a biscuit.",
		"GranHippy", "Hippy Gran", "Peace, love and a handbag to the face.",
		"GranBanana", "Banana Gran", "She's gone completely bananas.",
		"GranDino", "Dino Gran", "Roaring through the city.",
		"GranPenguin", "Penguin Gran", "Cool as ice.",
		"GranPanda", "Panda Gran", "Bamboo and biscuits.",
		"GranGirl", "Girl Gran", "Young at heart.",
		"GranNinja", "Ninja Gran", "Silent but deadly.",
		"GranXmas", "Xmas Gran", "Ho ho ho!",
		"GranBarbarian", "Barbarian Gran", "Conquers the high street.",
		"CaptainCuddles", "Captain Cuddles", "The hero of the care home.",
		"ArabPrince", "Arab Prince", "Running for the throne.",
		"Snowman", "Snowman", "Don't let her melt.",
		"Gingerbreadman", "Gingerbread Man", "Run, run, as fast as you can!"
	};

	public NMenuManager Menus;
	public MenuMain MainMenu;
	public MenuCostume CostumeMenu;
	public MenuAchievements AchievementsMenu;
	public MenuMoreCoins MoreCoinsMenu;
	public MenuGetJar GetJarMenu;
	public MenuDynamicAd DynamicAdMenu;
	public MenuFreeGemsInfoPanel FreeGemsInfoMenu;
	public BarbarianInfoPanel BarbarianInfoMenu;
	public AVMsgBox MessageBox;
	public AudioManager Audio;
	public InputManager Input;
	public DailyTaskManager DailyTask;
	public csGranRun Track;
	public GamePlayer Player;
	public ChavManager Chavs;
	public GameCoinManager Coins;
	public Camera Camera;

	/// <summary>Every menu, in the order the manager's fields name them.</summary>
	public List<IMenu> AllMenus = new List<IMenu>();

	public static GameScene Build()
	{
		GameScene scene = new GameScene();
		scene.BuildGame();
		scene.BuildMenus();
		return scene;
	}

	private void BuildGame()
	{
		GameObject cameraObject = new GameObject("Main Camera");
		Camera = cameraObject.AddComponent<Camera>();
		cameraObject.AddComponent<csSmoothFollow>();

		Input = new GameObject("InputManager").AddComponent<InputManager>();
		DailyTask = new GameObject("DailyTaskManager").AddComponent<DailyTaskManager>();

		GameObject audioObject = new GameObject("AudioManager");
		audioObject.AddComponent<AudioSource>();
		Audio = audioObject.AddComponent<AudioManager>();
		foreach (FieldInfo field in typeof(AudioManager).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			AudioClip clip = new AudioClip();
			clip.name = field.Name;
			field.SetValue(Audio, clip);
		}

		Track = new GameObject("GranRun").AddComponent<csGranRun>();
		Track.PowerUpPrefab = Prefab("PowerUp", false, false, true);
		Coins = new GameObject("GameCoinManager").AddComponent<GameCoinManager>();
		Coins.CoinPrefab = Prefab("Coin", false, false, true, typeof(Coin));
		Chavs = new GameObject("ChavManager").AddComponent<ChavManager>();
		Chavs.ChavPrefab = Prefab("Chav", true, false, true, typeof(Chav));

		GameObject playerObject = new GameObject("GamePlayer");
		Player = playerObject.AddComponent<GamePlayer>();
		Player.PlayerMeshPrefabs = new GameObject[CostumeNames.Length / 3];
		for (int i = 0; i < Player.PlayerMeshPrefabs.Length; i++)
		{
			Player.PlayerMeshPrefabs[i] = Prefab(CostumeNames[i * 3], true, true, false);
		}
		Player.ShadowPrefab = Prefab("Shadow", false, false, true);
		Player.WingPrefab = Prefab("Wings", true, true, false);
		Player.WingOrangePrefab = Prefab("OrangeWings", true, true, false);
		Player.ShieldPrefab = Prefab("Shield", false, false, true);
		Player.SmokeParticles = Child(playerObject, "SmokeParticles").AddComponent<ParticleSystem>();
		Player.SlideDustParticles = Child(playerObject, "SlideDustParticles").AddComponent<ParticleSystem>();
		Player.CoinParticles = Child(playerObject, "CoinParticles").AddComponent<ParticleSystem>();
		Player.PowerupStarsParticles = Child(playerObject, "PowerupStarsParticles").AddComponent<ParticleSystem>();
		Player.GranPoweredMaterial = new Material(Shader.Find("Diffuse"));
		Player.RezMaterial = new Material(Shader.Find("Diffuse"));
		Player.BoostMaterial = new Material(Shader.Find("Diffuse"));
		Player.SuperBoostMaterial = new Material(Shader.Find("Diffuse"));
	}

	private void BuildMenus()
	{
		MainMenu = Menu<MenuMain>("MainMenu", "wobbleTween");
		MainMenu.TapToPlayLabel.text = "TAP SCREEN TO PLAY!";
		MainMenu.VLabel.text = "v" + GameConstants.VersionNumber;
		MainMenu.wobbleTween = MainMenu.TitleSprite.gameObject.AddComponent<TweenScale>();
		MainMenu.wobbleTween.to = new Vector3(1.2f, 1.2f, 1f);
		MainMenu.wobbleTween.duration = 0.5f;
		MainMenu.wobbleTween.enabled = false;
		Nest(MainMenu.XmasButtonParentObject, MainMenu.Xmas12DaysButtonHandler);
		Nest(MainMenu.Xmas12DaysButtonHandler.gameObject, MainMenu.XmasDaysRemainingLabel, MainMenu.XmasPresentButtonSprite);

		IMenu options = PlainMenu("OptionsMenu", "OPTIONS");

		// These five buttons are left from an older layout: nothing reads them, so the scene has none.
		MoreCoinsMenu = Menu<MenuMoreCoins>("MoreCoinsMenu", "BronzeButton", "SilverButton", "GoldButton", "GoldTwoButton", "ResourcesButton");
		MoreCoinsMenu.TitleLabel.text = "MORE COINS";
		MoreCoinsMenu.RequiresCoinsGemsShown = true;
		foreach (MenuMoreCoins.IAPButton pack in new MenuMoreCoins.IAPButton[]
		{
			MoreCoinsMenu.GoldPack1Button, MoreCoinsMenu.GoldPack2Button, MoreCoinsMenu.GoldPack3Button, MoreCoinsMenu.GoldPack4Button,
			MoreCoinsMenu.GoldPack5Button, MoreCoinsMenu.ResourceButton, MoreCoinsMenu.GemPack1Button, MoreCoinsMenu.GemPack2Button,
			MoreCoinsMenu.GemPack3Button, MoreCoinsMenu.GemPack4Button
		})
		{
			Nest(pack.OfferBadgeParent, pack.OfferBadgeAmount, pack.OfferBadgeBackground);
		}

		AchievementsMenu = Menu<MenuAchievements>("AchievementsMenu");
		AchievementsMenu.Achievements = new MenuAchievements.AchievementTab[AchievementData.Achievements.Length];
		for (int i = 0; i < AchievementsMenu.Achievements.Length; i++)
		{
			MenuAchievements.AchievementTab tab = new MenuAchievements.AchievementTab();
			tab.ParentObject = Child(AchievementsMenu.ScrollPanel.gameObject, "Achievement" + i.ToString("00"));
			Widget<UISprite>(tab.ParentObject, "AchievementIcon");
			Widget<UILabel>(tab.ParentObject, "Title").text = AchievementData.Achievements[i].Title;
			Widget<UILabel>(tab.ParentObject, "Desc").text = AchievementData.Achievements[i].Description;
			AchievementsMenu.Achievements[i] = tab;
		}

		IMenu dailyTask = PlainMenu("DailyTaskMenu", "DAILY TASK");
		IMenu levelEnd = PlainMenu("LevelEndMenu", "LEVEL END");
		IMenu missions = PlainMenu("MissionsMenu", "MISSIONS");
		IMenu pause = PlainMenu("PauseMenu", "PAUSED");
		IMenu play = PlainMenu("PlayMenu", "HUD");
		IMenu store = PlainMenu("StoreMenu", "STORE");
		store.RequiresCoinsShown = true;

		GetJarMenu = Menu<MenuGetJar>("GetJarMenu");

		CostumeMenu = Menu<MenuCostume>("CostumeMenu");
		CostumeMenu.RequiresCoinsShown = true;
		Nest(CostumeMenu.MoneyParent, CostumeMenu.CoinLabel);
		CostumeMenu.SelectionDots.Add(Widget<UISprite>(CostumeMenu.SelectionDotGrid.gameObject, "00Dot"));
		for (int i = 0; i < CostumeNames.Length; i += 3)
		{
			GranRunCharacters.CharacterData character = (GranRunCharacters.CharacterData)typeof(GranRunCharacters).GetField(CostumeNames[i]).GetValue(CostumeMenu.Characters);
			character.Name = CostumeNames[i + 1];
			character.Description = CostumeNames[i + 2];
			character.ObjectData.AddComponent<Animation>();
			character.ObjectData.SetActive(false);
			Nest(CostumeMenu.PanelParent, character.ObjectData);
			Nest(character.ObjectData, character.UnlockedSprite);
		}

		IMenu xmas = PlainMenu("Xmas12DaysMenu", "12 DAYS OF CHRISTMAS");
		IMenu resurrection = PlainMenu("ResurrectionMenu", "RESURRECT?");

		DynamicAdMenu = Menu<MenuDynamicAd>("DynamicAdMenu");
		DynamicAdMenu.Advert.gameObject.AddComponent<UITexture>();
		Nest(DynamicAdMenu.TransformParent, DynamicAdMenu.Advert, DynamicAdMenu.CloseAdButton);

		FreeGemsInfoMenu = Menu<MenuFreeGemsInfoPanel>("FreeGemsInfoMenu");
		Nest(FreeGemsInfoMenu.ScaleParent, FreeGemsInfoMenu.FreeGemsParent, FreeGemsInfoMenu.WebWindows8DialogParent);
		Nest(FreeGemsInfoMenu.FreeGemsParent, FreeGemsInfoMenu.ButtonGetFreeGems);
		Nest(FreeGemsInfoMenu.WebWindows8DialogParent, FreeGemsInfoMenu.ButtonWebWindows8Yes, FreeGemsInfoMenu.ButtonWebWindows8No);

		BarbarianInfoMenu = Menu<BarbarianInfoPanel>("BarbarianInfoMenu");
		Nest(BarbarianInfoMenu.ScaleParent, BarbarianInfoMenu.ButtonStore, BarbarianInfoMenu.ButtonLater);

		GameObject messageBoxObject = new GameObject("MessageBox");
		MessageBox = messageBoxObject.AddComponent<AVMsgBox>();
		MessageBox.Panel = Child(messageBoxObject, "Panel");
		MessageBox.Panel.SetActive(false);
		Wire(MessageBox, MessageBox.Panel, string.Empty, new string[0]);

		// The manager comes last, so that every menu has started before it shows the first one.
		GameObject managerObject = new GameObject("NMenuManager");
		Menus = managerObject.AddComponent<NMenuManager>();
		Menus.MainMenu = MainMenu;
		Menus.OptionsMenu = options;
		Menus.MoreCoinsMenu = MoreCoinsMenu;
		Menus.AchievementsMenu = AchievementsMenu;
		Menus.DailyTaskMenu = dailyTask;
		Menus.LevelEndMenu = levelEnd;
		Menus.MissionsMenu = missions;
		Menus.PauseMenu = pause;
		Menus.PlayMenu = play;
		Menus.StoreMenu = store;
		Menus.GetJarMenu = GetJarMenu;
		Menus.CostumeMenu = CostumeMenu;
		Menus.Xmas12DaysMenu = xmas;
		Menus.ResurrectionMenu = resurrection;
		Menus.DynamicAdMenu = DynamicAdMenu;
		Menus.FreeGemsInfoMenu = FreeGemsInfoMenu;
		Menus.BarbarianInfoMenu = BarbarianInfoMenu;
		Menus.GranRun = Track;

		Menus.CoinsDisplay = Child(managerObject, "CoinsDisplay");
		Menus.CoinsLabel = Widget<UILabel>(Menus.CoinsDisplay, "CoinsLabel");
		Menus.GemsDisplay = Child(managerObject, "GemsDisplay");
		Menus.GemsLabel = Widget<UILabel>(Menus.GemsDisplay, "GemsLabel");
		Menus.NotificationPanel = Child(managerObject, "NotificationPanel");
		Menus.NotificationPanel.SetActive(false);
		Menus.NotificationTitle = Widget<UILabel>(Menus.NotificationPanel, "NotificationTitle");
		Menus.NotificationText = Widget<UILabel>(Menus.NotificationPanel, "NotificationText");
		Menus.NotificationIcon = Widget<UISprite>(Menus.NotificationPanel, "NotificationIcon");
		Menus.HUDCoinsLabel = Widget<UILabel>(play.Panel, "HUDCoinsLabel");
		Menus.HUDMultiplierLabel = Widget<UILabel>(play.Panel, "HUDMultiplierLabel");
		Menus.HUDResurrectionsLabel = Widget<UILabel>(play.Panel, "HUDResurrectionsLabel");
		Menus.StartingConsumablesPanel = Child(play.Panel, "StartingConsumablesPanel");
		Widget<UISprite>(Menus.StartingConsumablesPanel, "BoostIcon").spriteName = "boost-icon";
		Menus.ResurrectionWhiteBack = Child(play.Panel, "ResurrectionWhiteBack");
		Widget<UISprite>(Menus.ResurrectionWhiteBack, "WhiteFlash").spriteName = "white";
	}

	/// <summary>A menu on its own object, with its widgets made and wired under its Panel before it wakes.</summary>
	private T Menu<T>(string name, params string[] unwired) where T : IMenu, new()
	{
		GameObject root = new GameObject(name);
		root.SetActive(false);
		T menu = root.AddComponent<T>();
		menu.Panel = Child(root, "Panel");
		menu.Panel.SetActive(false);
		Wire(menu, menu.Panel, string.Empty, unwired);
		AllMenus.Add(menu);

		// As a scene loads, Awake comes once the fields are set.
		root.SetActive(true);
		return menu;
	}

	/// <summary>A menu of another part of the game: a panel with its title.</summary>
	private IMenu PlainMenu(string name, string title)
	{
		IMenu menu = Menu<IMenu>(name);
		Widget<UILabel>(menu.Panel, "TitleLabel").text = title;
		return menu;
	}

	/// <summary>Makes a child of the parent for each widget, object and nested serializable field of the owner.</summary>
	private static void Wire(object owner, GameObject parent, string prefix, string[] unwired)
	{
		foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type type = field.FieldType;
			string name = prefix + field.Name;
			if (field.DeclaringType.Namespace == "UnityEngine" || field.DeclaringType == typeof(IMenu) || field.Name == "Panel" || Array.IndexOf(unwired, name) >= 0)
			{
				continue;
			}

			if (type == typeof(GameObject))
			{
				field.SetValue(owner, Child(parent, name));
			}
			else if (typeof(Component).IsAssignableFrom(type))
			{
				Component widget = Add(Child(parent, name), type);
				if (widget is UISprite)
				{
					((UISprite)widget).spriteName = name;
				}
				field.SetValue(owner, widget);
			}
			else if (type.IsClass && !type.IsArray && !typeof(IEnumerable).IsAssignableFrom(type) && type.IsDefined(typeof(SerializableAttribute), false))
			{
				object nested = field.GetValue(owner) ?? Activator.CreateInstance(type);
				field.SetValue(owner, nested);
				Wire(nested, parent, name + ".", unwired);
			}
		}
	}

	private static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	private static T Widget<T>(GameObject parent, string name) where T : Component, new()
	{
		return Child(parent, name).AddComponent<T>();
	}

	/// <summary>Puts the objects of these widgets and objects under the parent.</summary>
	private static void Nest(GameObject parent, params object[] children)
	{
		foreach (object child in children)
		{
			GameObject childObject = child as GameObject ?? ((Component)child).gameObject;
			childObject.transform.parent = parent.transform;
		}
	}

	private static Component Add(GameObject gameObject, Type type)
	{
		return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(gameObject, null);
	}

	private static GameObject Prefab(string name, bool animated, bool skinned, bool rendered, Type behaviour = null)
	{
		GameObject prefab = new GameObject(name);
		if (behaviour != null)
		{
			Add(prefab, behaviour);
		}
		if (animated)
		{
			prefab.AddComponent<Animation>();
		}
		if (skinned)
		{
			Child(prefab, "Mesh").AddComponent<SkinnedMeshRenderer>();
		}
		if (rendered)
		{
			prefab.AddComponent<MeshRenderer>().material = new Material(Shader.Find("Diffuse"));
		}
		return Engine.MakePrefab(prefab);
	}
}
