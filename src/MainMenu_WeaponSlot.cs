/*
 * A weapon slot of the main menu's equipment. A click on a locked slot opens the buy popup for
 * it; OnUnlock unlocks it once bought.
 */
using UnityEngine;

public class MainMenu_WeaponSlot : MonoBehaviour {

	public int Price = 5000;
	public bool Unlocked;

	public void OnUnlock () {
		Unlocked = true;
	}

	void OnClick () {
		if (!Unlocked) {
			MainMenu_WeaponSlot_BuyPopup.Instance.OnShowInfo(this);
		}
	}
}
