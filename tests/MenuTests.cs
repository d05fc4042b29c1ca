using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests : Play {
	[Fact]
	public void the_start_makes_one_play_manager_with_defaults_music_and_a_fitting_camera() {
		Assert.Single(GameObject.FindGameObjectsWithTag("playManager"));
		Assert.True(ps.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(new[] { 20, 200, 40, 12, -1 }, new[] { ps.baseWealth, ps.baseWage, ps.taxRate, ps.dollarLifespan, ps.levelLoadID });
		Rect rect = Camera.main.rect;
		Assert.Equal(new[] { 0f, 0f, 1f, 1f }, new[] { rect.x, rect.y, rect.width, rect.height });
		Screen.height = 1440;	// a 3:4 tablet, wider than the game: pillarboxed
		Application.LoadLevel("menuScene");
		Host.Wait(0.1f);
		rect = Camera.main.rect;
		Assert.Equal(new[] { 0.125f, 0f, 0.75f, 1f }, new[] { rect.x, rect.y, rect.width, rect.height });

		tap("playButton");
		tap("backButton");
		Assert.Equal("menuScene", Application.loadedLevelName);
		Assert.Single(GameObject.FindGameObjectsWithTag("playManager"));
	}

	[Fact]
	public void buttons_go_through_loading_and_a_paused_level_resets_or_goes_back_to_the_menu() {
		startLevel(1);
		Assert.False(ps.GetComponent<AudioSource>().isPlaying);
		tap("playPause");
		Host.Wait(3);
		tap("playPause");
		tap("resetButton(Clone)");
		Assert.Equal("StartingOut", Application.loadedLevelName);
		Assert.Equal("1:00", text("Timer"));

		tap("playPause");
		tap("playPause");
		tap("menuButton(Clone)");
		Assert.Equal("menuScene", Application.loadedLevelName);
	}

	[Fact]
	public void quitting_saves_every_value_and_the_next_start_loads_them() {
		persistentScript saved = ps;
		int n = 100;
		foreach (FieldInfo f in typeof(persistentScript).GetFields()) {
			if (f.FieldType == typeof(int)) f.SetValue(saved, n++);
			if (f.FieldType == typeof(int[])) {
				int[] values = (int[])f.GetValue(saved);
				for (int i = 0; i < values.Length; i++) values[i] = n++;
			}
		}
		saved.currentLevel = "Mugger";
		tap("quitButton");
		Assert.True(Host.quit);

		start();
		persistentScript loaded = ps;
		Assert.NotSame(saved, loaded);
		Assert.Equal("Mugger", loaded.currentLevel);
		foreach (FieldInfo f in typeof(persistentScript).GetFields()) {
			if (f.Name == "levelLoadID" || f.Name == "saveState") continue;
			if (f.FieldType == typeof(int) || f.FieldType == typeof(int[])) Assert.Equal(f.GetValue(saved), f.GetValue(loaded));
		}
	}

	[Fact]
	public void the_web_link_opens_its_url() {
		tap("creditsButton");
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try {
			tap("webButton");
		} finally {
			Console.SetOut(console);
		}
		Assert.Contains("OpenURL: https://example.com/", output.ToString());
	}
}
