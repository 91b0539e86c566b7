/*
 * Ties RestoreIAP, which asks the store to restore purchases, to the button's onClick and the
 * store's answers to the success and failure handlers, only while this component is enabled; the
 * handlers just write a message to the Unity log.
 */
using UnityEngine;

public class MainMenu_RestoreIAP : MonoBehaviour {

	public PauseMenu_Button button;
	
	void Awake () {
	}
	
	// Use this for initialization
	void Start () {
	}
	
	void OnEnable () {
		button.onClick += RestoreIAP;
		Store.restoreFinished += RestoreSuccessful;
		Store.restoreFailed += RestoreFailed;
	}
	
	void OnDisable () {
		button.onClick -= RestoreIAP;
		Store.restoreFinished -= RestoreSuccessful;
		Store.restoreFailed -= RestoreFailed;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void RestoreIAP () {
		Store.RestorePurchases();
	}
	
	void RestoreSuccessful () {
		Debug.Log ("Restore completed");
	}
	
	void RestoreFailed ( string error ) {
		Debug.Log ("restore failed with message: " + error);
	}
}
