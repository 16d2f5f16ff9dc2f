using UnityEngine;

/// <summary>
/// Subscribes to ShipInputHandler on Player roots and to BaseEnemy on Enemy roots.
/// </summary>
public class ShootingHandler : MonoBehaviour {

	public GameObject lazors;
	//how far forward of the ship we spawn the
	//fired a lazor
	public float forwardOffset = 0;
	private bool isPlayer;

	//Determines the min and max speeds of lazors fired
	//by the power of shift
	public float minSpeed = 50;
	public float maxSpeed = 100;

	void Start () {

		if (transform.root.CompareTag ("Player")) {
			isPlayer = true;
			gameObject.GetComponent<ShipInputHandler> ().FireLazors += this.FireLazors;
		} else if (transform.root.CompareTag ("Enemy")) {
			gameObject.GetComponent<BaseEnemy>().FireLazors += this.FireLazors;
		}
	}

	void Update () {
	
	}

	void FireLazors(GameObject sender, float strength) {
		// Every ship broadcasts the shot to its children, but only players spawn a projectile
		// here.
		this.BroadcastMessage ("FireMahLazor", strength, SendMessageOptions.DontRequireReceiver);
		if (lazors != null && isPlayer) {
			GameObject newLazor = (GameObject)Instantiate (lazors,
			                                               (sender.transform.localPosition + sender.transform.forward * forwardOffset),
			                                               gameObject.transform.rotation);
			// Lerp clamps strength to 0..1. With the defaults, 0.5 gives a force of 75.
			newLazor.rigidbody.AddForce (newLazor.transform.forward * Mathf.Lerp (minSpeed, maxSpeed, strength));
			newLazor.transform.localScale = Vector3.one * 2;
		}
	}
}
