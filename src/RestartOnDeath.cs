using UnityEngine;

public class RestartOnDeath : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnDestroy()
	{
		// Skipped while a level is loading, so unloading the scene does not reload MainMenu.
		if(!Application.isLoadingLevel)
			Application.LoadLevel("MainMenu");
	}
}
