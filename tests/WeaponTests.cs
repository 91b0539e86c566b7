// Weapon slots, switching, firing, melee, the enemy health bar, enemies and pickups in the level scene.
using UnityEngine;
using Xunit;

public class WeaponTests {

	/// <summary>
	/// Reads a slot straight from the player's WeaponSelection, so the result is always the live
	/// scene object.
	/// </summary>
	static WeaponSlot Slot (int i) { return Host.Player.GetComponent<WeaponSelection>().weaponSlots[i]; }

	/// <summary>
	/// The gun is the slot's first child, so this helper only works once the slot holds a weapon.
	/// </summary>
	static GunController Gun (int slot) { return Slot(slot).transform.GetChild(0).GetComponent<GunController>(); }

	/// <summary>
	/// The enemy is looked up again on every access.
	/// </summary>
	static EnemyHealth Enemy { get { return Host.Find<EnemyHealth>("Enemy"); } }

	[Fact]
	public void SlotsLoadTheSavedWeaponWithTheIconOfItsUpgradeLevel () {
		// The prefs callback stores the saved weapon and its upgrade level before the scene loads;
		// Shotgun at level 1 should give damage 25 and the Slot0IconsLevel1 HUD info.
		Host.Play(prefs: () => {
			PlayerPrefs.SetString("weapon_slot_0_weapon", "Shotgun");
			PlayerPrefs.SetInt("Shotgun_upgrade_level", 1);
		});
		Host.Frames(1);
		Assert.Equal(1, Slot(0).transform.childCount);
		Assert.Equal(25, Gun(0).Damage);
		Assert.Same(Gun(0), Slot(0).Weapon);
		Assert.Same(Host.Find<WeaponHUDInfo>("Slot0IconsLevel1"), Gun(0).HUDInfo);
		// Slot 1 has no saved weapon, so it has no child and no Weapon.
		Assert.Equal(0, Slot(1).transform.childCount);
		Assert.Null(Slot(1).Weapon);
		Host.NoErrors();
	}

	[Fact]
	public void WeaponButtonAndWheelSwitchSlotsAndIcons () {
		Host.Play(prefs: () => PlayerPrefs.SetString("weapon_slot_1_weapon", "Shotgun"));
		PlayerManager manager = Host.Player.GetComponent<PlayerManager>();
		WeaponSelection selection = Host.Player.GetComponent<WeaponSelection>();
		// Each test waits 0.6 seconds before expecting the slot 0 gun to be active.
		Host.Seconds(0.6f);
		Assert.Same(Gun(0), manager.ActiveWeapon);
		Assert.True(Host.Find<UISprite>("Slot0IconsLevel0").enabled);

		// Two releases of the weapon button leave WeaponSlotID at 1.
		Host.Send("WeaponButton", "OnPress", false);
		Host.Send("WeaponButton", "OnPress", false);
		Assert.Equal(1, selection.WeaponSlotID);
		// The active weapon changes between 0.4 and 0.6 seconds after the button, and the old slot
		// is then deactivated.
		Host.Seconds(0.4f);
		Assert.Same(Gun(0), manager.ActiveWeapon);
		Host.Seconds(0.2f);
		Assert.Same(Gun(1), manager.ActiveWeapon);
		Assert.False(Slot(0).gameObject.activeSelf);
		Assert.True(Host.Find<UISprite>("Slot1IconsLevel0").enabled);
		Assert.False(Host.Find<UISprite>("Slot0IconsLevel0").enabled);

		// Scrolling is held for a single frame and then reset, so it makes one step, back to slot
		// 0.
		Engine.Axes["Mouse ScrollWheel"] = -1;
		Host.Frames(1);
		Engine.Axes["Mouse ScrollWheel"] = 0;
		Host.Seconds(0.6f);
		Assert.Same(Gun(0), manager.ActiveWeapon);
		Assert.True(Slot(0).gameObject.activeSelf);
		Host.NoErrors();
	}

