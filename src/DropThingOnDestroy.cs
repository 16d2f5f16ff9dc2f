using UnityEngine;

public class DropThingOnDestroy : MonoBehaviour {
	public GameObject thingToDrop;
	public float dropChance = .5f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnDestroy ()
	{
		// Skipped during level loads, so scene teardown spawns no drops. A dropChance of 0.5 drops
		// about half the time.
		if (thingToDrop != null && !Application.isLoadingLevel && Random.value < dropChance)
		{
			GameObject newThing = Instantiate(thingToDrop,transform.position,gameObject.transform.rotation) as GameObject;
			newThing.rigidbody.isKinematic = false;
		}
	}
}
