/*
 * Loads one weapon slot from saved settings. Awake picks the entry of WeaponPrefabs whose name
 * matches the saved string for this SlotID, keeping the Inspector value when none matches; Start
 * instantiates it as a child of the slot, links its IWeapon back to the slot and applies the saved
 * upgrade level. With no prefab the slot stays childless, which the selection code treats as
 * empty.
 */
using UnityEngine;
using System.Collections;

public class WeaponSlot : MonoBehaviour {

	/// <summary>
	/// The weapon prefabs that can be placed in this slot.
	/// </summary>
	public GameObject[] WeaponPrefabs;
	
	/// <summary>
	/// The weapon prefab selected for this slot in the saved settings.
	/// </summary>
	public GameObject WeaponPrefab;
	public IWeapon Weapon;
	
	public WeaponAnimator Animator;

	public int SlotID; //order in the player manager slot list

	public GameObject weaponIconRoot;
	
	private GameObject _instance;
	
	#region Init methods

	void Awake()
	{
		//load weapon from settings
		foreach (GameObject prefab in WeaponPrefabs) {
			// If several prefabs share the saved name, the last one in the array wins.
			if (prefab.name == PlayerPrefs.GetString ("weapon_slot_" + SlotID.ToString () + "_weapon")) {
				WeaponPrefab = prefab;
			}
		}
		
	}

	IEnumerator Start()
	{
		//instantiate the weapon specified in the Slot ID
		if(this.WeaponPrefab == null)
			yield break;
			
		_instance = Instantiate(WeaponPrefab, transform.position, transform.rotation) as GameObject;

		_instance.transform.parent = transform;
		
		//wait until the wepaon is instantiated and then get the GunController
		while(_instance == null) {
			yield return 0;
		}
			
		foreach(MonoBehaviour wpnScript in _instance.GetComponents<MonoBehaviour>()) {
			if(wpnScript is IWeapon) {
				Weapon = wpnScript as IWeapon;

			}
		}
		
		//assign the GunController to this slot
		Weapon.SetSlot(this);

		var weaponUpgrade = _instance.GetComponent<WeaponUpgradeController>();
			
		if(weaponUpgrade != null) {
			// GetInt returns 0 when no level has been saved for this prefab name.
			weaponUpgrade.UpgradeLevel = PlayerPrefs.GetInt(WeaponPrefab.name + "_upgrade_level");
			
			Debug.Log (WeaponPrefab.name + " upgrLvl: " + weaponUpgrade.UpgradeLevel + "; t: " + Time.time,this);
			weaponUpgrade.guiRoot = weaponIconRoot;
			weaponUpgrade.Init();
		}

	}
	#endregion
}
