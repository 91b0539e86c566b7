/*
 * Turns off every sprite in weaponIcons and then shows only activeIcon, so activeIcon stays
 * visible even when it is also in the array.
 */
using UnityEngine;

public class WeaponHUDInfo : MonoBehaviour {

    public UISprite[] weaponIcons;
    public UISprite activeIcon;

    public void ShowIcon()
    {
		foreach(UISprite icon in weaponIcons)
		{
			icon.enabled = false;
		}

        activeIcon.enabled = true;
    }
}
