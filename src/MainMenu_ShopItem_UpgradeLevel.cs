/*
 * One upgrade level of a shop item: the info popup's sprite that pictures it.
 */
using UnityEngine;

[System.Serializable]
public class MainMenu_ShopItem_UpgradeLevel {
	public UISprite infoTexture;
}
