/*
 * On the player: each frame TargetEnemy becomes the nearest living enemy of EnemyManager within
 * Range, or null, and TargetTransform its transform. Guns shoot it and the health bar follows it.
 */
using UnityEngine;

public class Targeting : MonoBehaviour {

	public float Range = 30f;

	public IEnemy TargetEnemy;
	public Transform TargetTransform;

	void Update () {
		TargetEnemy = null;
		TargetTransform = null;
		float nearest = Range;

		foreach (IEnemy e in EnemyManager.Instance.EnemyList) {
			float dist = Vector3.Distance(transform.position, e.GameObj.transform.position);
			if (e.HealthScript.CurHealth > 0 && dist <= nearest) {
				nearest = dist;
				TargetEnemy = e;
				TargetTransform = e.GameObj.transform;
			}
		}
	}
}
