// The start: plays the Unity engine's part. It builds the scenes (Scenes.cs), loads build index 0
// and runs frames, driven by commands typed on standard input, until the game quits or the input
// ends.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program {

	const string usage = "Commands: wait S | key Escape | click NAME | drive X Z | show";

	static void Main () {
		// Invariant culture makes float.Parse read "0.5", and the output print decimals, with a
		// point on any machine locale; on a comma locale "wait 0.5" would otherwise fail or read
		// differently.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Register must run before Load, because Load builds the scene through Engine.buildScene,
		// which Register sets.
		Scenes.Register ();
		Engine.Load (0);
		Console.WriteLine (usage);
		string line;
		// Ends once a script has set Engine.quit, or when ReadLine returns null at the end of
		// input.
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			// A blank line splits to no words, so FirstOrDefault gives null and the null case
			// ignores it.
			var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			try {
				switch (words.FirstOrDefault ()) {
				case null:
					break;
				case "wait":
					Engine.Run (float.Parse (words[1]));
					break;
				case "key":
					Engine.Press (Enum.Parse<KeyCode> (words[1]));
					break;
				case "click":
					if (!Scenes.Click (words[1])) {
						Console.WriteLine ("Nothing in this scene has " + words[1]);
					}
					break;
				case "drive":
					if (!Scenes.Drive (float.Parse (words[1]), float.Parse (words[2]))) {
						Console.WriteLine ("Nothing in this scene drives");
					}
					break;
				case "show":
					Show ();
					break;
				default:
					Console.WriteLine (usage);
					break;
				}
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
				Console.WriteLine (usage);
			}
		}
	}

	static void Show () {
		Console.WriteLine ("Scene \"{0}\" (build index {1}), timeScale {2}", Application.loadedLevelName, Application.loadedLevel, Time.timeScale);
		foreach (var o in Engine.scene) {
			var text = string.Format ("  {0}: {1}, at {2}, yaw {3:0}", o.name, o.activeSelf ? "active" : "inactive",
				o.transform.position, o.transform.eulerAngles.y);
			var ui = o.GetComponent<UIRect> ();
			if (ui != null) {
				text += ", alpha " + ui.alpha;
			}
			var label = o.GetComponent<UILabel> ();
			if (label != null) {
				text += ", text \"" + label.text + "\"";
			}
			Console.WriteLine (text);
		}
		Console.WriteLine ("Controls: tilt {0}, steering wheel {1}", General.useAccelerometerForSteer, General.steeringWheelControl);
		// Range (2, 14) yields 2 to 15, so the keys are Level2 to Level15, then FullSong.
		var keys = Enumerable.Range (2, 14).Select (n => "Level" + n).Append ("FullSong");
		Console.WriteLine ("PlayerPrefs: " + string.Join (", ", keys.Select (k => k + " " + PlayerPrefs.GetInt (k))));
	}
}
