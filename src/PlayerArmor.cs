/*
 * On the armor prefab that ArmorSlot instantiates. It starts full and recharges: every hit calls
 * Recharge, which restarts a delay after which the armor is full again and its effect enabled.
 * Reaching 0 disables the effect and plays the depleted sound. ArmorBar shows CurArmor/MaxArmor.
 */
using UnityEngine;

public class PlayerArmor : MonoBehaviour {

	public IPlayerArmor ArmorEffect;
	public UISlider ArmorBar;
	public int MaxArmor = 20;
	public int CurArmor;
	public float RechargeDelay = 5f;
	public AudioClip DepletedClip;

	bool _effectEnabled;

	void Start () {
		AdjustCurrentArmor(MaxArmor);
		Recharge();
	}

	public void AdjustCurrentArmor (int adj) {
		int old = CurArmor;
		CurArmor = Mathf.Clamp(CurArmor + adj, 0, MaxArmor);
		ArmorBar.sliderValue = (float)CurArmor / (float)MaxArmor;

		if (old > 0 && CurArmor == 0) {
			if (_effectEnabled) {
				ArmorEffect.DisableEffect();
				_effectEnabled = false;
			}
			PlayArmorDepleted();
		}
	}

	public void Recharge () {
		CancelInvoke("Recharged");
		Invoke("Recharged", RechargeDelay);
	}

	void Recharged () {
		AdjustCurrentArmor(MaxArmor);
		if (!_effectEnabled) {
			ArmorEffect.EnableEffect();
			_effectEnabled = true;
		}
	}

	public void PlayArmorDepleted () {
		audio.clip = DepletedClip;
		audio.Play();
	}
}
