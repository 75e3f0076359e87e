using UnityEngine;
using Xunit;

/// <summary>One test a job of GAME.md.</summary>
public class JobTests : Play {

	[Fact]
	public void BootResetsTheTimeScaleAndOpensTheMenuAfterSixSeconds () {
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
}
