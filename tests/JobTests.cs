using UnityEngine;
using Xunit;

/// <summary>One test a job of GAME.md.</summary>
public class JobTests : Play {

	[Fact]
	public void BootResetsTheTimeScaleAndOpensTheMenuAfterSixSeconds () {
		// Boot must restore timeScale, so it starts at 0. Run (5.9) is 378 frames, 5.906 s, still
		// on the loading screen; Run (0.2) adds 13, reaching 391 frames, 6.109 s.
		Time.timeScale = 0;
		Engine.Run (5.9f);
		Assert.Equal (0, Application.loadedLevel);
		Engine.Run (0.2f);
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void HittingTheTrafficCarShowsAnInterstitialAndTheGameOverPanelAndStopsTheGame () {
		PlayLevel (1);
		// The traffic car starts at (20, 0, 0); with both collider radii at 1.5 they touch within
		// 3 units, firing BusCollider's trigger. Drive also stops once timeScale falls to 0.
		Scenes.Drive (20, 0);
		Engine.Run (6);
		Assert.True (BusCollider.gameover);
		Assert.Equal (1, Count ("Ad: Heyzap interstitial shown"));
		Assert.Equal (1, Alpha ("gameoverpanel"));
		Assert.False (Active ("controlspanel"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void PauseInSteeringModeStopsTheGameAndResumeRestoresTheSteeringWheel () {
		PlayLevel (1);
		Click ("SelectSteeringControls");
		Click ("PauseGameButton");
		Assert.Equal (1, Count ("Ad: Unity Ads video shown"));
		Assert.Equal (1, Alpha ("pausegamepanel"));
		Assert.Equal (0, Time.timeScale);
		Assert.False (Active ("controlspanel"));
		Assert.False (Active ("mapcamera"));
		Assert.False (General.steeringWheelControl);
		Click ("ResumeGameButton");
		Assert.Equal (0, Alpha ("pausegamepanel"));
		Assert.Equal (1, Time.timeScale);
		Assert.True (Active ("controlspanel"));
		Assert.True (General.steeringWheelControl);
	}

	[Fact]
	public void PlayGameOpensTheLevelSelectAndBackReturns () {
		// Run (6) is 384 frames, exactly six seconds, enough here for the loading screen to open
		// the main menu.
		Engine.Run (6);
		Click ("PlayGameButton");
		Assert.Equal (0, Alpha ("mainmenupanel"));
		Assert.Equal (1, Alpha ("selectlevelpanel"));
		Click ("BackToMainMenuButton");
		Assert.Equal (1, Alpha ("mainmenupanel"));
		Assert.Equal (0, Alpha ("selectlevelpanel"));
	}

	[Fact]
	public void SelectingLevel1ShowsTheAdsAndTheLoadingPanelAndLoadsItAfterTwoAndAHalfSeconds () {
		Engine.Run (6);
		Click ("SelectLevel1");
		Assert.Equal (1, Alpha ("loadingscreenpanel"));
		Assert.Equal (0, Alpha ("selectlevelsprite"));
		Assert.Equal (1, Count ("Ad: StartApp shown"));
		Assert.Equal (1, Count ("Ad: AdMob interstitial shown"));
		// Run (2.4) is 154 frames, 2.406 s, still in the menu; Run (0.1) adds 6 for 160 frames,
		// exactly 2.5 s, when the level has loaded.
		Engine.Run (2.4f);
		Assert.Equal (1, Application.loadedLevel);
		Engine.Run (0.1f);
		Assert.Equal ("Level 1", Application.loadedLevelName);
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void TheBackKeyGoesToStartAppFirstAndTheQuitDialogClosesOrQuits () {
		Engine.Run (6);
		Engine.Press (KeyCode.Escape);
		Assert.Equal (1, Alpha ("quitgamepanel"));
		Assert.Equal (1, Alpha ("adpanel"));
		Assert.Equal (1, Count ("Ad: StartApp shown"));
		Assert.False (Engine.quit);
		Click ("AdCrossButton");
		Assert.Equal (0, Alpha ("adpanel"));
		Click ("QuitGameButton");
		Click ("QuitGameNoButton");
		Assert.Equal (0, Alpha ("quitgamepanel"));
		Assert.Equal (0, Alpha ("adpanel"));
		Assert.Equal (1, Alpha ("mainmenupanel"));
		Engine.Press (KeyCode.Escape);
		Assert.True (Engine.quit);
		// Engine.quit is static and stays set, so it is cleared to show that QuitGameYesButton
		// sets it by itself.
		Engine.quit = false;
		Click ("QuitGameYesButton");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void StoreButtonsOpenTheirAddresses () {
		Engine.Run (6);
		Click ("MoreGamesButton");
		Click ("RateUsButton");
		Click ("AdClick");
		PlayLevel (1);
		Click ("BikeGameAdButton");
		Click ("RickshawGameAdButton");
		// Splitting on the store prefix gives one more piece than there are occurrences, so this
		// counts five printed store addresses.
		Assert.Equal (5, printed.ToString ().Split ("Open URL: https://play.google.com/store/apps/").Length - 1);
	}

	[Fact]
	public void TheHudShowsSpeedAndPassengersAndTheMapTurnsWithTheRickshaw () {
		PlayLevel (1);
		Assert.Equal ("1", Text ("passengersRemainingLabel"));
		Scenes.Drive (10, 10);
		// Each full frame moves 10 × 1/64 = 0.15625 units, which the stub controller reports as
		// 0.15625 ÷ (1/64) × 3.6 = 36 km/h.
		Assert.Equal ("36", Text ("speedLabel"));
		// From the origin to (10, 10) the yaw is atan2 (10, 10) = 45 degrees, compared to one
		// decimal place.
		Assert.Equal (45, Find ("mapcamera").transform.eulerAngles.y, 1);
	}

	[Fact]
	public void APassengerBoardsIsCountedOnceAtItsDestinationAndIsRemoved () {
		PlayLevel (3);
		Assert.Equal ("2", Text ("passengersRemainingLabel"));
		// Passenger 1's start station is at (0, 20) with radius 2; with the rickshaw's 1.5 the
		// trigger fires once they are 3.5 units apart.
		Scenes.Drive (0, 20);
		Engine.Run (2.5f);
		Assert.True (Find ("passenger 1").GetComponent<PassengerAI> ().onboard);
		Assert.False (Find ("passenger 1").GetComponent<CapsuleCollider> ().enabled);
		Assert.False (Active ("passenger 1 start camera") || Active ("passenger 1 start marker") || Active ("passenger 1 start effect"));
		// The destination station is at (0, 40); its trigger switches on its camera.
		Scenes.Drive (0, 40);
		Assert.True (Active ("passenger 1 destination camera"));
		Engine.Run (5);
		Assert.Equal (1, General.passengercounters);
		Assert.Equal ("1", Text ("passengersRemainingLabel"));
		Assert.Null (Find ("passenger 1"));
		Assert.False (Active ("passenger 1 destination camera") || Active ("passenger 1 destination marker") || Active ("passenger 1 destination effect"));
		Find ("passenger 1 start").SetActive (false);
		Engine.Frame ();
		Assert.True (Active ("passenger 1 start"));
	}

	[Fact]
	public void TwoSecondsAfterTheLastPassengerTheLevelCompletesAndUnlocksTheNextLevelOnly () {
		PlayLevel (1);
		Deliver (1);
		// Run (1.9) is 122 frames, 1.906 s; Run (0.2) adds 13 for 2.109 s, just past two seconds.
		// The StartApp count is taken here so only the ad shown on completion is counted.
		Engine.Run (1.9f);
		Assert.Equal (0, Alpha ("levelcompletedpanel"));
		int ads = Count ("Ad: StartApp shown");
		Engine.Run (0.2f);
		Assert.Equal (ads + 1, Count ("Ad: StartApp shown"));
		Assert.Equal (1, Alpha ("levelcompletedpanel"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, PlayerPrefs.GetInt ("Level2"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Level3"));
		Click ("MainMenuButton");
		// MainMenuButton goes back through build index 0, the loading screen, so Run (7) covers
		// its six seconds before the locks are read.
		Engine.Run (7);
		Assert.Equal (0, Alpha ("lock2"));
		Assert.Equal (1, Alpha ("lock3"));
		Click ("SelectLevel2");
		Engine.Run (2.5f);
		Assert.Equal ("Level 2", Application.loadedLevelName);
	}

	[Fact]
	public void ControlsSelectionSetsOneModeAtATime () {
		PlayLevel (1);
		Click ("controlsselectionbutton");
		Assert.Equal (1, Alpha ("controlsselectionpanel"));
		Assert.Equal (0, Time.timeScale);
		Click ("SelectTiltControls");
		Assert.True (General.useAccelerometerForSteer && !General.steeringWheelControl);
		Assert.Equal (0, Alpha ("controlsselectionpanel"));
		Assert.Equal (1, Time.timeScale);
		Click ("SelectSteeringControls");
		Assert.True (!General.useAccelerometerForSteer && General.steeringWheelControl);
		Click ("SelectButtonControls");
		Assert.False (General.useAccelerometerForSteer || General.steeringWheelControl);
	}

	[Fact]
	public void AnUnlockedSongPlaysOncePerSwitchIntoTheInnerCamera () {
		// Set before PlayLevel; PlayerPrefs is a static dictionary that keeps its values across
		// scene loads.
		PlayerPrefs.SetInt ("FullSong", 1);
		PlayLevel (1);
		Click ("toggleCamera");
		Assert.True (Active ("innercam") && !Active ("maincamera"));
		Engine.Run (1);
		Assert.Equal (1, Count ("Sound: full song"));
		Click ("toggleCamera");
		// Switching out and back in plays the song again, while staying in for a second did not
		// replay it.
		Click ("toggleCamera");
		Assert.Equal (2, Count ("Sound: full song"));
	}

	[Fact]
	public void EscapeInALevelStopsTheGameWithTheQuitDialog () {
		PlayLevel (1);
		Engine.Press (KeyCode.Escape);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, Alpha ("quitgamepanel"));
		Assert.False (Active ("controlspanel"));
		Click ("QuitGameNo");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (0, Alpha ("quitgamepanel"));
		Assert.True (Active ("controlspanel"));
		Click ("QuitGameYes");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void ALevelIsLeftByRestartMainMenuNextLevelAndItsLevelButtons () {
		PlayLevel (1);
		Scenes.Drive (0, 10);
		Click ("restartlevelbutton");
		Assert.Equal (2, Application.loadedLevel);
		// A reload runs Engine.Load, which clears the scene and builds it anew, so the rickshaw
		// driven to z = 10 is back at the origin.
		Assert.Equal (0, Find ("rickshaw").transform.position.z);
		Click ("MainMenuButton");
		Assert.Equal (0, Application.loadedLevel);
		PlayLevel (1);
		Click ("NextLevelButton");
		Assert.Equal (0, Application.loadedLevel);
		PlayLevel (2);
		Click ("SelectLevel2");
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void TheTrafficCarShuttlesBetweenItsPoints () {
		PlayLevel (1);
		Engine.Run (3);
		float south = Find ("traffic car").transform.position.z;
		// The agent moves 5 units a second toward Point1 at z = -20, so 3 s from z = 0 leaves it
		// at -15.
		Assert.Equal (-15, south, 1);
		Engine.Run (2);
		Assert.True (Find ("traffic car").transform.position.z > south);
	}

	[Fact]
	public void TheMarkerMovesForwardAndIsRemovedAfterSixTenthsOfASecond () {
		PlayLevel (1);
		Engine.Run (0.5f);
		// Run (0.5) is 32 frames of 1/64 s, exactly half a second of game time.
		Assert.Equal (0.5f, Find ("marker").transform.position.z, 1);
		Engine.Run (0.1f);
		Assert.Null (Find ("marker"));
	}
}