	[Fact]
	public void HeldFireShootsTheTargetAtTheGunsRateWhileItHasAmmo () {
		Host.Play();
		Host.Seconds(0.6f);
		GunController gun = Gun(0);
		// Three rounds take the enemy from 100 to 70, which is 10 per hit.
		gun.CurrentAmmo = 3;
		gun.FireRate = 0;
		Host.Send("FireButton", "OnPress", true);
		Host.Frames(1);
		// No delay between rounds: one round a frame.
		Assert.Equal(2, gun.CurrentAmmo);
		Assert.True(gun.IsShooting);
		Assert.True(gun.GetComponent<Animation>().IsPlaying("fire"));
		Assert.True(Host.Find<GUITexture>("Hitmarker").enabled);
		Host.Seconds(1);
		Assert.Equal(0, gun.CurrentAmmo);
		Assert.Equal(70, Enemy.CurHealth);

		// Releasing fire stops shooting, returns the gun to its idle animation and hides the
		// hitmarker.
		Host.Send("FireButton", "OnPress", false);
		Host.Frames(2);
		Assert.False(gun.IsShooting);
		Assert.True(gun.GetComponent<Animation>().IsPlaying("idle"));
		Assert.False(Host.Find<GUITexture>("Hitmarker").enabled);
		Host.NoErrors();
	}

	[Fact]
	public void MeleeSwingHitsAnEnemyInFrontThenGivesTheGunBack () {
		Host.Play();
		Host.Seconds(0.6f);
		PlayerManager manager = Host.Player.GetComponent<PlayerManager>();
		GunController gun = Gun(0);
		// An empty gun with an enemy 1 unit ahead makes holding fire switch to the melee weapon.
		gun.CurrentAmmo = 0;
		Enemy.transform.position = new Vector3(0, 0, 1);
		Enemy.CurHealth = 10;
		Host.Send("FireButton", "OnPress", true);
		Host.Frames(2);
		Assert.IsType<Weapon_Melee>(manager.ActiveWeapon);
		Host.Seconds(0.7f);
		// The swing takes 5 health and knocks the enemy back from z = 1 to z = 2.
		Assert.Equal(5, Enemy.CurHealth);
		Assert.Equal(2f, Enemy.transform.position.z, 3);
		Host.Send("FireButton", "OnPress", false);
		// The enemy, left at 5 health, is destroyed, counted as a handbag kill, and the gun
		// becomes active again.
		Host.Seconds(0.7f);
		Assert.Null(GameObject.Find("Enemy"));
		Assert.Equal(1, LevelStats.EnemiesKilledWithHandbag);
		Assert.Same(gun, manager.ActiveWeapon);
		Host.NoErrors();
	}

	[Fact]
	public void MeleeDoesNotSwingAtAnEnemyBehindAndAimModeStopsIt () {
		Host.Play();
		Host.Seconds(0.6f);
		PlayerManager manager = Host.Player.GetComponent<PlayerManager>();
		Gun(0).CurrentAmmo = 0;
		// An enemy behind the player is not swung at, so the gun stays active and health stays at
		// 100.
		Enemy.transform.position = new Vector3(0, 0, -1);
		Host.Send("FireButton", "OnPress", true);
		Host.Seconds(0.7f);
		Assert.Same(Gun(0), manager.ActiveWeapon);
		Assert.Equal(100, Enemy.CurHealth);

		// Moving the enemy in front while fire is still held starts a swing, and turning on aim
		// mode cancels it.
		Enemy.transform.position = new Vector3(0.5f, 0, 0.5f);
		Host.Frames(2);
		Assert.IsType<Weapon_Melee>(manager.ActiveWeapon);
		manager.Controller.AimMode = true;
		Host.Frames(1);
		Assert.Same(Gun(0), manager.ActiveWeapon);
		Host.NoErrors();
	}

