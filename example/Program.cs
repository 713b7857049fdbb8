// The console host that starts the game in place of the Unity player: it builds the scene, runs the engine
// loop at a fixed 1/30 s and reads typed commands from standard input, printing the screen after each one.
//
//   tap NAME               a tap on the active button of that name
//   tap X Y                a tap on the screen at that point (pixels, origin bottom left; the screen is 600 x 1024)
//   key NAME [SECONDS]     a key pressed (Escape, Space, LeftArrow, ... Z, X), or held for that long
//   swipe left|right|up|down
//   wait SECONDS
//   open NAME              the menu manager's Display... call of that name (DisplayOptionsMenu or OptionsMenu)
//   ad SLOT URL            a house advert handed to DisplayDynamicAd
//   quit
//
// Options: --prefs FILE (where the game keeps its PlayerPrefs; angrygranrun.prefs by default), --seed N.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;

public class Host
{
	public const float FrameTime = 1f / 30f;

	public GameScene Scene;

	private StringWriter m_Log = new StringWriter();
	private int m_URLsShown = 0;

	public Host(GameScene scene)
	{
		Scene = scene;
		Engine.Log = m_Log;
	}

	public static int Main(string[] args)
	{
		string prefs = "angrygranrun.prefs";
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--prefs")
			{
				prefs = args[i + 1];
			}
			else if (args[i] == "--seed")
			{
				UnityEngine.Random.InitState(int.Parse(args[i + 1], CultureInfo.InvariantCulture));
			}
		}

