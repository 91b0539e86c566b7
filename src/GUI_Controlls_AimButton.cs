/*
 * Toggles the player controller's AimMode when the on-screen aim button is released, then raises
 * the controller's aim event so its listeners see the new value.
 */
using UnityEngine;

public class GUI_Controlls_AimButton : MonoBehaviour {

	public TP_Controller ControllerScript;
	
	private UIButton gui;
	
	public UIButton GUI
	{
		get { return gui; }
		set { gui = value; }
	}
	
	#region Init methods

	void Awake()
	{
		if(!ControllerScript) {
			ControllerScript = GameObject.FindWithTag("Player").GetComponent<TP_Controller>();
		}
		
		gui = GetComponent<UIButton>();
	}

	void Start()
	{

	}

	#endregion
	
	private void OnPress(bool isDown)
	{
		if (!isDown) {
			ControllerScript.AimMode = !ControllerScript.AimMode;
			ControllerScript.OnAimButton();
		}
	}
	
}