	[Fact]
	public void HealthBarFollowsTheTargetInItsHealthColour () {
		Host.Play();
		UISprite fore = Host.Find<UISprite>("Fore");
		Host.Frames(1);
		Assert.True(fore.enabled);
		Assert.InRange(Host.Find<Transform>("EnemyHealthBar").localPosition.x, -1f, 1f);
		Assert.InRange(fore.transform.localScale.x, 70f, 80f);
		// The slider value is health over 100; 25 shows red, 50 still shows yellow, and 61 shows
		// green.
		Enemy.CurHealth = 25;
		Host.Frames(1);
		Assert.Equal(0.25f, Host.Find<UISlider>("EnemyHealthBar").sliderValue);
		Assert.Equal(Color.red, fore.color);
		Enemy.CurHealth = 50;
		Host.Frames(1);
		Assert.Equal(Color.yellow, fore.color);
		Enemy.CurHealth = 61;
		Host.Frames(1);
		Assert.Equal(Color.green, fore.color);

		// At z = 40 the bar's foreground is hidden.
		Enemy.transform.position = new Vector3(0, 0, 40);
		Host.Frames(2);
		Assert.False(fore.enabled);
		Host.NoErrors();
	}

	[Fact]
	public void EnemiesJoinTheListLeaveSpawnAndDieOnce () {
		Host.Play();
		EnemyController enemy = Host.Find<EnemyController>("Enemy");
		Assert.Contains(enemy, EnemyManager.Instance.EnemyList);
		Assert.Equal(EnemyController.EnemyState.Spawn, enemy.State);
		Host.Seconds(1);
		Assert.NotEqual(EnemyController.EnemyState.Spawn, enemy.State);

		// A second lethal hit adds no score, so the total stays 100; the enemy leaves the list and
		// the scene only on the next frame.
		enemy.HealthScript.AdjustCurrentHealth(-100);
		enemy.HealthScript.AdjustCurrentHealth(-100);
		Assert.Equal(100, LevelStats.Score);
		Assert.Contains(enemy, EnemyManager.Instance.EnemyList);
		Host.Frames(1);
		Assert.Empty(EnemyManager.Instance.EnemyList);
		Assert.Null(GameObject.Find("Enemy"));
		Host.NoErrors();
	}

	[Fact]
	public void PlayerPicksUpBagsAndAmmoPacks () {
		Host.Play();
		Host.Seconds(0.6f);
		Transform player = Host.Player.transform;
		// The bag is collected within one frame and leaves a particle clone behind.
		player.position = new Vector3(3, 0, 3);
		Host.Frames(1);
		Assert.Null(GameObject.Find("Bag"));
		Assert.NotNull(GameObject.Find("BagParticles(Clone)"));

		player.position = new Vector3(-3, 0, 3);
		Host.Frames(1);
		Assert.Null(GameObject.Find("AmmoPackInLevel"));
		Assert.Equal(60, Gun(0).CurrentAmmo);

		// SpawnRandomPack puts the new pack at the given position.
		AmmoPickupController.Instance.SpawnRandomPack(new Vector3(20, 0, 0));
		Assert.Equal(20f, GameObject.Find("AmmoPack(Clone)").transform.position.x);
		Host.NoErrors();
	}

	[Fact]
	public void AmmoPickedUpDuringASwingGoesToTheGun () {
		Host.Play();
		Host.Seconds(0.6f);
		// Ammo collected during a swing still reaches the gun: from 0 it becomes 30. The earlier
		// pickup reached 60 the same way.
		Gun(0).CurrentAmmo = 0;
		Enemy.transform.position = new Vector3(0, 0, 1);
		Host.Send("FireButton", "OnPress", true);
		Host.Frames(2);
		Host.Player.transform.position = new Vector3(-3, 0, 2.5f);
		Host.Frames(1);
		Assert.Equal(30, Gun(0).CurrentAmmo);
		Host.NoErrors();
	}
}
