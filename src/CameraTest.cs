/*
 * Third-person camera on the main camera. X is the camera's yaw, which TP_Motor turns the body
 * toward. Each LateUpdate keeps the camera behind its target at Offset, turned by that yaw, so
 * CameraLook on the same camera steers both the view and the player.
 */
using UnityEngine;

public class CameraTest : MonoBehaviour {

	public Transform target;
	public Vector3 Offset = new Vector3(0, 2, -5);

	public float X {
		get { return transform.eulerAngles.y; }
	}

	void LateUpdate () {
		if (target) {
			transform.position = target.position + Quaternion.Euler(0, X, 0) * Offset;
		}
	}
}
