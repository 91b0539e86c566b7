/*
 * Melee attack that takes over from the player's current weapon while an enemy is in reach. Update
 * starts a swing when the fire button is active, StartMelee stores the previous weapon and sets
 * the timers, and UpdateMelee deals damage once the delay runs out. When the swing ends, or aim
 * mode is on, the stored weapon becomes active again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Weapon_Melee : MonoBehaviour, IWeapon {
	
	public PlayerManager playerManager;
	public WeaponAnimator weaponAnimator;
	public AudioClip[] MeleeClips;
	public string NormalAnimation;
	public string FireAnimation;
	public int MeleeDamage = 5;
	public float MeleeForce = 1f;
	public float MeleeAngle = 110f;
	public float MeleeDamageDelay = 0.5f;
	public LayerMask EnemyLayers;
	
	/// <summary>
	/// Holds the weapon that was active before the swing; it is restored and cleared when the swing
	/// ends.
	/// </summary>
	IWeapon LastActiveWeapon;
	/// <summary>
	/// Holds the last sphere check from CheckMeleeEnemies, which UpdateMelee reuses to choose whom
	/// to hit.
	/// </summary>
	Collider[] hitColliders;
	bool isShooting;
	float animationFireRate = 0.3f;
	/// <summary>
	/// Sets the swing length to twice animationFireRate. It is computed once in Start, so later
	/// FireRate changes do not affect it.
	/// </summary>
	float actualFireRate;
	float nextShotTimer;
	float meleeDamageTimer;
	Queue<IEnemy> _damagedEnemies;
	
	Transform _myTransform;
	
	public float FireRate {
		get {
			return this.animationFireRate;
		}
		set {
			this.animationFireRate = value;	
		}
	}
	
	// Update the player shooting state
	public bool IsShooting {
		get {
			return isShooting;
		}
		set {
			isShooting = value;	
		}
	}
	
	// Since we're shooting forwards without hitscans, we do not have to take the aimming into account
	public float AimAngle {
		get;
		set;
	}
	
	// How much ammo we have for this weapon
	public int CurrentAmmo {
		get;
		set;
	}
	
	// How much the damage will be multiplied by
	public float DamageModifier {
		get;
		set;
	}
	
	void Awake () {
		
		// Get reference to the player manager
		if (!playerManager) {
			playerManager = GameObject.FindWithTag("Player").GetComponent<PlayerManager>();	
		}
		
		// Get reference to the weapon animator
		if(!weaponAnimator) {
			weaponAnimator = GetComponent<WeaponAnimator>();	
		}
		
		// Get define damage queue as a list of enemies
		_damagedEnemies = new Queue<IEnemy>();
		_myTransform = transform;
	}
	
	/// <summary>
	/// With the default animationFireRate of 0.3, a swing lasts 0.6 s. Rank scales both damage and
	/// force: rank 2 gives a DamageModifier of 3 and triples MeleeForce.
	/// </summary>
	void Start () {
		// Double the FireRate so shooting animations end
		actualFireRate = animationFireRate * 2;
		
		// Initial fire when pressing fire, since FireRate is not enough because of animations
		nextShotTimer = actualFireRate;
		
		// Set damage modifier depending on player rank & Abilities
		DamageModifier = 1 + playerManager.rank;
		MeleeForce *= 1 + playerManager.rank;
		
		AmmoPackPickup.onAmmoPickup += OnAmmoPickup;
	}
	
	void OnDestroy () {
		AmmoPackPickup.onAmmoPickup -= OnAmmoPickup;
	}
	
	void OnEnable () {
		// Assign animations to weapon_animator
		weaponAnimator.Weapon = this;
		weaponAnimator.AimFireAnimation = FireAnimation;	
		weaponAnimator.NormalFireAnimation = NormalAnimation;
	}
	
	void Update () {
		
		// In aim mode no swing starts. If melee was active, the stored weapon is put back and the
		// frame continues; otherwise Update stops here.
		if (playerManager.Controller.AimMode) {
			if (playerManager.ActiveWeapon == this) {
				playerManager.ActiveWeapon = LastActiveWeapon;	
			}
			else {
				return;
			}
		}
		
		if (isShooting) {
			UpdateMelee();
		}
		else {
			if (playerManager.ActiveWeapon == this) {
				playerManager.ActiveWeapon = LastActiveWeapon;	
				LastActiveWeapon = null;
			}
			if (FireButton.Instance.MessageActive) {
				StartMelee();
			}
		}
	}
	
	public void StartMelee () {
		
		if (isShooting)
			return;
		
		
		// A swing starts only when at least one enemy passes the range and angle test; otherwise
		// isShooting stays false.
		if (CheckMeleeEnemies() > 0) {
			
			// Only used when an enemy is in range
			// Switch player to hands
			if (playerManager.ActiveWeapon != this) {
				// The replaced weapon stops firing and its animator returns to idle before melee
				// takes over.
				LastActiveWeapon = playerManager.ActiveWeapon;
				LastActiveWeapon.IsShooting = false;
				LastActiveWeapon.GetAnimator().FireToIdle();
				playerManager.ActiveWeapon = this;
			}
			
			// Set animation
			if (Random.Range(0,2) < 1) {
				// Random.Range(0,2) returns 0 or 1, so each of the two animations is chosen half
				// the time.
				weaponAnimator.CurrentFireAnimation = NormalAnimation;
			}
			else {
				weaponAnimator.CurrentFireAnimation = FireAnimation;
			}
			
			nextShotTimer = actualFireRate;
			// With the defaults, the damage pass fires about 0.5 s in. The timer is then reset to
			// 0.6 s, which lands after the swing ends at 0.6 s, so each swing gets one damage
			// pass.
			meleeDamageTimer = MeleeDamageDelay;
			isShooting = true;
		}
		else {
			isShooting = false;
		}
	}
	
	void UpdateMelee () {
		
		// Calculate melee hit frequency and damage
		if (meleeDamageTimer <= 0) {
			meleeDamageTimer = actualFireRate;
			
			// Every collider from the sphere check is hit, including ones outside MeleeAngle; the
			// angle test only decides whether a swing starts.
			foreach (Collider hit in hitColliders) {
				
				MeleeAttack(hit);
				if (!audio.isPlaying) {
					audio.clip = MeleeClips[Random.Range(0,MeleeClips.Length)];
					audio.Play ();
				}
			}
		}
		
		// Reset gun timer
		if (nextShotTimer <= 0) {
			
			// Update just when we are shooting
			isShooting = false;
		}
		
		nextShotTimer -= Time.deltaTime;
		meleeDamageTimer -= Time.deltaTime;
	}
	
	// Damage enemies
	void MeleeAttack (Collider hit) {
		
		
		foreach (IEnemy e in EnemyManager.Instance.EnemyList) {
			
			// Just break when enemies list just got cleared
			if (EnemyManager.Instance.EnemyList.Count < 0) {
				break;
			}
			
			// Matches the enemy whose GameObj collider is this hit collider. Contains keeps an
			// enemy from being queued twice.
			if (hit.collider == e.GameObj.collider && !_damagedEnemies.Contains(e)) {
				_damagedEnemies.Enqueue(e);
			}
		}
		
		// Damage is MeleeDamage times DamageModifier, truncated to int: 5 × 2.5 = 12.5 gives 12.
		while (_damagedEnemies.Count > 0) {
			IEnemy e = _damagedEnemies.Dequeue();
			
			// We can get the modified damage from IWeapon
			int Damage = (int)(this.MeleeDamage*DamageModifier);
			
			// Count the enemy killed
			if (e.HealthScript.CurHealth > 0 && e.HealthScript.CurHealth <= Damage) {
				LevelStats.EnemiesKilledWithHandbag++;
			}
			// Damage each enemy
			e.HealthScript.AdjustCurrentHealth(-Damage);
			
			// Manage hit
			e.ControllerScript.MeleeHit = true;
			
			// Apply force
			e.HealthScript.ApplyHitForce((hit.transform.position - _myTransform.position).normalized * MeleeForce);
			
			// Set the hitpoint to the transform to display the blood button
			e.HealthScript.SetHitPoint(hit.transform.position);
			
			// Disable flashing head and grunting sound
			e.HealthScript.Headshot = false;
		}
		
		
		// Start listing enemies for the next melee damage
		_damagedEnemies.Clear();
	}
	
	int CheckMeleeEnemies () {
		
		int enemiesHit = 0;
		hitColliders = Physics.OverlapSphere(_myTransform.position, playerManager.MeleeRange, this.EnemyLayers.value);
		if (hitColliders.Length > 0) {
			
			// Enemies are in range, check they're in sight
			foreach (Collider hit in hitColliders) {
				
				// Vector3.Angle ranges from 0 to 180 degrees, so 110 accepts a 220-degree arc
				// around the root's forward. An enemy at the side (90) counts; one straight behind
				// (180) does not.
				if ( Vector3.Angle(_myTransform.root.forward, hit.transform.position - _myTransform.root.position) < MeleeAngle) {
					
					// Enemy is in sight
					enemiesHit++;
				}
			}
		}
		
		return enemiesHit;
	}
	
	public void OnAmmoPickup (float count) {
		// Ammo picked up during a swing goes to the weapon melee replaced. With no stored weapon,
		// the pickup is dropped here.
		if (LastActiveWeapon != null) {
			LastActiveWeapon.OnAmmoPickup(count);
		}
	}
	
	public void OnSwitchWeapon () {
		
	}
	
	// We fire MELEE, not weapon. This is unused
	public void Fire () {
		
	}
	
	public void SetSlot (WeaponSlot targetSlot) {
		
	}
	
	public WeaponAnimator GetAnimator () {
		return this.weaponAnimator;
	}
}
