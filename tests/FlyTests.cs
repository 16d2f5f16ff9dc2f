/*
 * Flight tests run PlanetSide and check the ship's position and rotation after held Horizontal,
 * Vertical, Boost, HardLeft, HardRight and Inverted input.
 */
using UnityEngine;
using Xunit;

public class FlyTests : Play {
	[Fact]
	public void ShipAdvancesTwoUnitsAStepAndSteers() {
		Load("PlanetSide");
		Run("1");
		float z = Ship.transform.position.z;
		Run("10 Horizontal=1");
		// Ten frames at two units each move the ship 20 in z, while Horizontal=1 carries it to x =
		// 1.8 and yaws it.
		Assert.Equal(z + 20, Ship.transform.position.z, 2);
		Assert.Equal(1.8f, Ship.transform.position.x, 2);
		Assert.True(Ship.transform.rotation.y > 0.05f);
	}

	[Fact]
	public void BoostIsClampedThenDriftsBack() {
		Load("PlanetSide");
		Run("20 Boost=-1");
		float z = Ship.transform.position.z;
		Run("1 Boost=-1");
		// After 20 frames of Boost=-1, one more frame moves the ship 20 units; 100 free frames
		// bring a step back to about 2, and Boost=1 brings it to 0.
		Assert.Equal(20, Ship.transform.position.z - z, 2);
		Run("100");
		z = Ship.transform.position.z;
		Run("1");
		Assert.InRange(Ship.transform.position.z - z, 1.8f, 2.2f);
		Run("5 Boost=1");
		z = Ship.transform.position.z;
		Run("1 Boost=1");
		Assert.Equal(0, Ship.transform.position.z - z, 2);
	}

	[Fact]
	public void HardTurnRollsWhileHeldAndDoublePressBarrelRolls() {
		Load("PlanetSide");
		Run("100 HardLeft");
		// Holding HardLeft for 100 frames rolls the ship 90 degrees about forward, to within 1
		// degree, and 150 frames without input return it to level.
		Assert.InRange(Quaternion.Angle(Ship.transform.rotation, Quaternion.AngleAxis(90, Vector3.forward)), 0, 1);
		Run("150");
		Assert.InRange(Quaternion.Angle(Ship.transform.rotation, Quaternion.identity), 0, 1);
		// Two one-frame HardRight presses two frames apart start a barrel roll, which is at about
		// -90 degrees, within 12, after 24 more frames.
		Run("1 HardRight");
		Run("2");
		Run("1 HardRight");
		Run("24");
		Assert.InRange(Quaternion.Angle(Ship.transform.rotation, Quaternion.AngleAxis(-90, Vector3.forward)), 0, 12);
	}

	[Fact]
	public void InvertedFlipsVertical() {
		Load("PlanetSide");
		Run("5 Vertical=1");
		Assert.True(Ship.transform.position.y > 15.5f);
		Run("1 Inverted");
		Run("20 Vertical=1");
		Assert.True(Ship.transform.position.y < 14);
	}

	[Fact]
	public void NoDescentCloseAboveTheGround() {
		Load("PlanetSide");
		// The ship starts at height 3 with the camera 10 behind it, and 40 frames of Vertical=-1
		// leave it between 0.8 and 1.2.
		Ship.transform.position = new Vector3(0, 3, 0);
		Place("MainCamera", new Vector3(0, 3, -10));
		Run("40 Vertical=-1");
		Assert.InRange(Ship.transform.position.y, 0.8f, 1.2f);
	}

	[Fact]
	public void ShipStaysWithinTheLevelAroundTheCamera() {
		Load("PlanetSide");
		// With no camera target, the ship climbs to about 10 above the camera and stops there, and
		// ten frames of descent take it more than 1 below that height.
		Camera.main.GetComponent<SmoothCamera>().target = null;
		Run("200 Vertical=1");
		float above = Ship.transform.position.y - Camera.main.transform.position.y;
		Assert.InRange(above, 9.8f, 10.2f);
		Run("10 Vertical=-1");
		Assert.True(Ship.transform.position.y - Camera.main.transform.position.y < above - 1);
	}
}
