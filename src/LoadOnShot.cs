using UnityEngine;

public class LoadOnShot : MonoBehaviour {
	public string levelName;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision collision)
	{
		// Any collision loads the level; the loading check stops repeated requests while a load is
		// running.
		if(levelName!=null && !Application.isLoadingLevel)
			Application.LoadLevel(levelName);

	}
}
