using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the program does, with its saved data (PlayerPrefs) in a temporary file.</summary>
public abstract class GameTest : IDisposable
{
	readonly string prefs = Path.GetTempFileName();

	protected GameTest() { Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs); }

	public void Dispose() { File.Delete(prefs); }

	/// <summary>Starts the game at the first scene, runs the commands and returns what they printed.</summary>
	protected static string Play(params string[] commands) { return Game.Start() + Do(commands); }

	protected static string Do(params string[] commands) { return string.Concat(commands.Select(Game.Do)); }

	/// <summary>Past the splash, in the main menu.</summary>
	protected static string Menu(params string[] commands) { return Play(new[] { "wait 4" }.Concat(commands).ToArray()); }

	/// <summary>Level n in play, the countdown over, with the car saved as the one to fly; car 1's progress reaches level n, so its button is on.</summary>
	protected static string Level(int n, params string[] commands)
	{
		if (PlayerPrefs.GetInt("Car1Level") < n - 1) PlayerPrefs.SetInt("Car1Level", n - 1);
		return Menu(new[] { "click LevelSelection.levelLoad " + n + "_btn", "wait 5" }.Concat(commands).ToArray());
	}

	/// <summary>What "show" prints for that object, after its name.</summary>
	protected static string Shown(string name)
	{
		string line = Game.Do("show").Split('\n').FirstOrDefault(l => l.StartsWith(name + ": "));
		return line?.Substring(name.Length + 2);
	}

	protected static string Title() { return Shown("Title"); }
	protected static int Coins() { return PlayerPrefs.GetInt("Coin"); }
}
