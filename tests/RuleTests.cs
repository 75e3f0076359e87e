using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : Play {

	[Fact]
	public void ALockedLevelDoesNotLoadFromTheMenuOrFromALevel () {
		Engine.Run (6);
		// No key is stored, so Level 2 stays locked and the menu, index 1, stays loaded.
		Click ("SelectLevel2");
		Engine.Run (3);
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (0, Alpha ("loadingscreenpanel"));
		Assert.Equal (1, Alpha ("lock2"));
		Assert.Equal (0, Count ("Ad: StartApp shown"));
		PlayLevel (1);
		Click ("SelectLevel3");
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void Level11LoadsWithoutAStartAppAd () {
		PlayLevel (11);
		Assert.Equal (0, Count ("Ad: StartApp shown"));
	}

	[Fact]
	public void CompletingLevel15StoresNoKey () {
		PlayLevel (15);
		// Deliver (7) picks up at 260 and stops at 276.5.
		for (int n = 1; n <= 7; n++) {
			Deliver (n);
		}
		Engine.Run (2);
		Assert.Equal (1, Alpha ("levelcompletedpanel"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Level16"));
		for (int n = 2; n < 15; n++) {
			Assert.Equal (0, PlayerPrefs.GetInt ("Level" + n));
		}
	}

	[Fact]
	public void ARestartedLevelIsNotOverAtOnceAfterAGameOver () {
		PlayLevel (1);
		Scenes.Drive (20, 0);
		Engine.Run (6);
		Assert.Equal (1, Alpha ("gameoverpanel"));
		Click ("restartlevelbutton");
		Engine.Run (1);
		Assert.Equal (0, Alpha ("gameoverpanel"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void TheVideoOfferComesAfter30SecondsInTheInnerViewAndItsVideoUnlocksTheSong () {
		PlayLevel (1);
		Click ("toggleCamera");
		Engine.Run (29.9f);
		Assert.False (Active ("viewvideoadlabel"));
		Engine.Run (0.2f);
		Assert.True (Active ("viewvideoadlabel"));
		Engine.Run (10);
		Assert.False (Active ("viewvideoadlabel"));
		Click ("restartlevelbutton");
		Click ("toggleCamera");
		Engine.Run (30.1f);
		Click ("OnLabelClick");
		Assert.Equal (1, Count ("Ad: Heyzap video shown"));
		Assert.False (Active ("viewvideoadlabel"));
		Click ("toggleCamera");
		// Staying 15 seconds in the inner view after the video stores FullSong, but the full song
		// plays only at the next toggle.
		Engine.Run (14.9f);
		Assert.Equal (0, PlayerPrefs.GetInt ("FullSong"));
		Engine.Run (0.2f);
		Assert.Equal (1, PlayerPrefs.GetInt ("FullSong"));
		Assert.Equal (0, Count ("Sound: full song"));
		Click ("toggleCamera");
		Assert.Equal (1, Count ("Sound: full song"));
	}
}
