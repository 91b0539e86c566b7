/*
 * On a weapon prefab: WeaponSlot sets the saved UpgradeLevel and the HUD icon root, then Init
 * hands the gun the WeaponHUDInfo at index UpgradeLevel under guiRoot as its HUD icon.
 */
using UnityEngine;

public class WeaponUpgradeController : MonoBehaviour {

	public int UpgradeLevel;
	public GameObject guiRoot;

	public void Init () {
		GetComponent<GunController>().HUDInfo = guiRoot.GetComponentsInChildren<WeaponHUDInfo>()[UpgradeLevel];
	}
}
