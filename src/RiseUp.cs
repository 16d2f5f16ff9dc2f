using UnityEngine;

public class RiseUp : MonoBehaviour {
	private float height;
	private float risenHeight;
	public float risePerSecond = .1f;
	// Use this for initialization
	void Start () {
		height = gameObject.transform.localScale.y ;
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rises by its own y scale in total; height 15 at 0.1 per second takes 150 s.
		if(risenHeight< height)
		{
			risenHeight += risePerSecond * Time.smoothDeltaTime;
			gameObject.transform.Translate(0,risePerSecond * Time.smoothDeltaTime,0);
		}
	}
}
