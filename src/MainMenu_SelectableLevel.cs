/*
 * Loads the scene at build index levelToLoad when the linked button is clicked while this
 * component is enabled.
 */
using UnityEngine;

public class MainMenu_SelectableLevel : MonoBehaviour {

	public PauseMenu_Button button;
	public int levelToLoad = 999;
	
	void OnEnable () {
		button.onClick += ChangeLevel;
	}
	
	void OnDisable () {
		button.onClick -= ChangeLevel;
	}
	
	void ChangeLevel (){
		Application.LoadLevel(levelToLoad);
	}
}
