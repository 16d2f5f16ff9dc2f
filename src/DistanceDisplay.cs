using UnityEngine;

public class DistanceDisplay : MonoBehaviour {
	private Vector3 startPosition;
	private Transform mainCameraTransform;
	// Use this for initialization
	void Start () {
		mainCameraTransform = Camera.main.transform;
		startPosition = mainCameraTransform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Only z travel since Start counts, floored to whole meters.
		float distance = Mathf.Abs(mainCameraTransform.position.z-startPosition.z);
		gameObject.GetComponent<GUIText>().text = Mathf.FloorToInt(distance).ToString() + " meters";
	}
}