		Engine.UsePlayerPrefsFile(prefs);
		Host host = new Host(GameScene.Build());
		host.Wait(FrameTime);
		Console.WriteLine(host.Screen("start"));

		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
			{
				continue;
			}
			if (line == "quit")
			{
				break;
			}
			string error = host.Run(line);
			Console.WriteLine(error ?? host.Screen(line));
		}

		// As the Unity player does when the game ends
		PlayerPrefs.Save();
		return 0;
	}

	/// <summary>Carries out one command; null when done, else what was wrong with it.</summary>
	public string Run(string line)
	{
		string[] words = line.Split(new char[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
		switch (words[0])
		{
			case "tap":
				string[] point = rest.Split(' ');
				float x, y;
				if (point.Length == 2 && float.TryParse(point[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(point[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
				{
					Tap(new Vector2(x, y));
					return null;
				}
				GameObject button = FindButton(rest);
				if (button == null)
				{
					return "no button named \"" + rest + "\" is showing";
				}
				button.SendMessage("OnClick");
				Wait(FrameTime);
				return null;

			case "key":
				string[] keyWords = rest.Split(' ');
				KeyCode key;
				if (!Enum.TryParse(keyWords[0], true, out key))
				{
					return "no key named \"" + keyWords[0] + "\"";
				}
				if (keyWords.Length > 1)
				{
					float held;
					if (!float.TryParse(keyWords[1], NumberStyles.Float, CultureInfo.InvariantCulture, out held))
					{
						return "key NAME [SECONDS]";
					}
					Engine.HoldKey(key, true);
					Wait(held);
					Engine.HoldKey(key, false);
				}
				else
				{
					Engine.PressKey(key);
					Wait(FrameTime);
				}
				return null;

			case "swipe":
				InputManager.Swipe swipe;
				if (!Enum.TryParse(rest, true, out swipe) || swipe == InputManager.Swipe.None)
				{
					return "swipe left, right, up or down";
				}
				Swipe(swipe);
				return null;

			case "wait":
				float seconds;
				if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				{
					return "wait SECONDS";
				}
				Wait(seconds);
				return null;

			case "open":
				MethodInfo display = typeof(NMenuManager).GetMethod(rest.StartsWith("Display") ? rest : "Display" + rest, Type.EmptyTypes);
				if (display == null)
				{
					return "the menu manager has no " + rest;
				}
				display.Invoke(Scene.Menus, null);
				Wait(FrameTime);
				return null;

			case "ad":
				string[] adWords = rest.Split(' ');
				if (adWords.Length != 2)
				{
					return "ad SLOT URL";
				}
				AVHouseAd advert = new AVHouseAd();
				advert.slotId = adWords[0];
				advert.adURL = adWords[1];
				advert.image = new Texture2D(300, 250);
				Scene.Menus.DisplayDynamicAd(advert);
				Wait(FrameTime);
				return null;

			default:
				return "unknown command \"" + words[0] + "\": tap, key, swipe, wait, open, ad, quit";
		}
	}

	/// <summary>Runs the engine for that long, a frame at a time.</summary>
	public void Wait(float seconds)
	{
		int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
		for (int i = 0; i < frames && !Engine.QuitRequested; i++)
		{
			Engine.Step(FrameTime);
		}
	}

	/// <summary>A finger drawn across the middle of the screen, over three frames.</summary>
	public void Swipe(InputManager.Swipe swipe)
	{
		Vector2 start = new Vector2(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f);
		float length = UnityEngine.Screen.height * 0.2f;
		Vector2 move = swipe == InputManager.Swipe.Left ? new Vector2(-length, 0f)
			: swipe == InputManager.Swipe.Right ? new Vector2(length, 0f)
			: swipe == InputManager.Swipe.Up ? new Vector2(0f, length) : new Vector2(0f, -length);

		Engine.AddTouch(start, TouchPhase.Began);
		Engine.Step(FrameTime);
		Engine.AddTouch(new Vector2(start.x + move.x / 2f, start.y + move.y / 2f), TouchPhase.Moved);
		Engine.Step(FrameTime);
		Engine.AddTouch(new Vector2(start.x + move.x, start.y + move.y), TouchPhase.Ended);
		Engine.Step(FrameTime);
	}

	/// <summary>A finger put down and lifted at a screen point (origin bottom left), over two frames.</summary>
	public void Tap(Vector2 point)
	{
		Engine.AddTouch(point, TouchPhase.Began);
		Engine.Step(FrameTime);
		Engine.AddTouch(point, TouchPhase.Ended);
		Engine.Step(FrameTime);
	}

	public GameObject FindButton(string name)
	{
		foreach (GameObject gameObject in Engine.Objects)
		{
			if (gameObject.name == name && gameObject.activeInHierarchy && gameObject.GetComponent<ButtonEventHandler>() != null)
			{
				return gameObject;
			}
		}
		return null;
	}

	/// <summary>What the player sees now: the shown menus' labels, sprites and buttons, and the rest.</summary>
	public string Screen(string command)
	{
		StringBuilder text = new StringBuilder();
		text.AppendLine("== " + command + " ==");
		foreach (IMenu menu in Scene.AllMenus)
		{
			if (menu.Panel.activeInHierarchy)
			{
				text.AppendLine("[" + menu.gameObject.name + "]" + (menu.GetType() == typeof(IMenu) ? string.Empty : " " + menu));
				Describe(menu.Panel, text);
			}
		}

		NMenuManager menus = Scene.Menus;
		if (menus.CoinsDisplay.activeInHierarchy)
		{
			text.AppendLine("coins: " + menus.CoinsLabel.text + (menus.GemsDisplay.activeInHierarchy ? "  gems: " + menus.GemsLabel.text : string.Empty));
		}
		if (Scene.MessageBox.Panel.activeInHierarchy)
		{
			text.AppendLine("[message]");
			Describe(Scene.MessageBox.Panel, text);
		}
		if (menus.NotificationPanel.activeInHierarchy)
		{
			text.AppendLine("[notification] " + menus.NotificationTitle.text + ": " + menus.NotificationText.text + " (" + menus.NotificationIcon.spriteName + ")");
		}
		if (GameData.GameState == GameState.Playing || menus.LevelEndMenu.IsPanelShowing())
		{
			stCell cell = GameData.PlayerCurrentCell;
			int index = Scene.Track.m_cells.IndexOf(cell);
			List<string> ahead = new List<string>();
			for (int i = index + 1; index >= 0 && i < Scene.Track.m_cells.Count; i++)
			{
				ahead.Add(Scene.Track.m_cells[i].CellType.ToString());
			}
			text.AppendLine(string.Format(CultureInfo.InvariantCulture,
				"[run] {0}{1} distance {2}m coins {3} score {4:N0} multiplier x{5} cell {6} {7} at {8:0.00}, then {9}{10}",
				GameData.GameState, GameData.IsInTutorial ? " (tutorial)" : string.Empty, GameData.DistanceThisRun,
				GameData.CoinsCollectedOnRun, GameData.ScoreThisRun, GameData.GetCurrentInGameMultiplier(),
				cell == null ? "-" : cell.CellType.ToString(), cell == null ? string.Empty : cell.CellDirection.ToString(),
				GameData.PlayerTimer, string.Join(" ", ahead), GameData.IsResurrectionActive ? " (wings)" : string.Empty));
			if (Scene.Player.IsDead && cell != null)
			{
				text.AppendLine("[death] " + cell.DeathReason);
			}
		}
		if (Engine.QuitRequested)
		{
			text.AppendLine("[quit] the game has quit");
		}
		for (; m_URLsShown < Engine.OpenedURLs.Count; m_URLsShown++)
		{
			text.AppendLine("[opened] " + Engine.OpenedURLs[m_URLsShown]);
		}
		foreach (string line in m_Log.ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
		{
			text.AppendLine("  log " + line);
		}
		m_Log.GetStringBuilder().Clear();
		return text.ToString().TrimEnd();
	}

	/// <summary>The active labels (with their text), sprites (with their sprite name) and buttons under a panel.</summary>
	private static void Describe(GameObject panel, StringBuilder text)
	{
		List<string> sprites = new List<string>();
		List<string> buttons = new List<string>();
		Describe(panel, panel, text, sprites, buttons);
		if (sprites.Count > 0)
		{
			text.AppendLine("  sprites: " + string.Join(", ", sprites));
		}
		if (buttons.Count > 0)
		{
			text.AppendLine("  buttons: " + string.Join(", ", buttons));
		}
	}

	private static void Describe(GameObject panel, GameObject gameObject, StringBuilder text, List<string> sprites, List<string> buttons)
	{
		foreach (GameObject child in Engine.ChildrenOf(gameObject))
		{
			if (!child.activeSelf)
			{
				continue;
			}
			string name = gameObject == panel || child.name.Contains(".") ? child.name : gameObject.name + "/" + child.name;
			UILabel label = child.GetComponent<UILabel>();
			if (label != null && label.text.Length > 0)
			{
				text.AppendLine("  " + name + ": " + label.text.Replace(Environment.NewLine, " "));
			}
			UISprite sprite = child.GetComponent<UISprite>();
			if (sprite != null)
			{
				sprites.Add(sprite.spriteName == child.name ? name : name + "=" + sprite.spriteName);
			}
			UITexture texture = child.GetComponent<UITexture>();
			if (texture != null && texture.mainTexture != null)
			{
				sprites.Add(name + " (" + texture.mainTexture.width + "x" + texture.mainTexture.height + " at " + child.transform.localPosition + ")");
			}
			if (child.GetComponent<ButtonEventHandler>() != null)
			{
				buttons.Add(name);
			}
			Describe(panel, child, text, sprites, buttons);
		}
	}
}
