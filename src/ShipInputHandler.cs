/*
 * Turns player input into events each frame. These cover horizontal and vertical axes past a 0.1
 * dead zone, the negated Boost axis, hard-left and hard-right button states with double-press
 * detection, and a charged fire strength. It also toggles vertical inversion and loads MainMenu on
 * Reset.
 */
using UnityEngine;

public class ShipInputHandler : MonoBehaviour {
	public delegate void ButtonHandler(GameObject e,ButtonStates buttonState);
	public event InputHandler MoveHorizontal; 
	public event InputHandler MoveVertical; 
	public event InputHandler Boost; 
	public event ButtonHandler HardLeft; 
	public event ButtonHandler HardRight; 
	public event EventHandler MovementRelease; 
	public event InputHandler FireLazors; 
	public delegate void InputHandler(GameObject e, float strength);
	public delegate void EventHandler(GameObject e);
	public float fireChargeTime = 1 ;
	public float doublePressPeriod = .2f;
	private float currentCharge;
	bool previousMovement;
	// Use this for initialization
	private float doubleLeft,doubleRight;
	private bool isInverted;
	void Start () {
		currentCharge = 0;
		
	}
	
	// Update is called once per frame
	void Update () {
		// moved stays true only when neither axis passes the dead zone this frame.
		bool moved = true;
		float currentAxis=Input.GetAxis("Horizontal");
		if(Mathf.Abs(currentAxis) >= .1)
		{
			OnMoveHorizontal(currentAxis);
			moved = false;
		}
	 	currentAxis=Input.GetAxis("Vertical");
		if(Mathf.Abs(currentAxis) >= .1)
		{
			if(isInverted)
			{
				currentAxis = -currentAxis;
			}
			OnMoveVertical(currentAxis);
			moved = false;
		}
		currentAxis=Input.GetAxis("Boost");
		OnBoost(-currentAxis);
		// MovementRelease fires on each idle frame that follows an idle frame; previousMovement
		// starts false, so the first frame never fires.
		if(moved && previousMovement)
		OnMovementRelease();
		previousMovement = moved;
		if(Input.GetButton("HardLeft"))
		{
			if(doubleLeft>0)
			{
				doubleLeft = 0;
				OnHardLeft (ButtonStates.isDoublePress);
			}
			else
				OnHardLeft (ButtonStates.isHeld);
		}
		else if(Input.GetButtonUp("HardLeft"))
		{
			OnHardLeft (ButtonStates.isRelease);
			// Releasing opens a doublePressPeriod window. Pressing again before it runs out gives
			// one isDoublePress frame and then isHeld; by default that means re-pressing within
			// 0.2 seconds.
			doubleLeft = doublePressPeriod;
		}
		if(doubleLeft > 0)
		doubleLeft -= Time.deltaTime;
		if(Input.GetButton("HardRight"))
		{
			if(doubleRight > 0)
			{
				OnHardRight (ButtonStates.isDoublePress);
				doubleRight = 0;
			}
			else 
				OnHardRight (ButtonStates.isHeld);
		}
		else if(Input.GetButtonUp("HardRight"))
		{
			OnHardRight (ButtonStates.isRelease);
			doubleRight = doublePressPeriod;
		}
		if(doubleRight > 0)
			doubleRight -= Time.deltaTime;
		if(Input.GetButton("Fire"))
		{
			// Charge grows by deltaTime over fireChargeTime while held. With 1 second, a
			// half-second hold fires at 0.5 on release, and OnFire caps it at 1.
			if(currentCharge < 1)
				currentCharge += Time.deltaTime/fireChargeTime;
			
		}
		else if(currentCharge > 0)
		{
			OnFire(currentCharge);
			currentCharge =0;
		}
		if(Input.GetButton("Reset"))
		{
			Application.LoadLevel("MainMenu");
		}
		if(Input.GetButtonDown("Inverted"))
		{
			isInverted= !isInverted;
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
		if(MoveVertical != null) 
		{
			MoveVertical(gameObject, strength);
		}
	}
	void OnBoost(float strength)
	{
		if(Boost != null) 
		{
			Boost(gameObject, strength);
		}
	}
	void OnHardRight(ButtonStates currentState)
	{
		if(HardRight != null) 
		{
			HardRight(gameObject, currentState);
		}
	}
	void OnHardLeft(ButtonStates currentState)
	{
		if(HardLeft != null) 
		{
			HardLeft(gameObject, currentState);
		}
	}
	void OnMovementRelease()
	{
		if(MovementRelease != null) 
		{
			MovementRelease(gameObject);
		}
	}
	void OnFire(float strength)
	{
		if(FireLazors != null) 
		{
			FireLazors(gameObject, Mathf.Min(strength,1));
		}
	}
}
