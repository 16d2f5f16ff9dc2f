/*
 * Play gives the tests Load and Run, which pass input lines to Levels.Hold and step Scene.Frame,
 * plus lookups by tag or name. Parallel runs are turned off because every test drives the same
 * static Scene and Levels.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's levels and runs their frames with input held, as the start does.
/// </summary>
public abstract class Play {
	/// <summary>
	/// xUnit builds a new instance for each test, so each test registers the levels and starts from
	/// random seed 1, which makes the spawns repeat.
	/// </summary>
	protected Play() {
		Levels.Register();
		UnityEngine.Random.seed = 1;
	}

	protected static void Load(string level) {
		Levels.Hold("0");
		Scene.Load(level);
	}

	/// <summary>
	/// The count that Levels.Hold returns for the line sets how many frames run; a count of 0 runs
	/// none.
	/// </summary>
	protected static void Run(string line) {
		for (int frame = Levels.Hold(line); frame > 0; frame--)
			Scene.Frame();
	}

	protected static GameObject Ship { get { return GameObject.FindGameObjectWithTag("Player"); } }
	protected static GameObject[] Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag); }
	protected static string Text(string name) { return GameObject.Find(name).guiText.text; }

	/// <summary>
	/// Boosts for up to 1000 frames until an Enemy exists; First throws if none has appeared by
	/// then.
	/// </summary>
	protected static GameObject FirstEnemy() {
		for (int frame = 0; frame < 1000 && Tagged("Enemy").Length == 0; frame++)
			Run("1 Boost=1");
		return Tagged("Enemy").First();
	}

	/// <summary>
	/// Charges for five frames, releases for one, then moves the target 6 ahead of the ship and 1
	/// to the right, and gives the hit 2 frames.
	/// </summary>
	protected static void Shoot(GameObject target) {
		Run("5 Fire");
		Run("1");
		target.transform.position = Ship.transform.position + new Vector3(1, 0, 6);
		Run("2");
	}

	/// <summary>
	/// Moves the first object with the tag, and throws if there is none.
	/// </summary>
	protected static GameObject Place(string tag, Vector3 position) {
		GameObject thing = Tagged(tag).First();
		thing.transform.position = position;
		return thing;
	}
}
