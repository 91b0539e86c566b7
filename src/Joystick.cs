/*
 * Virtual movement stick driven by touches on the left half of the screen. The finger that most
 * recently began a touch there is tracked, and its pixel offset from its touch-down point is kept
 * each frame; GetAxis divides that offset by radius. Everything resets when no touches are
 * present, when the tracked finger ends or is cancelled, and whenever the game is not in play.
 */
using UnityEngine;

public class Joystick : MonoBehaviour {
    
	public float radius;
	public float deadZoneRadius = 5;

	Vector2 startingPosition;
	Vector2 touchDistance;
	Vector2 touchBeganPos;

	int touchIndex = -1;

    #region Init methods

    void Awake()
    {
    
    }

    void Start()
    {
        touchBeganPos = Vector2.zero;
		startingPosition = Vector2.zero;
		touchDistance = Vector2.zero;
    }

    #endregion

    void Update()
    {
		if(PlayerManager.State != GameState.Play)
		{
			ResetJoystick(); //stop if player isn't in play mode
			return;
		}

		int tCount = Input.touchCount;

		if (tCount ==0) {
			ResetJoystick();
			return;
		}

		for(int i = 0; i< tCount; i++)
		{
			var touch = Input.GetTouch(i);

			if(touch.position.x < Screen.width/2) {
				if (touch.phase == TouchPhase.Began) {
					touchBeganPos = touch.position;

					if(touchIndex == -1 || touch.fingerId != touchIndex) {
						touchIndex = touch.fingerId;
					}
				}
			}

			if (touchIndex == touch.fingerId) {
				touchDistance = touch.position - touchBeganPos; //Joystick position/direction

				if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended) {
					ResetJoystick();
				}
			}
		}
    }

	public Vector3 GetAxis()
	{
		Vector3 relVector = (new Vector3(touchDistance.x, touchDistance.y,0) - 
		                     new Vector3(startingPosition.x, startingPosition.y,0));

		if(relVector.magnitude < deadZoneRadius) {
			return Vector3.zero;
		}

		// No clamping: with radius 100, a 50-pixel drag right gives (0.5, 0, 0) and a 200-pixel
		// drag gives 2; offsets under deadZoneRadius give zero.
		return relVector/radius;
	}

	void ResetJoystick()
	{
		startingPosition = Vector2.zero;
		touchDistance = Vector2.zero;
		touchIndex = -1;
	}

	bool IsFingerDown()
	{
		return touchIndex != -1;
	}

	void LatchedFinger(int fingerId)
	{
		if(touchIndex == fingerId) {
			ResetJoystick();
		}
	}
}
