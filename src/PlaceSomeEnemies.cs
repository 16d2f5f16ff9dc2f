/*
 * Once per second, rolls whether to spawn an enemy ahead of the camera. It then casts a ray down
 * from the top of the level to choose a height above whatever lies below.
 */
using UnityEngine;

public class PlaceSomeEnemies : MonoBehaviour {
	public GameObject enemyPrefab;
	private float elapsedTimeSinceSpawn;
	private Vector2 widthHeight;
	private Camera mainCamera;
	public float forwardDistance = 20;
	private int allButPlaneLayer;
	public float chanceOfSpawningPerSecond = 0.5f;
	public float distanceDeviation = .2f;
	// Use this for initialization
	void Start () {
		if(enemyPrefab == null)
		{
			Debug.LogError("Enemy prefab not set in EnemyPlacer");
		}
		elapsedTimeSinceSpawn = 0;
		mainCamera = Camera.main;
		widthHeight = new Vector2(GameSettings.LevelWidth ,GameSettings.MaxHeight);
		// The mask covers every layer except layer 8.
		allButPlaneLayer = 1 << 8;
		allButPlaneLayer = ~allButPlaneLayer; 
	}
	
	// Update is called once per frame
	void Update () {
		elapsedTimeSinceSpawn += Time.deltaTime;
		if(elapsedTimeSinceSpawn >= 1)
		{
			elapsedTimeSinceSpawn = 0;
			if(Random.value <= chanceOfSpawningPerSecond)
			{
				// With GameSettings, x falls within ±10 and y starts at 50; with defaults, z lands
				// 16 to 24 ahead of the camera.
				Vector3 spawnPosition = new Vector3(Random.Range(-widthHeight.x/2,widthHeight.x/2) ,
				                                    widthHeight.y ,
				                                    mainCamera.transform.position.z + forwardDistance + forwardDistance*Random.Range(-distanceDeviation,distanceDeviation) );
				RaycastHit hit;
				if(Physics.Raycast(spawnPosition,Vector3.down, out hit, widthHeight.y*2 , allButPlaneLayer))
				{
					GameObject hitObject = hit.collider.transform.root.gameObject;
					float hitHeight = hitObject.transform.localScale.y;
					// An enemy spawns only if the hit root's y scale is below 25, at a height
					// between that scale and 50; with no hit, it spawns between 10 and 50.
					if(hitHeight < widthHeight.y/2)
					{
						spawnPosition.y = Random.Range(hitHeight,widthHeight.y);
						SpawnEnemy(spawnPosition);
					}
				}
				else {
					spawnPosition.y = Random.Range(10, widthHeight.y);
					SpawnEnemy(spawnPosition);
				}
			}
		}
	
	}
	void SpawnEnemy(Vector3 enemyPosition)
	{
		Instantiate(enemyPrefab,
		            enemyPosition,
		            Quaternion.identity);
	
	}


}
