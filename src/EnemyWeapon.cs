/*
 * An enemy's weapon. Shoot hits the player at most once per rate: it records itself as the
 * attacker and the hit's direction (from the enemy toward the player), then takes damage health.
 */
using UnityEngine;

public class EnemyWeapon : MonoBehaviour {

	public EnemyController ControllerScript;
	public int damage = 5;
	public float range = 10f;
	public float rate = 1f;

	float _nextShotTime;

	void Awake () {
		if (!ControllerScript) {
			ControllerScript = GetComponent<EnemyController>();
		}
	}

	public void Shoot (PlayerHealth target) {
		if (Time.time < _nextShotTime)
			return;

		_nextShotTime = Time.time + rate;
		target.AttackerWeapon = this;
		target.HitDirection = target.transform.position - transform.position;
		target.AdjustCurrentHealth(-damage);
	}
}
