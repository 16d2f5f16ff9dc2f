/*
 * Combat tests load the Space or PlanetSide level, run frames with held input through the Play
 * base, and then check bullets, asteroids, the score text and the ship's state by tag, name or
 * component. Several tests change scene objects between runs to force a case: they move lazors or
 * asteroids, narrow the asteroid generator or set a drop chance.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests : Play {
	/// <summary>
	/// Loads Space afresh, holds the charge line, runs one frame without input, and returns the
	/// forward speed of the one bullet whose x scale equals size; Single throws if no bullet, or
	/// more than one, has that scale.
	/// </summary>
	static float LazorSpeed(string charge, float size) {
		Load("Space");
		Run(charge);
		Run("1");
		return Tagged("Bullet").Single(b => b.transform.localScale.x == size).rigidbody.velocity.z;
	}

	[Fact]
	public void ChargedShotFiresLazorsAheadFasterWithMoreCharge() {
		// The last argument is the decimal precision. A 25-frame charge gives both the size 1 and
		// the size 2 lazor a speed of about 130, while a 60-frame charge gives the size 2 lazor
		// about 140.
		Assert.Equal(130, LazorSpeed("25 Fire", 1), 1);
		Assert.Equal(130, LazorSpeed("25 Fire", 2), 1);
		// Checks the bullets left by the last LazorSpeed call, which must all be more than 2 units
		// ahead of the ship in z.
		Assert.All(Tagged("Bullet"), l => Assert.True(l.transform.position.z > Ship.transform.position.z + 2));
		Assert.Equal(140, LazorSpeed("60 Fire", 2), 1);
	}

	[Fact]
	public void LazorsAndHitParticlesExpire() {
		Load("Space");
		Run("10 Fire");
		Run("1");
		GameObject[] lazors = Tagged("Bullet");
		// Moving every lazor 50 units to the right keeps it from hitting anything, so only its
		// lifetime removes it: it is still there after 149 more frames and gone 3 frames later.
		foreach (GameObject lazor in lazors)
			lazor.transform.position += Vector3.right * 50;
		Run("149");
		// Unity's overloaded == reports a destroyed object as null, so these checks test whether
		// each lazor still exists.
		Assert.All(lazors, l => Assert.True(l != null));
		Run("3");
		Assert.All(lazors, l => Assert.True(l == null));
		Load("Space");
		Run("30");
		// Sparks appear as soon as the shot lands, and they are gone after 26 more frames.
		Shoot(Tagged("Obstacle").First());
		Assert.NotNull(GameObject.Find("Sparks"));
		Run("26");
		Assert.Null(GameObject.Find("Sparks"));
	}

	[Fact]
	public void AsteroidsAppearAheadOfTheCamera() {
		Load("Space");
		Run("30");
		GameObject[] asteroids = Tagged("Obstacle");
		Assert.NotEmpty(asteroids);
		Assert.All(asteroids, a => Assert.True(a.transform.position.z > Camera.main.transform.position.z + 100));
		Load("Space");
		AsteroidGenerator field = GameObject.Find("AsteroidField").GetComponent<AsteroidGenerator>();
		// After the bounds are narrowed, Except drops the asteroids that already existed, so only
		// those spawned in the next 100 frames and still over 100 units ahead are checked, and
		// each must lie within 10 of x = 0 and 5 of y = 0.
		field.maxWidth = 30;
		field.maxHeight = 20;
		Run("550");
		asteroids = Tagged("Obstacle");
		Run("100");
		GameObject[] narrowed = Tagged("Obstacle").Except(asteroids).Where(a => a.transform.position.z > Camera.main.transform.position.z + 100).ToArray();
		Assert.NotEmpty(narrowed);
		Assert.All(narrowed, a => Assert.True(Mathf.Abs(a.transform.position.x) <= 10 && Mathf.Abs(a.transform.position.y) <= 5));
	}

	[Fact]
	public void ShotAsteroidScoresExplodesAndBreaksUp() {
		Load("Space");
		Run("30");
		GameObject asteroid = Tagged("Obstacle").First();
		Shoot(asteroid);
		Assert.True(asteroid == null);
		Assert.Equal("1 Spacepoints!", Text("ScoreText"));
		Assert.NotNull(GameObject.Find("Explosion"));
		// Breaking up is checked as exactly two obstacles with an x scale below 0.6.
		Assert.Equal(2, Tagged("Obstacle").Count(o => o.transform.localScale.x < 0.6f));
	}

	[Fact]
	public void FragmentsFallOnlyInPlanetSide() {
		// Both levels take the same steps, and only in PlanetSide must the fragment fall faster
		// than 1 unit per second after 15 frames.
		foreach (string level in new[] { "Space", "PlanetSide" }) {
			Load(level);
			Shoot(FirstEnemy());
			// The fragment is the first obstacle that carries a BaseEnemy component.
			GameObject fragment = Tagged("Obstacle").First(o => o.GetComponent<BaseEnemy>() != null);
			Run("15");
			Assert.Equal(level == "PlanetSide", fragment.rigidbody.velocity.y < -1);
		}
	}

	[Fact]
	public void HitShipLosesShieldsAndDiesWithoutAPointBlastingOffItsParts() {
		Load("Space");
		Run("30");
		// The score handler and the wing are looked up before the level changes, so they can still
		// be checked once MainMenu has loaded.
		ScoreHandler score = GameObject.Find("ScoreText").GetComponent<ScoreHandler>();
		GameObject wing = GameObject.Find("Wing");
		// Place moves the first Obstacle 3 units ahead of the ship, so it hits within 3 frames;
		// the first hit leaves the shields at 80% shown in yellow.
		Place("Obstacle", Ship.transform.position + Vector3.forward * 3);
		Run("3");
		Assert.Equal("Shields at: 80%", Text("LivesText"));
		Assert.Equal(Color.yellow, GameObject.Find("LivesText").guiText.color);
		// Hits two to five end the run: MainMenu loads, the score stays at 0, and the wing is
		// detached with a nonzero speed.
		for (int hit = 2; hit <= 5; hit++) {
			Place("Obstacle", Ship.transform.position + Vector3.forward * 3);
			Run("3");
		}
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(0, score.CurrentScore);
		Assert.Null(wing.transform.parent);
		Assert.True(wing.rigidbody.velocity.magnitude > 0);
	}

	[Fact]
	public void DroppedItemTouchedByTheShipSticksToIt() {
		Load("Space");
		Run("30");
		GameObject asteroid = Tagged("Obstacle").First();
		// A drop chance of 1 makes the drop certain, and Single then requires exactly one
		// Collectible, which must be parented to the ship within 5 frames.
		asteroid.GetComponent<DropThingOnDestroy>().dropChance = 1;
		Shoot(asteroid);
		GameObject item = Tagged("Collectible").Single();
		Run("5");
		Assert.Equal(Ship.transform, item.transform.parent);
	}
}
