/*
 * An item of the shop, named as the weapon prefab it upgrades. UpgradeLevel is the saved
 * <name>_upgrade_level that WeaponSlot applies in the level. Clicking the item makes it the info
 * popup's ActiveItem.
 */
using UnityEngine;

public class MainMenu_ShopItem : MonoBehaviour {

	public MainMenu_ShopItem_UpgradeLevel[] UpgradeLevels;
	public string ItemInfoName;
	public string ItemInfoDescription;

	public int UpgradeLevel {
		get { return PlayerPrefs.GetInt(name + "_upgrade_level"); }
	}

	void OnClick () {
		MainMenu_ShopItem_InfoPopup.Instance.ActiveItem = this;
	}
}
