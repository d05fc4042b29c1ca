using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game as the example host does: its scenes, from menuScene, with taps, swipes and waits.
public abstract class Play : IDisposable {
	readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");

	protected Play() {
		PlayerPrefs.file = prefs;
		start();
	}

	protected static void start() {
		Host.Reset(7);
		Scenes.Register();
		Host.Start("menuScene");
	}

	public void Dispose() {
		File.Delete(prefs);
		Assert.Empty(Host.errors);
	}

	protected static persistentScript ps { get { return GameObject.FindGameObjectWithTag("playManager").GetComponent<persistentScript>(); } }
	protected static MoneyHandler mh { get { return GameObject.Find("fundsArea").GetComponent<MoneyHandler>(); } }
	protected static T find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	protected static string text(string name) { return find<TextMesh>(name).text; }

	protected static void tap(string name) {
		Assert.True(Host.Tap(name), "nothing to tap: " + name);
		Host.Wait(0.1f);
	}

	// Runs frames until the condition holds; false if it does not within the time given.
	protected static bool waitFor(Func<bool> condition, float seconds) {
		for (float t = 0; t < seconds; t += Host.frameTime) {
			if (condition()) return true;
			Host.Wait(Host.frameTime);
		}
		return condition();
	}

	// From the menu, through levelLoadScene, into the level, its previous levels counted complete.
	protected static void startLevel(int levelid) {
		ps.numberOfLevelsComplete = levelid - 1;
		tap("playButton");
		while (ps.levelLoadID != levelid - 1) tap("nextButton");
		tap("startButton");
		Assert.Equal(Scenes.levels[levelid - 1], Application.loadedLevelName);
	}

	// Plays the clock out, then taps the results on to Outcome.
	protected static void finishLevel() {
		Host.Wait(Scenes.levelTimeLength + 1.5f);
		tap("results(Clone)");
		Assert.Equal("Outcome", Application.loadedLevelName);
	}
}
