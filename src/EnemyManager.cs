/*
 * Holds the enemies alive in the level; each EnemyController adds and removes itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyManager : MonoBehaviour {

	public static EnemyManager Instance;

	public List<IEnemy> EnemyList = new List<IEnemy>();

	void Awake () {
		Instance = this;
	}
}
