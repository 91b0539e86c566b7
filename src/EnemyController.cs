/*
 * Drives one enemy. It joins EnemyManager's list in Start and leaves it when destroyed. It stays
 * in Spawn for SpawnTime seconds; after that, during play and while it has health, it attacks the
 * player through its EnemyWeapon whenever the player is within the weapon's range.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour, IEnemy {

	public enum EnemyState {
		Spawn,
		Attack
	}

	public EnemyState State = EnemyState.Spawn;
	public float SpawnTime = 1f;
	public bool MeleeHit;
	public EnemyWeapon Weapon;

	EnemyHealth _healthScript;
	float _spawnTimer;

	public GameObject GameObj { get { return gameObject; } }
	public EnemyHealth HealthScript { get { return _healthScript; } }
	public EnemyController ControllerScript { get { return this; } }

	void Awake () {
		_healthScript = GetComponent<EnemyHealth>();
		if (!Weapon) {
			Weapon = GetComponent<EnemyWeapon>();
		}
	}

	void Start () {
		EnemyManager.Instance.EnemyList.Add(this);
	}

	void OnDestroy () {
		EnemyManager.Instance.EnemyList.Remove(this);
	}

	void Update () {
		if (State == EnemyState.Spawn) {
			_spawnTimer += Time.deltaTime;
			if (_spawnTimer >= SpawnTime) {
				State = EnemyState.Attack;
			}
			return;
		}

		GameObject player = GameObject.FindWithTag("Player");
		if (PlayerManager.State == GameState.Play && _healthScript.CurHealth > 0 && player && Vector3.Distance(transform.position, player.transform.position) <= Weapon.range) {
			Weapon.Shoot(player.GetComponent<PlayerHealth>());
		}
	}
}
