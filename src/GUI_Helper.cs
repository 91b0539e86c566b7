/*
 * Moves legacy GUI elements to the right by a number of pixels.
 */
using UnityEngine;

public static class GUI_Helper {

	public static void ChangeGUIInsetByPixels (GUIText gui, int px) {
		gui.pixelOffset = new Vector2(gui.pixelOffset.x + px, gui.pixelOffset.y);
	}

	public static void ChangeGUIInsetByPixels (GUITexture gui, int px) {
		Rect inset = gui.pixelInset;
		inset.x += px;
		gui.pixelInset = inset;
	}
}
