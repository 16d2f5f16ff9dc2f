/*
 * Attaches a Collectible to the Player-tagged root it touches. It parents to that root, faces
 * along the contact normal, moves one unit along the player's forward and turns kinematic, then
 * raises CollectedByPlayer with that root.
 */
using UnityEngine;

public class CollectionHandler : MonoBehaviour {

	// Use this for initialization
	private bool isCollected;
	public delegate void EventHandler(GameObject e);
	public event CollectionHandler.EventHandler CollectedByPlayer;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collision)
	{
		// Having a parent means it is already attached, so later contacts are ignored.
		if(transform.parent != null)
		return;
		if(collision.collider.transform.root.tag == "Player" && tag == "Collectible" )
		{
			Transform root = collision.collider.transform.root;
			transform.parent = root;
			transform.rotation = Quaternion.LookRotation(collision.contacts[0].normal);
			transform.position += transform.root.forward;
			if(rigidbody!= null)
			rigidbody.isKinematic = true;
			OnCollectedByPlayer(root.gameObject);
		}
	}
	void OnCollectedByPlayer(GameObject player)
	{
		if(CollectedByPlayer != null) 
		{
			CollectedByPlayer(player);
		}
	}
}
