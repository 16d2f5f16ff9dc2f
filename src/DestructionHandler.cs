/*
 * Tracks hit points for its object. OnCollisionEnter removes one per hit from an Obstacle, Enemy
 * or Bullet root and raises LivesChange. Once health reaches zero, Update scores obstacles and
 * enemies, broadcasts BlastIntoSpace, and spawns explosion particles and smaller copies of this
 * object. It then destroys the object.
 */
using UnityEngine;

public class DestructionHandler : MonoBehaviour {
	public delegate void EventHandler(GameObject e,float newLife );
	public event EventHandler LivesChange;
	public ParticleSystem splosions;
	public GameObject asteroidBits;
	public int numberOfBits;
	public float startHealth = 5;
	public float baseXplosionForce = 50,baseXplosionRadius=5;
	private ScoreHandler spacepoints;
	private float currentHealth;
	public float CurrentHealth { get { return currentHealth;  } }
	// Use this for initialization
	void Start () {
		currentHealth = startHealth;
		GameObject scoreText = GameObject.Find("ScoreText");
		if(scoreText != null)
		{
			spacepoints = scoreText.GetComponent<ScoreHandler>();
				}
		else {
			Debug.LogError("NO SCORE TEXT! THIS WILL EXPLODE!");
		}
	}
	
	// Update is called once per frame
	void Update () {

		if(currentHealth <= 0 )
		{
			if(tag == "Obstacle" || tag == "Enemy")
			{
				if(spacepoints != null)
					spacepoints.addScore(1);
				else
					Debug.LogError("Someone forgot the score handler again!");
			}
			// The Vector2 carries explosion force in x and radius in y; the message reaches this
			// object and its children, with no error if none handles it.
			BroadcastMessage("BlastIntoSpace",new Vector2(baseXplosionForce,baseXplosionRadius) ,SendMessageOptions.DontRequireReceiver);
			Instantiate(splosions,transform.position,transform.rotation);
			for(int i = 0 ; i < numberOfBits ; i++)
			{
				// Each copy clones this object, not a prefab, and carries half as many bits, so
				// splitting ends. For example, 4 bits give 4 copies with 2, then 8 with 1, then 8
				// with 0.
				asteroidBits = Instantiate(gameObject, transform.position + Random.onUnitSphere, transform.rotation) as GameObject;
				asteroidBits.transform.localScale = transform.localScale * .25f;
				asteroidBits.GetComponent<DestructionHandler>().numberOfBits = Mathf.FloorToInt(numberOfBits/2);
				asteroidBits.rigidbody.velocity = Vector3.zero;
				asteroidBits.rigidbody.AddExplosionForce(baseXplosionForce,transform.position,baseXplosionRadius);
				asteroidBits.tag = "Obstacle";
				asteroidBits.rigidbody.freezeRotation = false;
				asteroidBits.rigidbody.constraints = RigidbodyConstraints.None;
				if(Application.loadedLevelName == "PlanetSide")
				{
					asteroidBits.rigidbody.useGravity = true;
					asteroidBits.transform.position += Vector3.up * 10;
				}
			}
			Destroy(gameObject);
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		string otherTag = collision.collider.transform.root.gameObject.tag;
		// Hits between objects with the same tag, or parts of the same root, are ignored.
		if(gameObject.CompareTag(otherTag) || collision.collider.transform.root == transform.root)
		return;
		if(otherTag == "Obstacle" || otherTag == "Enemy" || otherTag == "Bullet")
		{
			currentHealth -- ;
			OnLivesChange();
		}
			
	}

	void OnDestroy()
	{

	}
	void OnLivesChange()
	{
		if(LivesChange != null)
		{
			LivesChange(gameObject,currentHealth);
		}
	}
}
