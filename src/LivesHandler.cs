/*
 * Shows the player's shields in a GUIText. Start subscribes to the LivesChange event of a
 * Player-tagged object and treats its startHealth as 100%. LifeChanger rewrites the percentage and
 * recolors the text.
 */
using UnityEngine;

public class LivesHandler : MonoBehaviour {
	private GameObject playerShip ;
	private float startLives;
	private GUIText livesText;
	// Use this for initialization
	void Start () {
		livesText = gameObject.GetComponent<GUIText>();
		playerShip = GameObject.FindGameObjectWithTag("Player");
		if(playerShip == null)
		{
			Debug.LogError("No player found, lives will be ignored.");
		}
		else {
			playerShip.GetComponent<DestructionHandler>().LivesChange += LifeChanger;
			startLives = playerShip.GetComponent<DestructionHandler>().startHealth;
			gameObject.GetComponent<GUIText>().text = "Shields at: 100%";
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void LifeChanger(GameObject e , float newLife)
	{
		// With startHealth 5, health 3 shows 60%. The color follows raw health, not the
		// percentage, and changes for any sender.
		float shields = newLife/startLives * 100;
		if(e.tag == "Player")
		{
			livesText.text = "Shields at: "+shields +"%";
		}
		if(newLife <= 2 )
			livesText.color = Color.red;
		else if(newLife <= 4)
			livesText.color = Color.yellow;
		else
			livesText.color = Color.green;
	}
}
