/*
 * The level's enemy spawning; bossEvent is on while a boss fight runs.
 */
using UnityEngine;

public class EnemySpawnManager : MonoBehaviour {

	public static EnemySpawnManager Instance;

	public bool bossEvent;

	void Awake () {
		Instance = this;
	}
}
