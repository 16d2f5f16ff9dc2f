/*
 * World tests check generated content: city building rows in PlanetSide, enemy placement and
 * firing, the camera following the ship, and the distance readout.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : Play {
	[Fact]
	public void CityRowsRiseAheadAndAreReplacedBehind() {
		Load("PlanetSide");
		Run("20");
		// The first building found has a set color, rises between frames 20 and 30, and is
		// destroyed within 400 more frames; City then holds 90 to 100 children, and a building
		// lies no more than 21 units behind the camera.
		GameObject first = GameObject.Find("Building");
		float y = first.transform.position.y;
		Assert.NotEqual(default(Color), first.GetComponent<Renderer>().material.color);
		Run("10");
		Assert.True(first.transform.position.y > y);
		Run("400");
		Assert.True(first == null);
		Assert.InRange(GameObject.Find("City").transform.childCount, 90, 100);
		Assert.True(GameObject.Find("Building").transform.position.z > Camera.main.transform.position.z - 21);
	}

	[Fact]
	public void EnemiesArePlacedAheadOfTheCamera() {
		Load("PlanetSide");
		// An enemy appears 120 to 180 units ahead of the camera and between height 1 and
		// MaxHeight, and all enemies later stay within half the level width of x = 0.
		Vector3 enemy = FirstEnemy().transform.position;
		Assert.InRange(enemy.z - Camera.main.transform.position.z, 120, 180);
		Assert.InRange(enemy.y, 1, GameSettings.MaxHeight);
		Run("200 Boost=1");
		Assert.All(Tagged("Enemy"), e => Assert.InRange(e.transform.position.x, -GameSettings.LevelWidth / 2, GameSettings.LevelWidth / 2));
	}

	[Fact]
	public void EnemyTurnsToThePlayerAndFiresEachInterval() {
		Load("Space");
		GameObject enemy = FirstEnemy();
		// Setting the spawn chance to 0 stops new enemies from adding bullets, so each new bullet
		// must come from this enemy.
		GameObject.Find("EnemyPlacer").GetComponent<PlaceSomeEnemies>().chanceOfSpawningPerSecond = 0;
		Run("20 Boost=1");
		enemy.transform.position = Ship.transform.position + new Vector3(5, 0, 30);
		Run("40 Boost=1");
		Assert.True(Vector3.Dot(enemy.transform.forward, (Ship.transform.position - enemy.transform.position).normalized) > 0.95f);
		// The first call lines up with a shot, and the second measures one full interval of 50 to
		// 52 frames.
		FramesToNextShot();
		Assert.InRange(FramesToNextShot(), 50, 52);
	}

	/// <summary>
	/// Counts frames until a Bullet that was not there at the start appears, up to 200; the for's
	/// initializer runs the first frame, which is why frames starts at 1.
	/// </summary>
	static int FramesToNextShot() {
		GameObject[] before = Tagged("Bullet");
		int frames = 1;
		for (Run("1 Boost=1"); frames < 200 && !Tagged("Bullet").Except(before).Any(); frames++)
			Run("1 Boost=1");
		return frames;
	}

	[Fact]
	public void CameraFollowsTheShip() {
		Load("Space");
		Run("100 Vertical=1");
		Assert.InRange(Ship.transform.position.y - Camera.main.transform.position.y, 0, 5);
		Run("100 Horizontal=1");
		Vector3 camera = Camera.main.transform.position, ship = Ship.transform.position;
		Assert.InRange(ship.x - camera.x, 0, 5);
		Assert.InRange(ship.z - camera.z, 10, 35);
	}

	[Fact]
	public void DistanceShowsMetersFlown() {
		Load("Space");
		Run("50");
		// The text is the floor of the camera's z plus 10, followed by " meters"; for example, a
		// camera z of 95.7 gives "105 meters".
		Assert.Equal(Mathf.FloorToInt(Camera.main.transform.position.z + 10) + " meters", Text("DistanceText"));
	}
}
