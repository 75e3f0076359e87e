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
}
