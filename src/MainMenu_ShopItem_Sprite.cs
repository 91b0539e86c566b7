/*
 * Caches this object's UISprite in Awake and exposes it read-only.
 */
using UnityEngine;

public class MainMenu_ShopItem_Sprite : MonoBehaviour {
	
	private UISprite _sprite;
	public UISprite sprite {
		get {
			return _sprite;	
		}
	}
	
	void Awake () {
		_sprite = this.GetComponent<UISprite>();
	}
}
