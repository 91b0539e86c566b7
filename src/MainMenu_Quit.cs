/*
 * Calls Application.Quit on every frame that the Escape key is held down.
 */
using UnityEngine;

public class MainMenu_Quit : MonoBehaviour {
	
	
	void Awake () {
	}
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
		// Escape Key Quitting
		if (Input.GetKey(KeyCode.Escape)) {
			Application.Quit();	
		}
	}
}
