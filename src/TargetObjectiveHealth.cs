/*
 * The health of the level's objective. HealthBarColor is red under 0.3 of MaxHealth, green over
 * 0.6 and yellow between, as the enemy health bar colours enemies.
 */
using UnityEngine;

public class TargetObjectiveHealth : MonoBehaviour {

	public int MaxHealth = 100;
	public int CurHealth = 100;

	public Color HealthBarColor {
		get {
			float ratio = (float)CurHealth / (float)MaxHealth;
			if (ratio < 0.3f) {
				return Color.red;
			}
			return ratio > 0.6f ? Color.green : Color.yellow;
		}
	}
}
