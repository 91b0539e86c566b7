/*
 * The player's health. A hit goes to the armor while it has any, the rest to health, restarts
 * the armor's recharge and raises HitEvent, with AttackerWeapon, HitDirection and LastHitAmount
 * (the negative adjustment) set. At 0 the player dies once: the game pauses, onDeath is raised,
 * the death camera takes over from the main camera, the ragdoll replaces the player, and the
 * revive menu opens if a revive is registered, else the game-over screen.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour {

	public static PlayerHealth Instance;

	public int maxHealth = 100;
	public int CurHealth;
	public PlayerArmor Armor;
	public HUD_RevivePlayer ReviveScript;
	public UILabel YouDied;
	public Behaviour Ragdoll;
	public Camera MainCam;
	public Player_DeathCamera deathCamera;
	public GameObject GameOverScreen;

	public event EventHandler HitEvent;
	public event EventHandler onDeath;

	public EnemyWeapon AttackerWeapon;
	public Vector3 HitDirection;
	public int LastHitAmount;

	bool _dead;

	void Awake () {
		Instance = this;
		CurHealth = maxHealth;
	}

	public void AdjustCurrentHealth (int adj) {
		if (adj < 0) {
			LastHitAmount = adj;
			if (Armor != null) {
				int absorbed = Mathf.Min(-adj, Armor.CurArmor);
				Armor.AdjustCurrentArmor(-absorbed);
				Armor.Recharge();
				adj += absorbed;
			}
			if (HitEvent != null) {
				HitEvent();
			}
		}
		SetHealth(CurHealth + adj);
	}

	public void Kill (float delay) {
		Invoke("KillNow", delay);
	}

	void KillNow () {
		SetHealth(0);
	}

	void SetHealth (int value) {
		CurHealth = Mathf.Clamp(value, 0, maxHealth);
		if (CurHealth > 0) {
			_dead = false;
		}
		else if (!_dead) {
			Die();
		}
	}

	void Die () {
		_dead = true;
		PlayerManager.State = GameState.Pause;

		if (onDeath != null) {
			onDeath();
		}

		YouDied.enabled = true;
		MainCam.enabled = false;
		MainCam.GetComponent<AudioListener>().enabled = false;
		deathCamera.EnableCamera(MainCam.transform);
		Ragdoll.gameObject.SetActive(true);
		Ragdoll.enabled = true;
		gameObject.SetActive(false);

		if (ReviveScript != null) {
			ReviveScript.ShowReviveMenu();
		}
		else {
			EnterGameOver();
		}
	}

	public void EnterGameOver () {
		GameOverScreen.SetActive(true);
	}
}
