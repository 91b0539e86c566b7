/*
 * Lives on the Player-tagged object and holds what the other scripts share about the player: the
 * game state, the controller, the active weapon, the rank and the melee reach. Awake starts the
 * level's stats from 0.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour {

	public static GameState State;

	public TP_Controller Controller;
	public IWeapon ActiveWeapon;
	public int rank;
	public float MeleeRange = 2f;

	void Awake () {
		LevelStats.Reset();
	}
}
