using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scenes with PlayerPrefs in a file of the test's own.
public abstract class PlayTest : IDisposable {
	// from the prison's north view: the shelf, its padlock, and the padlock's code 4 2 2 1 3
	protected static readonly string[] openShelfPadlock = { "tap 135 620", "tap 540 610", "tap 85 645", "tap 85 645", "tap 85 645", "tap 195 645", "tap 300 645", "tap 515 645", "tap 515 645" };

	/// <summary>
	/// Each test instance gets a fresh file, which Dispose removes.
	/// </summary>
	readonly string prefs = Path.GetTempFileName();
	protected Host host;

	public void Dispose() {
		File.Delete(prefs);
	}

	// starts a scene over a PlayerPrefs file holding these KEY=value lines: what it shows
	protected string NewScene(string scene, params string[] lines) {
		File.WriteAllLines(prefs, lines);
		return Run(scene);
	}

	// starts a scene over the PlayerPrefs file as it stands: what it shows
	protected string Run(string scene = "Game") {
		// PlayerPrefs is static, so the assembly runs its tests one at a time.
		PlayerPrefs.Open(prefs);
		host = new Host(scene);
		return host.Step("wait 0");
	}

	protected string New(params string[] lines) {
		return NewScene("Game", lines);
	}

	// resumes a saved game: a new game's start, quit, with these KEY=value changes to its save
	protected string Saved(params string[] changes) {
		New();
		Engine.Quit();
		// A line with no '=' throws here, and a value that holds '=' keeps only its first part.
		var values = File.ReadAllLines(prefs).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1]);
		foreach (string change in changes) {
			values[change.Split('=')[0]] = change.Split('=')[1];
		}
		File.WriteAllLines(prefs, values.Select(p => p.Key + "=" + p.Value));
		return Run();
	}

	// what the last command shows
	protected string Play(params string[] commands) {
		// No commands gives an empty string.
		string shown = "";
		foreach (string command in commands) {
			shown = host.Step(command);
		}
		return shown;
	}
}
