/*
 * Moves the player through its CharacterController each time UpdateMotor is called. It first turns
 * the body toward the camera's yaw, then converts the local MoveVector to world space and scales
 * it by a speed chosen from the animator's direction and aim mode. It then adds falling speed and
 * moves. After the call MoveVector holds the world velocity, so it must be set again before the
 * next call.
 */
using UnityEngine;

public class TP_Motor : MonoBehaviour {
	
	public CameraTest CameraScript;
	public TP_Animator AnimationScript;
	public TP_Controller ControllerScript;
	
	public float ForwardSpeed = 10.0f;
	public float BackwardSpeed = 5.0f;
	public float StrafeSpeed = 7.0f;
	
	public float AimForwardSpeed = 5.0f;
	public float AimBackwardSpeed = 2.0f;
	public float AimStrafeSpeed = 4.0f;
	
	public float Gravity = 21.0f;
	public float TerminalVelocity = 20.0f;
	/// <summary>
	/// Base vertical speed, copied into MoveVector.y before gravity on each call; this class never
	/// writes it.
	/// </summary>
	public float VerticalVelocity;
	
	Transform myTransform; // needs a transform.
	Transform mainCamTransform;
	
	
	public Vector3 MoveVector {
		get;
		set;
	}
	
	/// <summary>
	/// Added to whatever base speed MoveSpeed picks; Start sets it to 0.
	/// </summary>
	public float SpeedModifier {
		get;
		set;
	}
	
	void Awake () {
		if (!CameraScript) {
			CameraScript = Camera.main.GetComponent<CameraTest>();	
		}
		if (!AnimationScript) {
			AnimationScript = GetComponent<TP_Animator>();	
		}
		if (!ControllerScript) {
			ControllerScript = GetComponent<TP_Controller>();	
		}
		myTransform = transform;
		mainCamTransform = Camera.main.transform;
	}
	
	// Use this for initialization
	void Start () {
		SpeedModifier = 0;
	}
	
	// Update is called once per frame	
	public void UpdateMotor () {
		// Rotation comes first, so the TransformDirection in ProcessMotion uses the updated
		// facing.
		SnapAllignWithCamera();
		ProcessMotion();
	}
	
	void ProcessMotion () {
		
		// Transform with respect to local space
		MoveVector = myTransform.TransformDirection(MoveVector);
		
		// Normalize if we are not moving in a corner
		if (MoveVector.magnitude > 1) {
			// Keeps diagonal input from moving faster: local (1,0,1) has a magnitude of about 1.41
			// and is scaled down to 1.
			MoveVector = Vector3.Normalize(MoveVector);
		}
		
		// Change speed & Multiply with world speed sen
		MoveVector *= MoveSpeed();
		
		// Stop acceleration from happening on the Y Axis
		MoveVector = new Vector3(MoveVector.x, VerticalVelocity , MoveVector.z);
		
		// Handle gravity, so downward velocity does not exceed 20m/s
		ApplyGravity();
		
		// finally move
		ControllerScript.controller.Move(MoveVector * Time.deltaTime);
	}
	
	/// <summary>
	/// Each call moves Time.deltaTime × 10 of the way toward the camera's yaw, about 0.17 at 60
	/// fps, and keeps the current pitch and roll.
	/// </summary>
	void SnapAllignWithCamera () {
		
		// Get quaternion rotation on Y Axis
		Quaternion newRotation = Quaternion.Euler(myTransform.eulerAngles.x, CameraScript.X, myTransform.eulerAngles.z);
		
		// Apply new rotation, but do it slowly for smoothing
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation, newRotation, Time.deltaTime * 10);
	}
	
	void ApplyGravity () {
		
		// Use terminal velocity against gravity, so velocity does not exceed 20m/s
		if (MoveVector.y > -this.TerminalVelocity) {
			// Gravity × deltaTime is subtracted only while above -TerminalVelocity, so the last
			// step can pass it slightly; at 50 fps the step is 0.42 per call.
			MoveVector = new Vector3(MoveVector.x, MoveVector.y - this.Gravity * Time.deltaTime, MoveVector.z);
		}
		
		// Adjust how we hit the ground
		if (ControllerScript.controller.isGrounded) {
			// When grounded, falling is limited to 1 unit per second, which keeps a small downward
			// push on the controller.
			if (MoveVector.y < -1.0f) {
				MoveVector = new Vector3(MoveVector.x, -1.0f, MoveVector.z);
			}
		}
	}
	
	float MoveSpeed () {
		
		float moveSpeed = 0.0f;
		
		// Diagonals take the forward or backward speed, left and right share the strafe speed, and
		// each has a slower aim-mode value. Any direction not listed here keeps 0.
		switch (AnimationScript.MoveDirection) {
			
			case TP_Animator.Direction.Stationary:
				moveSpeed = 0.0f;
				break;
			
			case TP_Animator.Direction.Forward:
				if (ControllerScript.AimMode) {
					moveSpeed = AimForwardSpeed;
				} else {
					moveSpeed = ForwardSpeed;
				}
				break;
			
			case TP_Animator.Direction.Backward:
				if (ControllerScript.AimMode) {
					moveSpeed = AimBackwardSpeed;
				} else {
					moveSpeed = BackwardSpeed;
				}
				break;
		
			case TP_Animator.Direction.Left:
				if (ControllerScript.AimMode) {
					moveSpeed = AimStrafeSpeed;	
				} else {
					moveSpeed = StrafeSpeed;	
				}
				break;
			
			case TP_Animator.Direction.Right:
				if (ControllerScript.AimMode) {
					moveSpeed = AimStrafeSpeed;	
				} else {
					moveSpeed = StrafeSpeed;	
				}
				break;
			
			case TP_Animator.Direction.LeftForward:
				if (ControllerScript.AimMode) {
					moveSpeed = AimForwardSpeed;	
				} else {
					moveSpeed = ForwardSpeed;	
				}
				break;
		
			case TP_Animator.Direction.RightForward:
				if (ControllerScript.AimMode) {
					moveSpeed = AimForwardSpeed;	
				} else {
					moveSpeed = ForwardSpeed;	
				}
				break;
				
			case TP_Animator.Direction.LeftBackward:
				if (ControllerScript.AimMode) {
					moveSpeed = AimBackwardSpeed;	
				} else {
					moveSpeed = BackwardSpeed;	
				}
				break;
				
			case TP_Animator.Direction.RightBackward:
				if (ControllerScript.AimMode) {
					moveSpeed = AimBackwardSpeed;	
				} else {
					moveSpeed = BackwardSpeed;	
				}
				break;
		}
		// Example: aiming forward gives 5, and a SpeedModifier of 10 raises it to 15.
		moveSpeed += SpeedModifier;
		
		return moveSpeed;
	}
}
