/*
 * Rotates this transform each frame from SwipeLook's swipe direction, according to the chosen axes
 * mode. Pitch is accumulated and clamped. Start freezes any rigidbody's rotation so physics does
 * not turn the object.
 */
using UnityEngine;

public class CameraLook : MonoBehaviour
{

	public RotationAxes axes = RotationAxes.MouseXAndY;
	
	public float sensitivityX = 15f;
	public float sensitivityY = 15f;
	
	public float minimumX = -360f;
	public float maximumX = 360f;
	
	public float minimumY = -60f;
	public float maximumY = 60f;
	
	float rotationX;
	float rotationY;
	
	void Update () {
		if (axes == RotationAxes.MouseXAndY)
		{
			// Use Control center inputs instead
            float x = transform.localEulerAngles.y + SwipeLook.Instance.SwipeDirection.x * sensitivityX;
            // In this mode swipe x drives yaw and swipe y drives pitch. Yaw adds to the current
            // angle without a clamp, while pitch is clamped: 55 + 10 becomes 60 and is applied as
            // -60.
            rotationY += SwipeLook.Instance.SwipeDirection.y * sensitivityY;
            rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
            
			transform.localEulerAngles = new Vector3(-rotationY, x, 0);
		}
		else if (axes == RotationAxes.MouseX)
		{
			// Here swipe x drives yaw, which is kept within minimumX and maximumX.
			rotationX += SwipeLook.Instance.SwipeDirection.x * sensitivityX;
			rotationX = Mathf.Clamp (rotationX, minimumX, maximumX);
			
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, rotationX, 0);
		}
		else
		{
			rotationY += SwipeLook.Instance.SwipeDirection.y * sensitivityY;
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			
			transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
		}
	}
	
	void Start ()
	{
		// Make the rigid body not change rotation
		if (rigidbody)
			rigidbody.freezeRotation = true;
	}

	public enum RotationAxes
	{
		MouseXAndY = 0,
		MouseX = 1,
		MouseY = 2
	}
}
