// Test helper: starts the example's game afresh, as a new process would, and plays it through
// the example's own input commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	// The game's static fields with the values a new process gives them (a type initializer runs only once).
	static readonly Dictionary<FieldInfo, object> Fresh = typeof(GH).Assembly.GetTypes().Where(t => t.IsAbstract && t.IsSealed)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
		.ToDictionary(f => f, f => f.GetValue(null));

	/// <summary>A fresh game with its own save folder, at the given scene (the map by default), its opening fade done.</summary>
	public static void Start(int scene = 1)
	{
		// The game's static state starts as in a new process.
		foreach (KeyValuePair<FieldInfo, object> f in Fresh)
			f.Key.SetValue(null, f.Value);
		Program.Start(Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N")), scene);
		Do("wait 1");
	}

	public static void Do(params string[] commands)
	{
		foreach (string c in commands)
			Program.Run(c);
	}

	/// <summary>Opens the first pin's level info and starts its level.</summary>
	public static void StartFirstLevel()
	{
		Do("tap 400 300", "wait 0.5", "tap 170 90", "wait 3");
	}

	/// <summary>Closes the game (its saves written) and starts it again on the same saves.</summary>
	public static void Reopen()
	{
		PlayerPrefs.Save();
		string saves = Application.persistentDataPath;
		Start();
		Program.Start(saves, 1);
		Do("wait 1");
	}

	/// <summary>Resumes a world at a sublevel, as the map's continue sign does for a saved level.</summary>
	public static void StartSublevel(int world, int sublevel, int power = -1)
	{
		PlayerPrefs.SetInt("CurrentPlayedLevel", world);
		PlayerPrefs.SetInt("CurrentLevelMap", sublevel);
		PlayerPrefs.SetInt("PowerUpInUsage", power);
		Reopen();
		Do("tap 450 384", "wait 3");
	}

	/// <summary>Takes hold of the hero where he stands on the screen and throws him up and to the right.</summary>
	public static void Throw(float dx = 200, float dy = 200)
	{
		Vector3 at = Scenes.Game.PlayerObj.transform.position - Camera.main.transform.position;
		Do("press " + at.x + " " + at.y, "move " + (at.x + dx / 2) + " " + (at.y + dy / 2), "move " + (at.x + dx) + " " + (at.y + dy), "release", "wait 2");
	}

	/// <summary>Wins each sublevel of the world in play with one throw and lets the game go back to the map.</summary>
	public static void WinWorld(int sublevels = 2)
	{
		for (int i = 0; i < sublevels; i++)
		{
			Throw();
			Do("tap 650 250", "wait " + (i < sublevels - 1 ? 2 : 3));
		}
	}

	public static bool Logged(string line) { return Engine.Log.Contains(line); }
}
