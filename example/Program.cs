using System;
using System.Globalization;
using UnityEngine;

// Unity is the host of the game: this program plays its part on the stand-in. It builds the scenes,
// starts at menuScene and passes the player's actions from standard input, one a line:
//   tap NAME      a tap on the active object of that name
//   swipe DX DY   a swipe of that many screen pixels (y up, as Unity's screen)
//   wait SECONDS  frames at 30 a second
//   show          the scene's name and each active object with its text: the screen
// It ends at the end of input or when the game quits.
public static class Program {
	public static void Main(string[] args) {
		Host.Reset(args.Length > 0 ? int.Parse(args[0]) : 0);	// an optional seed for Random.value
		Scenes.Register();
		Host.Start("menuScene");
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) {
			Play(line);
		}
	}

	public static void Play(string line) {
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		switch (words[0]) {
			case "tap": Host.Tap(line.Trim().Substring(3).Trim()); break;
			case "swipe": Host.Swipe(number(words[1]), number(words[2])); break;
			case "wait": Host.Wait(number(words[1])); break;
			case "show": Show(); break;
			default: Console.WriteLine("unknown action: " + line); break;
		}
	}

	static float number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	public static void Show() {
		Console.WriteLine("-- " + Application.loadedLevelName + " at " + Time.timeSinceLevelLoad.ToString("0.0", CultureInfo.InvariantCulture) + " s");
		foreach (GameObject g in Host.Objects()) {
			string line = "  " + g.name + " " + g.transform.position;
			SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
			if (sprite != null && sprite.sprite != null && sprite.sprite.name != null) line += " [" + sprite.sprite.name + "]";
			TextMesh text = g.GetComponent<TextMesh>();
			if (text != null) line += " \"" + text.text.Replace("\n", "\\n") + "\" " + text.color;
			Console.WriteLine(line);
		}
	}
}
