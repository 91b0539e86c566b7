/*
 * Damage-reflection armor perk. Start registers it as the player's armor effect, caches
 * PlayerHealth and retextures the player. While enabled, each HitEvent with a known AttackerWeapon
 * passes LastHitAmount × DamageMultiplier, truncated to int, to the attacker's
 * AdjustCurrentHealth; LastHitAmount is negative, so a 3-point hit gives -3 × 10 = -30 and takes
 * 30 from the attacker.
 */
using UnityEngine;

public class ArmorEffect_Reflect : MonoBehaviour, IPlayerArmor {

	public PlayerHealth healthScript;
	public GameObject PlayerObject;
	public Texture ArmorTexture;
	public float DamageMultiplier = 10f;
	
	// Use this for initialization
	void Start () {
		PlayerObject = GameObject.FindWithTag("Player");
		GameObject.FindWithTag("Player").GetComponent<ArmorSlot>().ArmorScript.ArmorEffect = this;
		healthScript = PlayerObject.GetComponent<PlayerHealth>();
		
		if (PlayerObject) {
			Renderer[] playerRenderers = PlayerObject.GetComponentsInChildren<Renderer>();
			foreach (Renderer r in playerRenderers) {
				if (r.sharedMaterial.name == "Granny") {
					r.sharedMaterial.SetTexture("_MainTex", ArmorTexture);
					break;	
				}
			}
		}
	}
	
	public void EnableEffect () {
		// Each call adds another subscription, so enabling twice reflects twice per hit until the
		// effect is disabled twice.
		healthScript.HitEvent += ReflectHitDamage;
	}
	
	public void DisableEffect () {
		healthScript.HitEvent -= ReflectHitDamage;
	}
	
	void ReflectHitDamage () {
		
		if (healthScript.AttackerWeapon != null) {
			healthScript.AttackerWeapon.ControllerScript.HealthScript.AdjustCurrentHealth((int)(healthScript.LastHitAmount * DamageMultiplier));	
		}
	}
}
