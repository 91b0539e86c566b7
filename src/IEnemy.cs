/*
 * An enemy as the player's weapons, targeting and revive see it.
 */
using UnityEngine;

public interface IEnemy {
	GameObject GameObj { get; }
	EnemyHealth HealthScript { get; }
	EnemyController ControllerScript { get; }
}
