/*
 * The main menu's weapon slots. Start reads each slot's saved unlocked state (weapon_slot_<i>_unlocked);
 * SaveWeaponSlotStatus writes them all and saves.
 */
using UnityEngine;

public class MainMenu_EquipmentManager : MonoBehaviour {

	public static MainMenu_EquipmentManager Instance;

	public MainMenu_WeaponSlot[] WeaponSlots;

	void Awake () {
		Instance = this;
	}

	void Start () {
		for (int i = 0; i < WeaponSlots.Length; i++) {
			if (PlayerPrefs.HasKey(Key(i))) {
				WeaponSlots[i].Unlocked = PlayerPrefs.GetInt(Key(i)) == 1;
			}
		}
	}

	public void SaveWeaponSlotStatus () {
		for (int i = 0; i < WeaponSlots.Length; i++) {
			PlayerPrefs.SetInt(Key(i), WeaponSlots[i].Unlocked ? 1 : 0);
		}
		PlayerPrefs.Save();
	}

	static string Key (int index) {
		return "weapon_slot_" + index + "_unlocked";
	}
}
