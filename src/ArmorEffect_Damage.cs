/*
 * Damage-boost armor perk. Start registers it as the player's armor effect, retextures the player,
 * and builds Weapons from every WeaponSlot's weapon, with the melee weapon in the last entry.
 * EnableEffect sets each weapon's DamageModifier to the boost, and DisableEffect sets it to 1.
 */
using UnityEngine;
using System.Collections;

public class ArmorEffect_Damage : MonoBehaviour, IPlayerArmor {

	public WeaponSlot[] WeaponSlots;
	public IWeapon[] Weapons;
	public GameObject PlayerObject;
	public Texture ArmorTexture;
	public float DamageBoostMultiplier = 2.5f;
	
	IEnumerator Start () {
		WeaponSlots = FindObjectsOfType(typeof(WeaponSlot)) as WeaponSlot[];
		PlayerObject = GameObject.FindWithTag("Player");
		GameObject.FindWithTag("Player").GetComponent<ArmorSlot>().ArmorScript.ArmorEffect = this;
		
		if (PlayerObject) {
			Renderer[] playerRenderers = PlayerObject.GetComponentsInChildren<Renderer>();
			foreach (Renderer r in playerRenderers) {
				if (r.sharedMaterial.name == "Granny") {
					// Changing sharedMaterial alters the material asset itself, so every renderer
					// that uses it shows the new texture.
					r.sharedMaterial.SetTexture("_MainTex", ArmorTexture);
					break;	
				}
			}
		}
		// The coroutine resumes on the next frame, after objects present at load have run Start,
		// and only then reads the slots' Weapon values.
		yield return null;
		Weapons = new IWeapon[WeaponSlots.Length + 1];
		
		for (int i = 0; i < WeaponSlots.Length; i++) {
			Weapons[i] = WeaponSlots[i].Weapon;	
		}
		// Union melee weapons
		Weapons[Weapons.Length - 1] = FindObjectOfType(typeof(Weapon_Melee)) as IWeapon;
	}
	
	public void EnableEffect () {
		foreach (IWeapon w in Weapons) {
			if (w != null) {
				w.DamageModifier = DamageBoostMultiplier;
			}
		}
	}
	
	public void DisableEffect () {
		foreach (IWeapon w in Weapons) {
			if (w != null) {
				w.DamageModifier = 1f;	
			}
		}
	}
}
