using UnityEngine;

public class CleanUp : MonoBehaviour {
	public float cleanDistance = 20;
	private Camera mainCamera;
	// Use this for initialization
	void Start () {
		mainCamera = Camera.main;
	}
	
	// Update is called once per frame
	void Update () {
		// Assumes the camera travels toward +z; anything more than cleanDistance behind it is
		// removed.
		if(transform.position.z + cleanDistance < mainCamera.transform.position.z )
		Destroy(gameObject);
	}
}
