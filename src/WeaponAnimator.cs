/*
 * Plays a weapon's clips on the legacy Animation: CurrentFireAnimation while Weapon.IsShooting,
 * IdleAnimation otherwise. The weapon picks CurrentFireAnimation from its normal and aim clips.
 */
using UnityEngine;

public class WeaponAnimator : MonoBehaviour {

	public IWeapon Weapon;
	public string NormalFireAnimation;
	public string AimFireAnimation;
	public string CurrentFireAnimation;
	public string IdleAnimation = "idle";

	Animation _animation;

	void Awake () {
		_animation = GetComponent<Animation>();
	}

	void Update () {
		if (Weapon == null)
			return;

		_animation.CrossFade(Weapon.IsShooting ? CurrentFireAnimation : IdleAnimation);
	}

	public void FireToIdle () {
		_animation.Play(IdleAnimation);
	}
}
