/*
 * Builds the three scenes: Register maps each name to a builder, and Scene.Load runs it once the
 * old objects are gone. Builders compose objects from small helpers such as Thing, Body and Text,
 * then set script fields on them. Templates go through Prefab, which keeps their whole tree out of
 * the live scene while scripts hold references to them. texts is shared with the frame loop, which
 * prints its live, non-empty entries. Hold turns one input line into held inputs and a frame
 * count.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: the scenes MainMenu, Space and PlanetSide, built from the scripts.
/// </summary>
public static class Levels {
	/// <summary>
	/// Paths are appended with no separator, so a SCORE_SERVER value must end in a slash, as the
	/// default does.
	/// </summary>
	public static string scoreServer = Environment.GetEnvironmentVariable("SCORE_SERVER") ?? "http://127.0.0.1:8080/";
	/// <summary>
	/// Refilled by each builder that shows text; Scene.Load never clears it, which is why MainMenu
	/// and Player clear it first.
	/// </summary>
	public static List<GUIText> texts = new List<GUIText>();

	public static void Register() {
		Scene.levels["MainMenu"] = MainMenu;
		Scene.levels["Space"] = Space;
		Scene.levels["PlanetSide"] = PlanetSide;
	}

	/// <summary>
	/// Holds the buttons and axes of a play line, `frames [Name | Name=value]...`, and gives its frames.
	/// </summary>
	public static int Hold(string line) {
		// For example, '5 Fire Horizontal=-0.5' gives 5 frames with Fire at 1 and Horizontal at
		// -0.5; runs of spaces count as one separator.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Replaces the whole map, so anything not named is released, and a bare name holds 1.
		// Input.previous is copied after each frame, so GetButtonDown fires only in a line's first
		// frame, and only if the name was not held during the frame before.
		Input.held = words.Skip(1).Select(w => w.Split('=')).ToDictionary(w => w[0], w => w.Length > 1 ? float.Parse(w[1], CultureInfo.InvariantCulture) : 1);
		// An empty line holds nothing and gives 0 frames; a repeated name or a first word that is
		// not an integer throws.
		return words.Length == 0 ? 0 : int.Parse(words[0]);
	}

	static void MainMenu() {
		texts.Clear();
		HSController scores = Text("HighScores").AddComponent<HSController>();
		scores.addScoreURL = scoreServer + "addscore.php?";
		scores.highscoreURL = scoreServer + "displayScore.php";
		Ship(0);
		// LoadOnShot gets the target's own name; at size 6 the boxes span x -3 to 3 and 5 to 11,
		// so they don't touch.
		Target("Space", new Vector3(0, 0, 400));
		Target("PlanetSide", new Vector3(8, 0, 400));
	}

	static void Space() {
		GameObject ship = Ship(0);
		Player(ship);
		AsteroidGenerator field = new GameObject("AsteroidField").AddComponent<AsteroidGenerator>();
		field.asteroid = Prefab(Asteroid());
		field.maxWidth = 8;
		field.maxHeight = 4;
		field.asteroidsPerSecond = 4;
		field.creationDistance = 150;
		Enemies();
	}

	static void PlanetSide() {
		GameObject ship = Ship(15);
		Player(ship);
		GameObject ground = Thing("Ground", "Untagged", new Vector3(0, -0.5f, 0));
		// With centre y -0.5 and height 1, the top face lies at y 0; with no Rigidbody, the ground
		// is reported only in contacts with objects that have one.
		ground.transform.localScale = new Vector3(1000, 1, 1000000);
		ground.layer = 8;
		ground.AddComponent<Collider>();
		GameObject building = Prefab(Thing("Building", "Untagged", Vector3.zero));
		building.AddComponent<Collider>();
		building.AddComponent<Renderer>();
		building.AddComponent<RiseUp>().risePerSecond = 20;
		building.AddComponent<CleanUp>();
		CityBlockGenerator city = Thing("City", "Obstacle", Vector3.zero).AddComponent<CityBlockGenerator>();
		city.buildingPrefab = building;
		city.blockWidth = 10;
		city.cityWidth = 40;
		Enemies();
	}

	static GameObject Thing(string name, string tag, Vector3 position, float size = 1) {
		GameObject thing = new GameObject(name) { tag = tag };
		thing.transform.position = position;
		thing.transform.localScale = Vector3.one * size;
		return thing;
	}

	/// <summary>
	/// Marks only this object, but Scene.Live tests the root, so every child under it is excluded
	/// as well, whenever it was attached.
	/// </summary>
	static GameObject Prefab(GameObject thing) {
		thing.prefab = true;
		return thing;
	}

	/// <summary>
	/// Gravity is always off; kinematic bodies are skipped by Physics.Step.
	/// </summary>
	static Rigidbody Body(GameObject thing, float mass, bool kinematic) {
		thing.AddComponent<Collider>();
		Rigidbody body = thing.AddComponent<Rigidbody>();
		body.mass = mass;
		body.isKinematic = kinematic;
		body.useGravity = false;
		return body;
	}

	static GameObject Text(string name) {
		GameObject text = new GameObject(name);
		texts.Add(text.AddComponent<GUIText>());
		return text;
	}

	static ParticleSystem Particles(string name) {
		GameObject particles = Prefab(Thing(name, "Untagged", Vector3.zero));
		particles.AddComponent<KillParticleSystem>();
		ParticleSystem system = particles.AddComponent<ParticleSystem>();
		system.duration = 0.5f;
		return system;
	}

	static GameObject Lazor(float mass, float length) {
		GameObject lazor = Prefab(Thing("Lazor", "Bullet", Vector3.zero));
		lazor.transform.localScale = new Vector3(1, 1, length);
		Body(lazor, mass, false);
		BulletHandler bullet = lazor.AddComponent<BulletHandler>();
		bullet.lifetime = 3;
		bullet.hitParticles = Particles("Sparks");
		return lazor;
	}

	static GameObject Gun(GameObject ship, GameObject lazor, float speed) {
		// World position 2 units right of the owner, kept when parented, so an unrotated owner
		// gives a local offset of (2, 0, 0).
		GameObject gun = Thing("Gun", "Untagged", ship.transform.position + Vector3.right * 2);
		gun.transform.parent = ship.transform;
		FiringMahLazor firing = gun.AddComponent<FiringMahLazor>();
		firing.lazors = lazor;
		firing.forwardOffset = 3;
		firing.minSpeed = speed;
		// Speed 60 gives 60 to 70, matching the ship's ShootingHandler; enemies pass 20, for 20 to
		// 30.
		firing.maxSpeed = speed + 10;
		return gun;
	}

	static GameObject Ship(float height) {
		GameObject ship = Thing("Ship", "Player", new Vector3(0, height, 0));
		Body(ship, 1, true);
		ship.AddComponent<ShipInputHandler>();
		ship.AddComponent<ShipPhysicsHandler>();
		ShootingHandler shooting = ship.AddComponent<ShootingHandler>();
		shooting.lazors = Lazor(0.01f, 1);
		shooting.forwardOffset = 3;
		shooting.minSpeed = 60;
		shooting.maxSpeed = 70;
		Gun(ship, shooting.lazors, 60);
		GameObject camera = Thing("Camera", "MainCamera", new Vector3(0, height, -10));
		camera.AddComponent<Camera>();
		SmoothCamera follow = camera.AddComponent<SmoothCamera>();
		follow.target = ship.transform;
		follow.depthDistance = 10;
		follow.rate = 10;
		return ship;
	}

	static void Player(GameObject ship) {
		texts.Clear();
		Text("ScoreText").AddComponent<ScoreHandler>();
		Text("LivesText").AddComponent<LivesHandler>();
		Text("DistanceText").AddComponent<DistanceDisplay>();
		DestructionHandler destruction = ship.AddComponent<DestructionHandler>();
		destruction.splosions = Particles("Explosion");
		ship.AddComponent<RestartOnDeath>();
		// Placed 1 unit left of the ship at its height and kept there when parented; with no
		// Collider, it takes no part in collisions.
		GameObject part = Thing("Wing", "Untagged", new Vector3(-1, ship.transform.position.y, 0), 0.5f);
		part.transform.parent = ship.transform;
		part.AddComponent<Rigidbody>().isKinematic = true;
		part.AddComponent<BlastOffPart>();
	}

	static void Target(string level, Vector3 position) {
		GameObject target = Thing(level, "Untagged", position, 6);
		target.AddComponent<Collider>();
		target.AddComponent<LoadOnShot>().levelName = level;
	}

	static GameObject Collectible() {
		GameObject collectible = Prefab(Thing("Collectible", "Collectible", Vector3.zero, 2));
		Body(collectible, 1, true);
		collectible.AddComponent<CollectionHandler>();
		collectible.AddComponent<BlastOffPart>();
		collectible.AddComponent<CleanUp>();
		return collectible;
	}

	static GameObject Asteroid() {
		GameObject asteroid = Thing("Asteroid", "Obstacle", Vector3.zero);
		Body(asteroid, 1, false);
		DestructionHandler destruction = asteroid.AddComponent<DestructionHandler>();
		destruction.startHealth = 1;
		destruction.numberOfBits = 2;
		destruction.splosions = Particles("Explosion");
		asteroid.AddComponent<CleanUp>();
		asteroid.AddComponent<DropThingOnDestroy>().thingToDrop = Collectible();
		return asteroid;
	}

	static void Enemies() {
		GameObject enemy = Asteroid();
		enemy.name = "Enemy";
		enemy.tag = "Enemy";
		enemy.transform.localScale = Vector3.one * 2;
		enemy.GetComponent<DestructionHandler>().startHealth = 2;
		enemy.AddComponent<BaseEnemy>();
		enemy.AddComponent<EnemyActions>();
		enemy.AddComponent<ShootingHandler>();
		// Zeroing localPosition moves the gun from Gun's 2-unit offset onto the enemy's centre.
		Gun(enemy, Lazor(0.02f, 4), 20).transform.localPosition = Vector3.zero;
		PlaceSomeEnemies placer = new GameObject("EnemyPlacer").AddComponent<PlaceSomeEnemies>();
		placer.enemyPrefab = Prefab(enemy);
		placer.forwardDistance = 150;
	}
}
