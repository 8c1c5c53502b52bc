// The example host: does the engine's part for the game. It loads scene 0 as the player does (or
// the scene given by --scene N), builds each scene Application.LoadLevel asks for (Scenes.cs) and
// runs the frame loop at 30 frames a second on a 1024 x 768 screen, with input typed one command a line:
//   press X Y | move X Y | release | tap X Y | key NAME | type TEXT | wait SECONDS
// Screen points are pixels from the bottom left. After each command it prints a status line.
// PlayerPrefs are kept in the folder given by --save (default ./save).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
	static Vector2 mouse;
	static bool held;

	public static void Main(string[] args)
	{
		int at = Array.IndexOf(args, "--save"), scene = Array.IndexOf(args, "--scene");
		Start(at >= 0 && at + 1 < args.Length ? args[at + 1] : "save", scene >= 0 && scene + 1 < args.Length ? int.Parse(args[scene + 1]) : 0);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
				continue;
			Run(line);
			Console.WriteLine(Status());
		}
		if (!Engine.QuitRequested)
			PlayerPrefs.Save();
	}

	/// <summary>Starts the engine afresh with its saves in the given folder and loads the first scene.</summary>
	public static void Start(string saveFolder, int scene = 0)
	{
		Engine.Reset(saveFolder);
		Engine.SceneBuilder = Scenes.Build;
		Time.deltaTime = 1f / 30f;
		Screen.width = 1024;
		Screen.height = 768;
		mouse = Vector2.zero;
		held = false;
		Engine.LoadScene(scene);
	}

	/// <summary>Runs one input command.</summary>
	public static void Run(string command)
	{
		string[] p = command.Trim().Split(new[] { ' ' }, 2);
		string rest = p.Length > 1 ? p[1] : "";
		switch (p[0])
		{
			case "press": Point(rest); held = true; Frames(1); break;
			case "move": Point(rest); held = true; Frames(1); break;
			case "release": held = false; Frames(1); break;
			case "tap": Point(rest); held = true; Frames(1); held = false; Frames(1); break;
			case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest, true)); Frames(1); break;
			case "type": Input.Type(rest); Frames(1); break;
			case "wait": Frames((int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) * 30)); break;
			default: Console.WriteLine("unknown command: " + command); break;
		}
	}

	static void Point(string xy)
	{
		string[] n = xy.Split(' ');
		mouse = new Vector2(float.Parse(n[0], CultureInfo.InvariantCulture), float.Parse(n[1], CultureInfo.InvariantCulture));
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.QuitRequested; i++)
		{
			Input.SetMouse(mouse, held);
			Engine.Frame();
		}
	}

	/// <summary>The scene, hearts, diamonds, map level, sublevel, throws, score and the screens that are up
	/// (scene 3: the menu's part or the game, scene 4: the ball's position).</summary>
	public static string Status()
	{
		if (Application.loadedLevel == 3 && Scenes.StartMenu)
			return MenuStatus();
		if (Application.loadedLevel == 4 && Scenes.Ball)
			return "[scene 4 | ball " + (int)Scenes.Ball.transform.position.x + " " + (int)Scenes.Ball.transform.position.y + "]";
		if (Application.loadedLevel != 1 || !Scenes.Map)
			return "[scene " + Application.loadedLevel + "]";
		LoadLevel game = Scenes.Game;
		bool playing = game.gameObject.activeSelf;
		List<string> up = new List<string>();
		if (Scenes.LevelInfo.gameObject.activeSelf && Scenes.LevelInfo.Showing) up.Add("level info");
		if (Scenes.PowerChoice.all.activeSelf || Scenes.PowerChoice.NeedToUse.activeSelf) up.Add("power choice");
		if (Scenes.PowerShop.gameObject.activeSelf) up.Add("shop");
		if (Scenes.DiamondShop.gameObject.activeSelf) up.Add("diamond shop");
		if (Scenes.Quit.QuitSkylt.activeSelf) up.Add("quit sign");
		if (Scenes.Quit.OptionSkylt.activeSelf) up.Add("options");
		if (playing && Scenes.Win.ActiveWinScreen) up.Add("win screen");
		if (Scenes.LevelDone.gameObject.activeSelf) up.Add("level-done");
		if (playing && WorldHelper.GamePaused) up.Add("pause");
		return "[scene 1 | " + (playing ? "game" : "map") + " | hearts " + GH.centerScore.Harts + " | diamonds " + GH.centerScore.diamanter +
			" | map level " + PlayerPrefs.GetInt("CurrentLevel", 0) + " | sublevel " + game.LevelNr + " | throws " + game.Throws +
			" | score " + game.TotalScore + " | up: " + (up.Count == 0 ? "-" : string.Join(", ", up)) + "]";
	}

	/// <summary>Scene 3: the start menu's part that is up, or the game's level, throws and score.</summary>
	static string MenuStatus()
	{
		StartMeny menu = Scenes.StartMenu;
		LoadLevel game = WorldHelper.LoadLevel;
		if (menu.gameObject.activeSelf)
			return "[scene 3 | menu: " + (menu.ExitMeny ? "exit prompt" : new[] { "start", "worlds", "level list", "settings", "secret levels" }[menu.State]) + "]";
		return "[scene 3 | game | level " + game.LevelNr + " | throws " + game.Throws + " | score " + game.TotalScore +
			(game.winScreen.ActiveWinScreen ? " | up: win screen" : "") + "]";
	}
}
