/*
 * Spawns asteroids at a fixed rate in an area ahead of the main camera, and shrinks that area over
 * time. Update counts a timer down; each time it runs out, the area narrows and the asteroid
 * object is cloned at a random point in it. The clone gets a random size between 1 and 2 and a
 * random spin.
 */
using UnityEngine;

public class AsteroidGenerator : MonoBehaviour {
	public GameObject asteroid ; 
	public Camera mainCamera ;
	public float maxWidth ; 
	public float maxHeight ;
	public float asteroidsPerSecond = 1;
	private float currentWidth,currentHeight;
	[Range(1,500)]
	public float creationDistance;
	private float currentTimer;
	// Use this for initialization
	void Start () {
		currentTimer = 1/asteroidsPerSecond;
		currentWidth = maxWidth;
		currentHeight = maxHeight;
		if(Camera.main)
			mainCamera = Camera.main;

	}
	
	// Update is called once per frame
	void Update () {
		if(currentTimer > 0)
		{
			currentTimer -= Time.deltaTime;
		}
		else {

			// The reset timer also sets the shrink step. At 2 per second, each spawn narrows width
			// and height by 0.5 until they are no longer above 20 and 10, so they can end slightly
			// below.
			currentTimer = 1/asteroidsPerSecond;
			if(currentWidth > 20)
				currentWidth -= currentTimer;
			if(currentHeight > 10)
				currentHeight -= currentTimer;
			GameObject newAsteroid = Instantiate(asteroid,
			                           GetRandomPosition(mainCamera.transform.position + Vector3.forward * creationDistance,currentWidth,currentHeight),mainCamera.transform.rotation) as GameObject;
			newAsteroid.transform.localScale = Vector3.one * Random.Range(1f,2f);
			newAsteroid.rigidbody.AddTorque(Random.insideUnitSphere*10,ForceMode.Impulse);
		}
	}
	
	Vector3 GetRandomPosition(Vector3 centerPosition, float width, float height)
	{
		Vector3 dir = Vector3.zero;
		dir.x = Random.Range(-width/2,width/2);
		dir.y = Random.Range(-height/2,height/2);
		return centerPosition+dir;
	}
}
