/*
 * Removes a projectile after lifetime seconds or at its first collision; on a hit it first spawns
 * hitParticles at its position, if they are set.
 */
using UnityEngine;

public class BulletHandler : MonoBehaviour {
	public float lifetime = 10;
	private float currentLife;
	public ParticleSystem hitParticles;
	// Use this for initialization
	void Start () {
		currentLife = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(currentLife >= lifetime )
		{
			Destroy(gameObject);
		}
		else 
		currentLife += Time.deltaTime;
	}
	void OnCollisionEnter(Collision collision)
	{
	    if(hitParticles != null)
		{
			Instantiate(hitParticles,transform.position,transform.rotation);
		}
		Destroy(gameObject);
	}
}
