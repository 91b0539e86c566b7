/*
 * Animates a weapon switch in two stages, using the TweenPosition components on iconParent grouped
 * by tweenGroup. SwitchOffWeapon plays group 0 and names SwitchOnWeapon as the method to run when
 * it finishes. SwitchOnWeapon hides every icon sprite under iconParent and plays group 1.
 */
using UnityEngine;

public class HUD_WeaponIcon : MonoBehaviour {

	public UISprite[] weaponIcons;
	public GameObject iconParent;

    public static HUD_WeaponIcon Instance;

	private TweenPosition[] _posTweens;

	private WeaponHUDInfo gui;

	public WeaponHUDInfo Icon
	{
		get
		{
			return gui;
		}
		set
		{
			gui = value;
		}
	}

    void Awake()
    {
        Instance = this;
		_posTweens = iconParent.GetComponents<TweenPosition>();
		// Replaces any inspector-assigned weaponIcons with every sprite found under iconParent.
		weaponIcons = iconParent.GetComponentsInChildren<UISprite>();
    }

    public void SwitchOffWeapon()
    {
		foreach(TweenPosition p in _posTweens)
		{
			if (p.tweenGroup == 0)
			{
				p.Reset();
				p.Play(true);
				// Set after Play, but it still applies because the tween finishes on a later
				// frame.
				p.callWhenFinished = "SwitchOnWeapon";
			}
		}
    }

	public void SwitchOnWeapon()
	{
		foreach(UISprite icon in weaponIcons)
		{
			icon.enabled = false;
		}

		foreach(TweenPosition p in _posTweens)
		{
			if (p.tweenGroup == 1)
			{
				p.Reset();
				p.Play(true);
			}
		}
	}
}
