/*
 * Each frame rebuilds the motor's MoveVector from input and then lets the motor act on it, so
 * input must be gathered before UpdateMotor. Touch devices read the on-screen joystick; desktops
 * read keyboard axes and toggle aim with the right mouse button. Awake finds its sibling
 * components, registers itself as the PlayerManager's Controller, and stops the NavMeshAgent from
 * moving the transform.
 */
using UnityEngine;

public class TP_Controller : MonoBehaviour
{ /// <summary>
  /// Handles player input and initiates modules.
  /// </summary>

	[HideInInspector] public TP_Animator animationScript;
	[HideInInspector] public TP_Motor motorScript;
	[HideInInspector] public PlayerManager playerManager;

	/// <summary>
	/// Desktop axis readings within plus or minus deadZone add nothing; with 0.1, a Vertical
	/// reading of 0.05 is ignored.
	/// </summary>
	public float deadZone = 0.1f;
	
	public delegate void aimButtonDelegate();
	public event aimButtonDelegate OnAimButtonEvent;

	public bool AimMode = false;

	public Joystick moveJoystick;
	public CharacterController controller;

	bool debug_mouseEnabled = false;//for mouse-only input during debug
	
	//Awake is called when the script instance is being loaded.
	void Awake()
	{
		if(!controller)
			controller = GetComponent<CharacterController>();
		if (!animationScript)
			animationScript = GetComponent<TP_Animator>();
		
		if (!motorScript) motorScript = GetComponent<TP_Motor>();
		
		if (!playerManager) {
			playerManager = GetComponent<PlayerManager>();
		}

		GetComponent<NavMeshAgent>().updatePosition = false;	

		playerManager.Controller = this;

		if(SystemInfo.deviceType == DeviceType.Desktop) {
			debug_mouseEnabled = true;
		}

		else {
			debug_mouseEnabled = false;
		}
	}

	void Update()
	{
		if (Camera.main == null) return;
		
		//get the input from gamepad and find out the relative forward
		GetLocomotionInput();

		//send all the input to the motor. It will perform the actions
		motorScript.UpdateMotor();
	}

	/// <summary>
	/// Copies MoveVector.y into VerticalVelocity before clearing MoveVector, so last frame's
	/// vertical motion is not lost when horizontal input is rebuilt.
	/// </summary>
	void GetLocomotionInput()
	{
		//store the vertical velocity that has been calculated in the motor
		motorScript.VerticalVelocity = motorScript.MoveVector.y;

		//reset the moveVector
		motorScript.MoveVector = Vector3.zero;

		if(!debug_mouseEnabled){
			motorScript.MoveVector += new Vector3(this.moveJoystick.GetAxis().x, 0, this.moveJoystick.GetAxis().y);
		}

		else {
			//Get the Keyboard input 
			if (Input.GetAxis("Vertical") > deadZone || Input.GetAxis("Vertical") < -deadZone)
				motorScript.MoveVector += new Vector3(0, 0, Input.GetAxis("Vertical"));
			
			//Get the Keyboard input 
			if (Input.GetAxis("Horizontal") > deadZone || Input.GetAxis("Horizontal") < -deadZone)
				motorScript.MoveVector += new Vector3(Input.GetAxis("Horizontal"),0, 0);
		}

		if(debug_mouseEnabled && Input.GetMouseButtonDown(1)) {
			AimMode = !AimMode;
			OnAimButton();
		}

		// The distance stat grows by half the current speed times the frame time; at 4 units/s
		// with 0.02 s frames that is 0.04 per frame.
		LevelStats.DistanceTravelled += controller.velocity.magnitude*Time.deltaTime*0.5f;

		animationScript.DetermineMoveDirection();//check if we are running forward or backward
	}

	public void OnAimButton()
	{
		if(OnAimButtonEvent != null) {
			OnAimButtonEvent();
		}
	}
};
