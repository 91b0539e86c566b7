/*
 * A weapon the player holds: the guns of the weapon slots and the melee handbag.
 */
public interface IWeapon {
	float FireRate { get; set; }
	bool IsShooting { get; set; }
	float AimAngle { get; set; }
	int CurrentAmmo { get; set; }
	float DamageModifier { get; set; }

	void OnAmmoPickup (float count);
	void OnSwitchWeapon ();
	void Fire ();
	void SetSlot (WeaponSlot targetSlot);
	WeaponAnimator GetAnimator ();
}
