using UnityEngine;

public class KillParticleSystem : MonoBehaviour {
	float lifeTime;
	// Use this for initialization
	void Start () {
		lifeTime = 0f;
	}
	
	// Update is called once per frame
	void Update () {
		lifeTime += Time.deltaTime;
		// Destroyed after one duration, so a looping system is also cut off there.
		if(lifeTime > GetComponent<ParticleSystem>().duration)
		{
			lifeTime = 0;
			Destroy (gameObject);
		}
	}
}
