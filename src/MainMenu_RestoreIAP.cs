/*
 * Ties RestoreIAP to the button's onClick only while this component is enabled; the success and
 * failure handlers just write a message to the Unity log.
 */
using UnityEngine;

public class MainMenu_RestoreIAP : MonoBehaviour {

	public MainMenu_Button button;
	
	void Awake () {
	}
	
	// Use this for initialization
	void Start () {
	}
	
	void OnEnable () {
		button.onClick += RestoreIAP;
	}
	
	void OnDisable () {
		button.onClick -= RestoreIAP;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void RestoreIAP () {
	}
	
	void RestoreSuccessful () {
		Debug.Log ("Restore completed");
	}
	
	void RestoreFailed ( string error ) {
		Debug.Log ("restore failed with message: " + error);
	}
}
