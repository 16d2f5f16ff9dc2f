/*
 * Turns an enemy toward the nearest Player-tagged object and fires at it on a cooldown. Start
 * caches the player list once. Update picks the closest surviving entry, slerps rotation toward it
 * and calls OnFire every frame. OnFire raises FireLazors only when shotInterval has passed since
 * the last shot.
 */
using UnityEngine;

public class BaseEnemy : MonoBehaviour {
	public delegate void ButtonHandler(GameObject e, ButtonStates buttonState);
	public event InputHandler MoveHorizontal; 
	public event InputHandler MoveVertical; 
	public event InputHandler FireLazors; 
	public delegate void InputHandler(GameObject e, float strength);
	public delegate void EventHandler(GameObject e);
	public float turnSpeed = 5; 
	public float shotInterval = 1;
	public const float detectionDistance = float.PositiveInfinity;
	private GameObject[] mainPlayers;
	private GameObject closestPlayer;
	private Quaternion initialRotation;
	private float timeSinceLastShot;
	// Use this for initialization
	void Start () {
		mainPlayers = GameObject.FindGameObjectsWithTag("Player");
		initialRotation = transform.rotation;
		// Starting at the full interval lets the first shot go out as soon as a player is found.
		timeSinceLastShot = shotInterval;
	}
	
	// Update is called once per frame
	void Update () {
		// The counter stops growing once it reaches the interval, and OnFire resets it to zero
		// after each shot.
		if(timeSinceLastShot < shotInterval)
		{
			timeSinceLastShot += Time.deltaTime;
		}
		if(mainPlayers != null)
		{
			closestPlayer = null;
			float closestDistance = Mathf.Infinity;
			 foreach (GameObject player in mainPlayers)
			{
				// Destroyed players stay in the cached array but compare equal to null, so they
				// are skipped.
				if(player != null)
				if(Vector3.Distance(player.transform.position,transform.position) < closestDistance)
				{
					closestPlayer = player;
					closestDistance = Vector3.Distance(player.transform.position,transform.position);
				}
			}
			if(closestPlayer != null)
			{
				Quaternion targetRotation = Quaternion.LookRotation(Vector3.Normalize(closestPlayer.transform.position-gameObject.transform.position));
				transform.rotation = Quaternion.Slerp( transform.rotation, targetRotation, Time.deltaTime * turnSpeed);
				OnFire(1);
			}
		
		}

	}
	void OnMoveHorizontal(float strength)
	{
		if(MoveHorizontal != null) 
		{
			MoveHorizontal(gameObject, strength);
		}
	}
	void OnMoveVertical(float strength)
	{
        if (MoveVertical != null)
        {
            MoveVertical(gameObject, strength);
        }
    }
    void OnFire(float strength)
    {
        if (timeSinceLastShot >= shotInterval)
        {
            if (FireLazors != null)
            {
                FireLazors(gameObject, Mathf.Min(strength, 1));
            }
            timeSinceLastShot = 0;
        }

    }
}
