using UnityEngine;

public class SmoothCamera : MonoBehaviour {

	public Transform target;
	public float depthDistance;
	public float rate;
	public float height;

	[Range(1, 10)]
	public float levelWidth = 10;

	[Range(1, 10)]
	public float levelHeight = 10; 

	void Start () {

	}
	
	/// <summary>
	/// The lateral and vertical follow rates grow with their gaps, so a distant ship is caught faster.
	/// Depth closes at the fixed rate.
	/// </summary>
	void Update () {
		if (target != null) {
			this.transform.position = new Vector3(
				Mathf.Lerp(this.transform.position.x, target.position.x, 
				           Time.deltaTime *
				           (Mathf.Abs(target.transform.position.x - this.transform.position.x))),

				Mathf.Lerp(this.transform.position.y, target.position.y + this.height, 
				           Time.deltaTime *
				           (Mathf.Abs(target.transform.position.y + this.height - this.transform.position.y))),

				Mathf.Lerp(this.transform.position.z, target.position.z - depthDistance, rate * Time.deltaTime));
		}
	}
}
