/*
 * Flow tests check level changes: shooting a menu target loads Space within 160 frames, and Reset
 * returns to MainMenu.
 */
using UnityEngine;
using Xunit;

public class FlowTests : Play {
	[Fact]
	public void ShootingAMenuTargetLoadsItsLevel() {
		Load("MainMenu");
		Run("20 Fire");
		for (int frame = 0; frame < 160 && Application.loadedLevelName == "MainMenu"; frame++)
			Run("1");
		Assert.Equal("Space", Application.loadedLevelName);
	}

	[Fact]
	public void ResetReturnsToTheMenuOnceWhileTheShipIsUnloaded() {
		Load("PlanetSide");
		Run("10");
		Run("1 Reset");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// The ship found after the reset must stay the same object two frames later.
		GameObject ship = Ship;
		Run("2");
		Assert.True(ship == Ship);
	}
}
