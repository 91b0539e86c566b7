/*
 * Works out which way the player moves from the motor's local MoveVector: z > 0 forward, z < 0
 * backward, x < 0 left, x > 0 right, both together a diagonal, and nothing Stationary. TP_Motor
 * picks its speed from MoveDirection.
 */
using UnityEngine;

public class TP_Animator : MonoBehaviour {

	public enum Direction {
		Stationary, Forward, Backward, Left, Right,
		LeftForward, RightForward, LeftBackward, RightBackward
	}

	public TP_Motor MotorScript;

	public Direction MoveDirection {
		get;
		set;
	}

	void Awake () {
		if (!MotorScript) {
			MotorScript = GetComponent<TP_Motor>();
		}
	}

	public void DetermineMoveDirection () {
		Vector3 move = MotorScript.MoveVector;
		bool forward = move.z > 0, backward = move.z < 0, left = move.x < 0, right = move.x > 0;

		if (forward) {
			MoveDirection = left ? Direction.LeftForward : right ? Direction.RightForward : Direction.Forward;
		}
		else if (backward) {
			MoveDirection = left ? Direction.LeftBackward : right ? Direction.RightBackward : Direction.Backward;
		}
		else {
			MoveDirection = left ? Direction.Left : right ? Direction.Right : Direction.Stationary;
		}
	}
}
