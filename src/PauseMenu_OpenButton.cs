/// <summary>
/// Handles logic associated with openning pause menu from the main menu.
/// </summary>
using UnityEngine;

public class PauseMenu_OpenButton : MonoBehaviour {

	public static PauseMenu_OpenButton Instance;

	public static event EventHandler onOpenPauseMenu;
	public delegate void EventHandler();
	
	bool debug_MouseEnabled = false;
	
	#region Init methods
	
	void Awake()
	{
		Instance = this;

		// The close event re-shows this button and resumes play through OnClose.
		PauseMenu_CloseButton.onClosePauseMenu += OnClose;

		if(SystemInfo.deviceType != DeviceType.Desktop) {
			debug_MouseEnabled = false;
		}
		else {
			debug_MouseEnabled = true;
		}
	}

	void OnEnable()
	{
		// Plays the sound when re-enabled, but not within the first 2 seconds of the level, so
		// activation at level start stays silent.
		if(Time.timeSinceLevelLoad > 2 && audio) {
			audio.Play();
		}
	}

	void Start()
	{

	}

	void OnDestroy()
	{
		PauseMenu_CloseButton.onClosePauseMenu -= OnClose;
	}

	/// <summary>
	/// Any pause-state change of the application during play opens the pause menu.
	/// </summary>
	void OnApplicationPause(bool pause)
	{
		if(PlayerManager.State == GameState.Play) {
			OnOpenPauseMenu();
		}
	}
	#endregion
	
	void OnClick()
	{
		OnOpenPauseMenu();
	}
	
	void OnOpenPauseMenu()
	{
		if(onOpenPauseMenu != null) {
			onOpenPauseMenu();
		}
		
		// Hiding the button and setting timeScale to 0 freeze time-scaled play; OnClose undoes
		// both.
		gameObject.SetActive(false);
		
		PlayerManager.State = GameState.Pause;
		Time.timeScale = 0;
	}
	
	void OnClose()
	{
		gameObject.SetActive(true);
		
		PlayerManager.State = GameState.Play;
		Time.timeScale = 1;
	}
}
