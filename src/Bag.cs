/*
 * When a Player-tagged collider enters this trigger, spawns PickupParticles at the bag if they are
 * set, then destroys the bag object.
 */
using UnityEngine;

public class Bag : MonoBehaviour {
	
	public ParticleEmitter PickupParticles;
	private Transform myTransform;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.tag == "Player") {
			if (PickupParticles != null) {
				Instantiate (PickupParticles, transform.position, Quaternion.identity);					
			}
			Destroy (gameObject);
		}
	}
}
