/*
 * The gun in a weapon slot. FireButton calls Fire every frame while fire is held; a round leaves
 * at most once per FireRate while there is ammo, and hits the enemy the player's Targeting holds
 * for Damage × DamageModifier, showing the hitmarker. IsShooting falls back on the first frame
 * Fire is not called. Ammo pickups go to it while it is the active weapon.
 */
using UnityEngine;

public class GunController : MonoBehaviour, IWeapon {

	public PlayerManager playerManager;
	public WeaponAnimator weaponAnimator;
	public WeaponHUDInfo HUDInfo;
	public int Damage = 10;
	public float Rate = 0.25f;
	public int StartAmmo = 30;

	WeaponSlot _slot;
	Targeting _targeting;
	float _nextShotTime;
	bool _fireCalled;

	public float FireRate { get; set; }
	public bool IsShooting { get; set; }
	public float AimAngle { get; set; }
	public int CurrentAmmo { get; set; }
	public float DamageModifier { get; set; }

	void Awake () {
		GameObject player = GameObject.FindWithTag("Player");
		if (!playerManager) {
			playerManager = player.GetComponent<PlayerManager>();
		}
		if (!weaponAnimator) {
			weaponAnimator = GetComponent<WeaponAnimator>();
		}
		_targeting = player.GetComponent<Targeting>();
		weaponAnimator.Weapon = this;
		FireRate = Rate;
		CurrentAmmo = StartAmmo;
		DamageModifier = 1f;
		AmmoPackPickup.onAmmoPickup += TakeAmmoPickup;
	}

	void OnDestroy () {
		AmmoPackPickup.onAmmoPickup -= TakeAmmoPickup;
	}

	void LateUpdate () {
		if (!_fireCalled) {
			IsShooting = false;
		}
		_fireCalled = false;
	}

	public void Fire () {
		_fireCalled = true;
		if (CurrentAmmo <= 0 || Time.time < _nextShotTime)
			return;

		_nextShotTime = Time.time + FireRate;
		CurrentAmmo--;
		IsShooting = true;
		weaponAnimator.CurrentFireAnimation = playerManager.Controller.AimMode ? weaponAnimator.AimFireAnimation : weaponAnimator.NormalFireAnimation;

		IEnemy target = _targeting.TargetEnemy;
		if (target != null) {
			target.HealthScript.AdjustCurrentHealth(-(int)(Damage * DamageModifier));
			target.HealthScript.SetHitPoint(target.GameObj.transform.position);
			HUD_Hitmarker.Instance.ShowHitmarker();
		}
	}

	void TakeAmmoPickup (float count) {
		if (playerManager.ActiveWeapon == this) {
			OnAmmoPickup(count);
		}
	}

	public void OnAmmoPickup (float count) {
		CurrentAmmo += (int)count;
	}

	public void OnSwitchWeapon () {
		playerManager.ActiveWeapon = this;
		HUDInfo.ShowIcon();
	}

	public void SetSlot (WeaponSlot targetSlot) {
		_slot = targetSlot;
	}

	public WeaponAnimator GetAnimator () {
		return weaponAnimator;
	}
}
