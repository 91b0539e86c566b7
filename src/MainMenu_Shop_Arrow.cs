/*
 * Plays SwipeArrow's iTween event named "play" every time this object is enabled.
 */
using UnityEngine;

public class MainMenu_Shop_Arrow : MonoBehaviour {

	public GameObject SwipeArrow;
	
	void OnEnable () {
		iTweenEvent.GetEvent(SwipeArrow, "play").Play();
	}
}
