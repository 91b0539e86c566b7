/*
 * An enemy's health. At 0 the enemy dies once: LevelStats.Score grows by ScoreValue and the
 * object is destroyed at the end of the frame.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour {

	public int MaxHealth = 100;
	public int CurHealth;
	public int ScoreValue = 100;
	public Collider HeadCollider;
	public bool Headshot;
	public Vector3 HitPoint;

	bool _dead;

	void Awake () {
		CurHealth = MaxHealth;
	}

	public void AdjustCurrentHealth (int adj) {
		if (_dead)
			return;

		CurHealth = Mathf.Clamp(CurHealth + adj, 0, MaxHealth);
		if (CurHealth == 0) {
			_dead = true;
			LevelStats.Score += ScoreValue;
			Destroy(gameObject);
		}
	}

	public void Kill () {
		AdjustCurrentHealth(-CurHealth);
	}

	public void ApplyHitForce (Vector3 force) {
		transform.position += force;
	}

	public void SetHitPoint (Vector3 point) {
		HitPoint = point;
	}
}
