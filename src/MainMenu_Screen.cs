/*
 * Describes one menu screen as the GameObjects shown for a MenuState. EnableScreen makes it the
 * manager's ActiveScreen and activates every element, DisableScreen deactivates them, and the
 * ScreenActive flag records the result.
 */
using UnityEngine;

[System.Serializable]
public class MainMenu_Screen  {
	
	public MainMenu_Manager.MenuState state;
	public GameObject[] screenElements;
	
	private bool _screenActive;
	
	public bool ScreenActive {
		get {
			return this._screenActive;	
		}
		set {
			this._screenActive = value;	
		}
	}
	
	public void EnableScreen() {
		MainMenu_Manager.Instance.ActiveScreen = this;	
		foreach (GameObject g in screenElements) {
			g.SetActive(true);	
		}
		
		// The flag follows only the last element's activeInHierarchy, so it stays false while an
		// inactive parent hides that element. screenElements needs at least one entry, or this
		// index throws.
		if (screenElements[screenElements.Length - 1].activeInHierarchy) {
			this._screenActive = true;
		}
	}
	
	public void DisableScreen() {
		foreach (GameObject g in screenElements) {
			g.SetActive(false);	
		}
		
		if (!screenElements[screenElements.Length - 1].activeInHierarchy) {
			this._screenActive = false;
		}
	}
	
	public void SetActiveScreen() {
		if (MainMenu_Manager.Instance.ActiveState == state) {
            if (_screenActive == false) {
				EnableScreen();	
			}
			
			
		}
		else if (_screenActive == true) {
			
			DisableScreen();
				
		}
	}
}
