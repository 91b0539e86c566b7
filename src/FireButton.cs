/*
 * Turns a held fire press into continuous shooting: during play, the active weapon's Fire is
 * called every frame while the on-screen button is held or, on any non-handheld device, the left
 * mouse button. The held state is copied to MessageActive each frame.
 */
using UnityEngine;

public class FireButton : MonoBehaviour {

	public static FireButton Instance;

	public PlayerManager playerManager;

	public bool EnabledByDefault = true;
	bool messageActive = false;
	bool debug_MouseEnabled = false;//for mouse-only input during debug


	public bool MessageActive { get; set; }

	#region Init methods

	void Awake()
	{
		Instance = this;
		
		if(!playerManager) {
			playerManager = GameObject.FindWithTag("Player").GetComponent<PlayerManager>();
		}

		if(SystemInfo.deviceType == DeviceType.Handheld) {
			debug_MouseEnabled = false;
		}
		else {
			debug_MouseEnabled = true;
		}
	}

	void Start()
	{

	}

	#endregion

	void Update () { 
		if(PlayerManager.State != GameState.Play)
			return;

		if(debug_MouseEnabled) {
			if (Input.GetMouseButtonDown(0)) {
				messageActive = true;
			}

			if (Input.GetMouseButtonUp(0)) {
				messageActive = false;
			}
			
			if(messageActive) {
				playerManager.ActiveWeapon.Fire();
			}
		}

		MessageActive = messageActive;

		if(messageActive && !debug_MouseEnabled) {
			playerManager.ActiveWeapon.Fire();
		}
	}

	/// <summary>
	/// NGUI press callback; it only sets the held flag, and Update does the firing.
	/// </summary>
	private void OnPress(bool isDown)
	{
		if (isDown) {
			messageActive = true;
		}
		else {
			messageActive = false;
		}
	}
}
