/*
 * Shows and hides the daily-goals popup by toggling anchor, with the static MenuLaunched flag
 * making the show and hide events fire once per opening. Awake hooks the clickable scripts on the
 * show and close buttons, and DailyGoal_CloseMenu's close event, to EnableScreen and
 * DisableScreen, and Start hides the popup. With
 * disableOnTimer set, an open popup drives DailyGoal_Controller itself: SetUpdateGoals once, then
 * UpdateGoals each frame.
 */
using UnityEngine;

public class DailyGoal_Menu : MonoBehaviour, IPopupable{

	public static bool MenuLaunched = false;

	public GameObject anchor;
	public GameObject showButton;
	public GameObject closeButton;

	public bool disableOnTimer = false;

	public event EventHandler onShowPopup;
	public event EventHandler onHidePopup;
	
	IControlClickable _showButton;
	IControlClickable _hideButton;

	private DailyGoal_Controller _goalController;
	float _timer = 0;

	#region Init methods

	void Awake() {
		if(showButton != null) {
			// If several components implement IControlClickable, the last one found is used.
			foreach(MonoBehaviour script in showButton.GetComponents<MonoBehaviour>()) {
				if(script is IControlClickable) {
					_showButton = script as IControlClickable;
				}
			}
		}
		
		if(closeButton != null) {
			foreach(MonoBehaviour script in closeButton.GetComponents<MonoBehaviour>()) {
				if(script is IControlClickable) {
					_hideButton = script as IControlClickable;
				}
			}
		}
		
		if(_showButton != null) {
			_showButton.onClick += EnableScreen;
		}
		
		if (_hideButton != null) {
			_hideButton.onClick += DisableScreen;
		}

		_goalController = GetComponent<DailyGoal_Controller>();
		DailyGoal_CloseMenu.onCloseMenu += DisableScreen;
	}

	void Start () {
		DisableScreen();
	}

	void OnDestroy() {
		if (_showButton != null) {
			_showButton.onClick -= EnableScreen;
		}
		
		if (_hideButton != null) {
			_hideButton.onClick -= DisableScreen;
		}
		DailyGoal_CloseMenu.onCloseMenu -= DisableScreen;
	}
	#endregion


	void Update () {
		if(MenuLaunched && disableOnTimer) {
			if(!_goalController.fieldsSet) {
				_goalController.SetUpdateGoals ();
				_timer =_goalController.changeGoalTime;
			}
			else {
				_goalController.UpdateGoals ();
			}

			if(_goalController.fieldsUpdated) { //update manually
				// Once goals are updated the countdown runs; with changeGoalTime 2 set at
				// SetUpdateGoals, the popup closes on the first frame the timer falls below 0,
				// about 2 seconds later.
				if(_timer < 0) { //and timer time
					DisableScreen();
				}

				_timer-=Time.deltaTime;
			}
		}
	}
	
	public void EnableScreen()
	{
		if (!MenuLaunched) {
			MenuLaunched = true;
			OnShowPopup();
		}

		anchor.SetActive(true);
	}
	
	public void DisableScreen()
	{
		anchor.SetActive(false);

		// Start's call raises no hide event unless MenuLaunched was already set.
		if (MenuLaunched) {
			OnHidePopup();
			MenuLaunched = false;
		}
	}

	private void OnShowPopup()
	{
		if(onShowPopup != null) {
			onShowPopup();
		}
	}
	
	private void OnHidePopup()
	{
		if(onHidePopup != null) {
			onHidePopup();
		}
	}
}
