/*
 * Moves and tilts a ship's rigidbody on each physics step from input events. On a Player-tagged
 * root, Start subscribes listeners to the ShipInputHandler on the same object. Those listeners
 * only set translation vectors, a target rotation and flags, which FixedUpdate then reads.
 * FixedUpdate pushes the ship along world forward at accelerationSpeed times boostSpeed plus the
 * steered offset, and eases boostSpeed back toward 1. It then either spins a barrel roll, slerps
 * toward the bank target, or slerps back to releaseRotation.
 */
using UnityEngine;

public class ShipPhysicsHandler : MonoBehaviour {

	public float moveSpeed = 10;
	public float accelerationSpeed = 100;
	public float bankTurnSpeed = 5;
	public float hardSpeedMultiplier = 1.5f;
	public float barrelRollSpeed = 1;
	public float rollPeriod = 0.5f;
	public float minimumDistance = 1;
	public float maxBoost = 10f;

	/// <summary>
	/// Pitch banks are 5 degrees about the left axis and hard banks are 15-degree yaws; the
	/// listeners compose these with releaseRotation.
	/// </summary>
	Quaternion bankUp = Quaternion.AngleAxis(5, Vector3.left);
	Quaternion bankDown = Quaternion.AngleAxis(-5, Vector3.left);
	Quaternion bankHardRight = Quaternion.AngleAxis (15, Vector3.up);
	Quaternion bankHardLeft = Quaternion.AngleAxis (-15, Vector3.up);
	/// <summary>
	/// Plain left and right banks combine a yaw, a small pitch and a 15-degree roll, and are used
	/// as absolute targets rather than being composed with releaseRotation.
	/// </summary>
	Quaternion bankLeft = Quaternion.AngleAxis(-15, Vector3.up) * Quaternion.AngleAxis(-5, Vector3.left) * Quaternion.AngleAxis(15, Vector3.forward);
	Quaternion bankRight = Quaternion.AngleAxis(15, Vector3.up) * Quaternion.AngleAxis(-5, Vector3.left) * Quaternion.AngleAxis(-15, Vector3.forward);

	public float rotateBackSpeed = 5;
	
	/// <summary>
	/// releaseRotation is the rest pose the ship eases back to when not banking, and holding a hard
	/// turn swaps it for a 90-degree roll; rotateToFixed is the current bank target.
	/// </summary>
	Quaternion releaseRotation;
	Quaternion defaultRotation;
	Quaternion rotateToFixed;
	Vector3 translateHorizontal;
	Vector3 translateVertical;
	
	bool isBanking = false;
	bool isHardTurn = false;
	float barrelRollTimer = 0;
	float barrelRollAngle = 0;
	/// <summary>
	/// Multiplier on forward speed, where 1 is the rest value FixedUpdate returns to.
	/// </summary>
	float boostSpeed = 1;
	bool isBoosting = false;

	[Range (10, 1000)]
	public float levelWidth = 10;
	[Range (10, 1000)]
	public float levelHeight = 10;

	Vector3 centralPosition;

	void Start () {
		// Only player ships are wired to input.
		if (transform.root.CompareTag("Player")) {
			ShipInputHandler shipInputHandler = gameObject.GetComponent<ShipInputHandler>();
			
			if (shipInputHandler != null) {
				shipInputHandler.MoveHorizontal += MoveHorizontalListener;
				shipInputHandler.MoveVertical += MoveVerticalListener;
				shipInputHandler.Boost += BoostListener;

				shipInputHandler.HardLeft += HardLeftListener;
				shipInputHandler.HardRight += HardRightListener;
				shipInputHandler.MovementRelease += HandleMovementRelease;
			}
		}
		
		defaultRotation = gameObject.transform.rotation;
		releaseRotation = defaultRotation;
		rotateToFixed = defaultRotation;
		translateHorizontal = Vector3.zero;
		translateVertical = Vector3.zero;

		centralPosition = transform.position;
	}

	void Update () {

	}

