/*
 * Spawns ammo packs: SpawnRandomPack instantiates one of AmmoPacks, picked at random, at a
 * position.
 */
using UnityEngine;

public class AmmoPickupController : MonoBehaviour {

	public static AmmoPickupController Instance;

	public GameObject[] AmmoPacks;

	void Awake () {
		Instance = this;
	}

	public void SpawnRandomPack (Vector3 position) {
		Instantiate(AmmoPacks[Random.Range(0, AmmoPacks.Length)], position, Quaternion.identity);
	}
}
