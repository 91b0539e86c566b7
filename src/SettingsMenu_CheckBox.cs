/*
 * A settings check box: each NGUI click flips CheckEnabled, then raises onClick for listeners
 * such as SwipeLook's invert-Y setting.
 */
using UnityEngine;

public class SettingsMenu_CheckBox : MonoBehaviour {

	public bool CheckEnabled;

	public event EventHandler onClick;

	void OnClick () {
		CheckEnabled = !CheckEnabled;

		if (onClick != null) {
			onClick();
		}
	}
}
