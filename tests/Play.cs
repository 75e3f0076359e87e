using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the example joins it: its scenes, the engine stand-in's frames, clicks and
/// drives. Each test starts at the loading screen with no stored keys, and reads what the
/// stand-ins print.
/// </summary>
public abstract class Play {

	protected readonly StringWriter printed = new StringWriter ();

	protected Play () {
		Console.SetOut (printed);
		PlayerPrefs.DeleteAll ();
		Engine.quit = false;
		Time.timeScale = 1;
		Scenes.Register ();
		Engine.Load (0);
	}

	protected static GameObject Find (string name) {
		return Engine.scene.FirstOrDefault (o => o.name == name);
	}

	protected static float Alpha (string name) {
		return Find (name).GetComponent<UIRect> ().alpha;
	}

	protected static string Text (string name) {
		return Find (name).GetComponent<UILabel> ().text;
	}

	protected static bool Active (string name) {
		return Find (name).activeSelf;
	}

	protected static void Click (string name) {
		Assert.True (Scenes.Click (name), name);
	}

	/// <summary>Boots to the menu and selects Level n, unlocked first where n is over 1.</summary>
	protected static void PlayLevel (int n) {
		Engine.Run (6);
		if (n > 1) {
			PlayerPrefs.SetInt ("Level" + n, 1);
		}
		Click ("SelectLevel" + n);
		Engine.Run (2.5f);
		Assert.Equal ("Level " + n, Application.loadedLevelName);
	}

	/// <summary>
	/// Picks passenger n up at its start station and drives it to its destination, stopping where
	/// the rickshaw comes to touch the destination's trigger.
	/// </summary>
	protected static void Deliver (int n) {
		Scenes.Drive (0, 40 * n - 20);
		Engine.Run (2.5f);
		Scenes.Drive (0, 40 * n - 3.5f);
	}

	protected int Count (string line) {
		return printed.ToString ().Split ('\n').Count (l => l.Trim () == line);
	}
}
