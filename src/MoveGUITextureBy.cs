/*
 * On screens at least 1100 pixels wide, shifts this GUITexture's inset once by MoveXAmount pixels;
 * narrower screens keep the layout.
 */
using UnityEngine;

public class MoveGUITextureBy : MonoBehaviour {

	public int MoveXAmount = 88; //halfware across the screen (of the standard size)

	#region Init methods

	void Awake()
	{
		if(Screen.width < 1100) {
			return;
		}

		GUI_Helper.ChangeGUIInsetByPixels(GetComponent<GUITexture>(), MoveXAmount);
	}

	#endregion
}
