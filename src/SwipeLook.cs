/*
 * Turns a finger dragged on the right half of the screen into a per-frame look delta read through
 * SwipeDirection. The tracked finger is the one that last began there; its delta is its movement
 * since the last counted position, with y negated when the invert checkbox is on, and zero once it
 * lifts.
 */
using UnityEngine;

public class SwipeLook : MonoBehaviour {

	public static SwipeLook Instance;

	public SettingsMenu_CheckBox InvertCheckBox;

	public float DeadZone = 5;

	Vector2 _touchDownPos;
	Vector2 _swipeDirection;

	Vector2 _oldTouchPos;
	
	int _touchID = -1;
	bool _invertY = false;

	public Vector2 SwipeDirection { get { return _swipeDirection; } }
	
	#region Init methods

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		InvertCheckBox.onClick += SetInvert;
		// Applies the checkbox's current state before any click.
		SetInvert();
	}

	void OnDestroy()
	{
		InvertCheckBox.onClick -= SetInvert;
	}

	#endregion

	void Update ()
	{
		for(int i = 0; i < Input.touchCount; i++)
		{
			Touch t = Input.GetTouch(i);

			if (t.phase == TouchPhase.Began)
			{
				if(t.position.x > Screen.width*0.5f) {
					_touchDownPos = t.position;
					_oldTouchPos = _touchDownPos;

					if(_touchID ==-1 || _touchID != t.fingerId) {
						_touchID = Input.GetTouch(i).fingerId;
						_swipeDirection = Vector2.zero;
					}
				}
			}

			if (_touchID == t.fingerId) {
				// The dead zone is measured from the touch-down point, so the first counted delta
				// spans the whole move from there: a jump 6 pixels right gives (6, 0).
				if ((t.position - _touchDownPos).magnitude < DeadZone)
				{
					_swipeDirection = Vector2.zero;
				}
				else {
					_swipeDirection = t.position - _oldTouchPos;
					_oldTouchPos = t.position;

					if(_invertY) {
						_swipeDirection.Set(_swipeDirection.x, -_swipeDirection.y);
					}
				}

				if ((t.phase == TouchPhase.Canceled || t.phase == TouchPhase.Ended)) {
					_swipeDirection = Vector2.zero;
					_touchID = -1;
				}
			}
		}
	}

	void SetInvert()
	{
		_invertY = InvertCheckBox.CheckEnabled;
	}

}
