/*
 * Close button for the daily-goals popup, hit-tested by hand against its GUITexture. On desktop a
 * left-button release over it counts; elsewhere only a touch beginning on it does. Each hit plays
 * the click sound, raises the static onCloseMenu event and, 0.3 seconds later, clears
 * DailyGoal_Menu.MenuLaunched.
 */
using UnityEngine;

public class DailyGoal_CloseMenu : MonoBehaviour {

	public AudioClip ClickAudio;

	private UnityEngine.GUITexture gui;

	public UnityEngine.GUITexture GUI
	{
		get { return gui; }
		set { gui = value; }
	}
	
	public Color DownColor;

	public static event EventHandler onCloseMenu;
	public delegate void EventHandler();

	private Color originalColor;
	bool debug_MouseEnabled = false; //debug for pc

	#region Init methods
	
	void Awake()
	{
		gui = GetComponent<UnityEngine.GUITexture>();
		originalColor = gui.color;

		if(SystemInfo.deviceType == DeviceType.Desktop) {
			debug_MouseEnabled = true;
		}
		else {
			debug_MouseEnabled = false;
		}
	}

	#endregion

	void Update () {
		if(debug_MouseEnabled) { //mouse based check
			if(gui.HitTest(Input.mousePosition)) {
				if (Input.GetMouseButtonUp(0)){
					MainMenu_ButtonAudio.Instance.PlayClip(ClickAudio);
					Invoke("ResetMenuLaunched",0.3f);
					OnCloseMenu();
				}
			}
			// Desktop never checks touches.
			return;
		}

		for(int i = 0; i < Input.touchCount; i++)
		{
			Touch t = Input.GetTouch(i);
			
			if(gui.HitTest(t.position)) {
				if (t.phase == TouchPhase.Began) {
					MainMenu_ButtonAudio.Instance.PlayClip(ClickAudio);
					OnCloseMenu();
					Invoke("ResetMenuLaunched",0.3f);
					// Stops a second touch on the button from raising the event again in the same
					// frame.
					break;
				}
			}
		}
	}

	void OnCloseMenu()
	{
		if(onCloseMenu != null) {
			onCloseMenu();
		}
	}

	void ResetMenuLaunched()
	{
		DailyGoal_Menu.MenuLaunched = false;
	}
}
