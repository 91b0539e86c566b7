/*
 * Speed armor perk. Start registers it as the player's armor effect, finds TP_Motor and retextures
 * the player. Enabling sets the motor's SpeedModifier to SpeedBoost, which MoveSpeed adds to the
 * base speed, e.g. forward 10 + 10 = 20.
 */
using UnityEngine;

public class ArmorEffect_Speed : MonoBehaviour, IPlayerArmor {

	public TP_Motor motorScript;
	public GameObject PlayerObject;
	public Texture ArmorTexture;
	public float SpeedBoost = 10f;
	
	// Use this for initialization
	void Start () {
		PlayerObject = GameObject.FindWithTag("Player");
		GameObject.FindWithTag("Player").GetComponent<ArmorSlot>().ArmorScript.ArmorEffect = this;
		motorScript = PlayerObject.GetComponent<TP_Motor>();
		
		if (PlayerObject) {
			Renderer[] playerRenderers = PlayerObject.GetComponentsInChildren<Renderer>();
			foreach (Renderer r in playerRenderers) {
				if (r.sharedMaterial.name == "Granny") {
					r.sharedMaterial.SetTexture("_MainTex", ArmorTexture);
					break;	
				}
			}
		}
	}
	
	public void EnableEffect () {
		motorScript.SpeedModifier = SpeedBoost;
	}
	
	public void DisableEffect () {
		motorScript.SpeedModifier = 0;
	}
}
