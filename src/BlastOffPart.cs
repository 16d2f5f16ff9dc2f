using UnityEngine;

public class BlastOffPart : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void BlastIntoSpace(Vector2 splosionParameters)
	{
		// Only attached parts blast, and since the part detaches, repeated broadcasts do nothing.
		if(transform.parent == null)
		return;
		// Read before detaching, because afterwards the root would be this part.
		Vector3 shipPosition = transform.root.position;
		transform.parent = null;
		if(rigidbody != null)
		{
			rigidbody.isKinematic = false;
			rigidbody.AddExplosionForce(splosionParameters.x,shipPosition,splosionParameters.y);
		}
	}
}