	void FixedUpdate () {
		RaycastHit hit;
		if (Physics.Raycast (transform.position, Vector3.down, out hit)) {

			// Downward steering is cancelled when the ground hit is closer than minimumDistance,
			// unless the combined steer is under 0.1 long; if the ray hits nothing, there is no
			// limit.
			if (translateVertical.y < 0 && hit.distance < minimumDistance) {
				if ((translateVertical + translateHorizontal).magnitude >= 0.1f) {
					translateVertical = Vector3.zero;
				}
			}
		}



		// Offsets are per second, scaled by the fixed step: with accelerationSpeed 100, boostSpeed
		// 1 and no steering, the ship advances 100 units per second.
		gameObject.rigidbody.MovePosition	(transform.position + (
			(translateHorizontal + translateVertical) * moveSpeed
			+ Vector3.forward * accelerationSpeed * boostSpeed)
			* Time.fixedDeltaTime);


		// boostSpeed decays toward 1 at 5 per second, and the 0.9 to 1.1 dead band stops it
		// overshooting; from 3 with a 0.02 step, it loses 0.1 per step.
		if (boostSpeed > 1.1f) {
			this.boostSpeed -= 5 * Time.fixedDeltaTime;

		} else if (boostSpeed < 0.9f) {
			this.boostSpeed += 5 * Time.fixedDeltaTime; 
		}

		// A roll overrides banking and spins about the local forward axis at barrelRollAngle times
		// barrelRollSpeed degrees per second; with 180, 1 and rollPeriod 0.5, that is about 90
		// degrees.
		if (barrelRollTimer > 0) {
			gameObject.transform.Rotate(Vector3.forward, barrelRollAngle * Time.fixedDeltaTime * barrelRollSpeed);
			barrelRollTimer -= Time.fixedDeltaTime;
		}
		else if (this.isBanking) {
			gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation,
				rotateToFixed, 
			                                                 Time.fixedDeltaTime * bankTurnSpeed);
		}
		else {
			gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation,
				releaseRotation, 
			                                                 Time.fixedDeltaTime * rotateBackSpeed);
		}
	}

	void MoveVerticalListener (GameObject sender, float strength) {
		float cameraDistanceFromShip = Camera.main.transform.position.y - transform.position.y;

		// Steering is allowed while within levelHeight of the camera, or when the push is toward
		// the camera's side; otherwise movement stops but banking still applies.
		if (Mathf.Abs(cameraDistanceFromShip) < levelHeight
			|| Mathf.Sign (cameraDistanceFromShip) == Mathf.Sign (strength)) {
			translateVertical = Vector3.up * strength;
		} else {
			translateVertical = Vector3.zero;
		}
		// A strength of zero keeps the previous bank target.
		if (strength < 0) {
			rotateToFixed = this.bankDown * releaseRotation;
		} else if (strength > 0) {
			rotateToFixed = this.bankUp * releaseRotation;
		}

		this.isBanking = true;
	}

	void MoveHorizontalListener (GameObject sender, float strength) {
		float cameraDistanceFromShip = Camera.main.transform.position.x - transform.position.x;
		if (Mathf.Abs(cameraDistanceFromShip) < levelWidth
			|| Mathf.Sign (cameraDistanceFromShip) == Mathf.Sign (strength)) {
			translateHorizontal = Vector3.right * strength;
		} else {
			translateHorizontal = Vector3.zero;
		}
		if (isHardTurn) {
			if (strength < 0) {
				rotateToFixed = this.bankHardLeft * releaseRotation;
			} else if (strength > 0) {
				rotateToFixed = this.bankHardRight * releaseRotation;
			}
		}
		else {
			if (strength < 0) {
				rotateToFixed = bankLeft;
			} else if (strength > 0) {
				rotateToFixed = bankRight;
			}
		}
		
		this.isBanking = true;
	}

	/// <summary>
	/// Strength accumulates and is clamped to 0..maxBoost, after which FixedUpdate decays it.
	/// </summary>
	void BoostListener (GameObject sender, float strength) {
		this.isBoosting = true;
		this.boostSpeed += strength;
		if (boostSpeed > maxBoost) {
			boostSpeed = maxBoost;
		} else if (boostSpeed < 0) {
			boostSpeed = 0;
		}
	}

	void HardLeftListener (GameObject sender, ButtonStates buttonState) {
		// A double press starts a roll and holding swaps the rest pose; isNewPress is ignored.
		if (buttonState == ButtonStates.isDoublePress) {
			barrelRollAngle = 180f;
			barrelRollTimer = rollPeriod;
		} else if (buttonState == ButtonStates.isHeld) {
			releaseRotation = Quaternion.AngleAxis (90.0f, Vector3.forward);
			isHardTurn = true;
		} else if (buttonState == ButtonStates.isRelease) {
			releaseRotation = defaultRotation;
			isHardTurn = false;
		}
	}

	void HardRightListener (GameObject sender, ButtonStates buttonState) {
		if (buttonState == ButtonStates.isDoublePress) {
			barrelRollAngle = -180f;
			barrelRollTimer = rollPeriod;
		} else if (buttonState == ButtonStates.isHeld) {
			releaseRotation = Quaternion.AngleAxis (-90.0f, Vector3.forward);
			isHardTurn = true;
		} else if (buttonState == ButtonStates.isRelease) {
			releaseRotation = defaultRotation;
			isHardTurn = false;
		}
	}

	/// <summary>
	/// Translation stops and FixedUpdate eases back to releaseRotation, while rotateToFixed is
	/// kept.
	/// </summary>
	void HandleMovementRelease (GameObject sender) {
		isBanking = false;
		translateHorizontal = Vector3.zero;
		translateVertical = Vector3.zero;
	}
}
