/*
 * Stand-in for iTween's iTweenEvent: a named tween on an object. It only animates, so a flag that
 * stays up for the tween's duration is enough.
 */
using UnityEngine;

public class iTweenEvent : MonoBehaviour {
	public string tweenName = "";
	public float duration = 1f;
	float timeLeft;

	public bool playing { get { return timeLeft > 0; } }

	public static iTweenEvent GetEvent (GameObject obj, string name) {
		foreach (iTweenEvent e in obj.GetComponents<iTweenEvent>()) {
			if (e.tweenName == name) return e;
		}
		return null;
	}

	public void Play () { timeLeft = duration; }

	void Update () { timeLeft -= Time.deltaTime; }
}
