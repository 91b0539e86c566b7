/*
 * Turns the preview camera on only while the menu manager is in the Lobby state, checking again on
 * every onChangeState event it subscribes to in Start.
 */
using UnityEngine;

public class MainMenu_PlayerPreview : MonoBehaviour {
	
	public Camera previewCamera;
	
	void Awake () {
	}
	
	// Use this for initialization
	void Start () {
		MainMenu_Manager.Instance.onChangeState += SwitchCamera;
	}
	
	void OnDestroy () {
		// Skips unsubscribing when the manager instance is already gone.
		if (MainMenu_Manager.Instance != null) {
			MainMenu_Manager.Instance.onChangeState -= SwitchCamera;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void SwitchCamera () {
		if (MainMenu_Manager.Instance.ActiveState == MainMenu_Manager.MenuState.Lobby) {
			this.previewCamera.enabled = true;
		}
		else {
			this.previewCamera.enabled = false;	
		}
	}
}
