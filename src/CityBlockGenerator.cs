/*
 * Builds randomly sized and colored buildings, one per frame, as children of this object until
 * maxBuildings exist. currentPosition steps along x. When the next block would pass the right edge
 * of a cityWidth band around the camera, it wraps left and moves one row forward in world z.
 */
using UnityEngine;

public class CityBlockGenerator : MonoBehaviour {

	public GameObject buildingPrefab;
	public float blockWidth = 5;
	public float blockHeight = 15;
	public float cityWidth = 700;
	public float streetWidth = 1,streetDeviation = .2f;
	public float alleyWidth = .5f, alleyDeviation = .1f;
	public float deviation = .1f, heightDeviation = .5f;
	public int maxBuildings = 100;
	public float startDistance = 50;
	private Vector2 currentPosition = Vector2.zero ;

	public Vector2 CurrentPosition { get{ return currentPosition ; } }
	// Use this for initialization
	void Start () {
		if(buildingPrefab == null)
		{
			buildingPrefab = GameObject.CreatePrimitive(PrimitiveType.Cube);
		}
		// The first row is centered on world x = 0 and later rows on the camera's x; with defaults
		// this starts near x = -347.
		currentPosition.x = -cityWidth/2 + (alleyWidth+ Random.Range(-alleyDeviation,alleyDeviation))+blockWidth/2;
		currentPosition.y += startDistance;
	
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.childCount < maxBuildings)
		{
			
			float centerDeviation = Random.Range(-deviation,deviation);
			CreateBuilding(currentPosition,centerDeviation);	
			// With defaults a row step is about 6.1 ± 0.2, and a step along x is about 5.5 ± 0.05.
			if(currentPosition.x +blockWidth+ alleyWidth >= Camera.main.transform.position.x+cityWidth/2)
			{
				//street;
				currentPosition.x = Camera.main.transform.position.x - cityWidth/2 + alleyWidth + alleyWidth*Random.Range(-alleyDeviation,alleyDeviation)+blockWidth/2;
				currentPosition.y = currentPosition.y +streetWidth 
									+ streetWidth*Random.Range(-streetDeviation,streetDeviation)
									+ blockWidth+ deviation;
			}
			else{
				currentPosition.x = currentPosition.x + blockWidth + 
					(alleyWidth + alleyWidth*Random.Range(-alleyDeviation,alleyDeviation));
			}
		}
	
	}
	/// <summary>
	/// The Vector2 arrives with z = 0, so its y becomes world z. Width scales by 1 + scalingFactor
	/// and height by 1 ± heightDeviation, and the building is lowered by its own height.
	/// </summary>
	void CreateBuilding(Vector3 placementPosition, float scalingFactor)
	{
		GameObject newThing = Instantiate(buildingPrefab,
		                                     new Vector3(placementPosition.x,0,placementPosition.y),
		                                     Quaternion.identity )as GameObject;
		newThing.transform.localScale = new Vector3(blockWidth + blockWidth*scalingFactor , 
		                                            					blockHeight +blockHeight* Random.Range(-heightDeviation,heightDeviation),
		                                            					blockWidth + blockWidth*scalingFactor);
		newThing.transform.position = newThing.transform.position- 
										new Vector3(0,newThing.transform.localScale.y,0);
		newThing.transform.parent = transform;
		newThing.GetComponentInChildren<Renderer>().material.color = 
								new Color(Random.value*.7f,Random.value*.7f,Random.value*.7f);
	}
}
