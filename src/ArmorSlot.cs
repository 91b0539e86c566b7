/*
 * In Awake, instantiates under this object the armor prefab whose name equals the saved
 * armor_slot_armor string, gives it the HUD armor bar, and hands its PlayerArmor to PlayerHealth.
 * If no prefab name matches, nothing is created.
 */
using UnityEngine;

public class ArmorSlot : MonoBehaviour {
	
	public GameObject[] ArmorPrefabs;
	public GameObject ArmorPrefab;
	public PlayerArmor ArmorScript;
	public UISlider hudArmorBar;
	
	void Awake () {
		foreach (GameObject a in ArmorPrefabs) {
			if (a.name == PlayerPrefs.GetString("armor_slot_armor")) {
				ArmorPrefab = a;
				GameObject newArmor = Instantiate(ArmorPrefab, transform.position, transform.rotation) as GameObject;
				newArmor.transform.parent = transform;
				ArmorScript = newArmor.GetComponent<PlayerArmor>();
				ArmorScript.ArmorBar = hudArmorBar;
			}
			if (ArmorScript != null) {
				PlayerHealth.Instance.Armor = ArmorScript;	
			}
		}
	}
}
