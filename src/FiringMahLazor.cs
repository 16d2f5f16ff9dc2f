/*
 * Spawns the lazors object forwardOffset ahead of this one and pushes it forward with a force
 * chosen by strength.
 */
using UnityEngine;

public class FiringMahLazor : MonoBehaviour {
	public GameObject lazors ; 
	public float forwardOffset;
	public float minSpeed = 50, maxSpeed = 100;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void FireMahLazor(float strength)
	{
		if(lazors != null)
		{
			GameObject newGun = Instantiate(lazors, transform.position + transform.forward * forwardOffset, gameObject.transform.rotation) as GameObject; 
			// Lerp clamps strength to 0–1, so with defaults 0.5 gives 75.
			newGun.rigidbody.AddForce(newGun.transform.forward*Mathf.Lerp(minSpeed,maxSpeed,strength));
		}
	}



}
