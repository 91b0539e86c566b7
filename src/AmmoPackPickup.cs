/*
 * An ammo pack trigger: when the Player enters it, raises onAmmoPickup with AmmoCount for the
 * active weapon and destroys the pack.
 */
using UnityEngine;

public class AmmoPackPickup : MonoBehaviour {

	public delegate void AmmoPickupHandler(float count);
	public static event AmmoPickupHandler onAmmoPickup;

	public float AmmoCount = 30;

	void OnTriggerEnter (Collider other) {
		if (other.tag == "Player") {
			if (onAmmoPickup != null) {
				onAmmoPickup(AmmoCount);
			}
			Destroy(gameObject);
		}
	}
}
