/*
 * Popup for buying a weapon slot: OnShowInfo stores the slot and shows the popup, and the buy
 * button spends score to unlock it. Awake publishes Instance and wires both buttons. Start hides
 * the popup, which also raises onHidePopup.
 */
using UnityEngine;

public class MainMenu_WeaponSlot_BuyPopup : MonoBehaviour, IPopupable {

	public event EventHandler onShowPopup;
	public event EventHandler onHidePopup;
	public static MainMenu_WeaponSlot_BuyPopup Instance;
	
	public PauseMenu_Button BuyButton;
	public GameObject[] MenuElements;
	public UILabel descriptionLabel;
	public string descriptionText;
	public UILabel nameLabel;
	public string nameText;
	public PauseMenu_Button CloseButton;
	
	MainMenu_ShopItem_Sprite[] _infoItemSprites;
	
	public MainMenu_ShopItem ActiveItem {
		get;
		set;	
	}
	
	bool screenActive;
	public bool ScreenActive {
		get {
			return screenActive;	
		}
		set {
			screenActive = value;	
		}
	}
	
	public MainMenu_WeaponSlot Slot {
		get;
		set;
	}
	
	void Awake () {
		Instance = this;
		BuyButton.onClick += OnBuySlot;
		CloseButton.onClick += DisableScreen;
		this._infoItemSprites = GetComponentsInChildren<MainMenu_ShopItem_Sprite>();
	}
	
	void OnDestroy () {
		BuyButton.onClick -= OnBuySlot;
		CloseButton.onClick -= DisableScreen;
	}
	
	// Use this for initialization
	void Start () {
		DisableScreen();
	}
	
	public void EnableScreen() {
		// Hides every shop item sprite under the popup before its elements and inspector texts are
		// shown.
		foreach (MainMenu_ShopItem_Sprite s in this._infoItemSprites) {
			s.sprite.enabled = false;	
		}
		
		foreach (GameObject g in MenuElements) {
			g.SetActive(true);	
		}
		descriptionLabel.text = descriptionText;
		nameLabel.text = nameText;
		OnShowPopup();
		screenActive = true;
	}
	
	public void DisableScreen() {
		foreach (GameObject g in MenuElements) {
			g.SetActive(false);	
		}
		OnHidePopup();
		screenActive = false;
	}
	
	private void OnShowPopup () {
		if (onShowPopup != null) {
			onShowPopup.Invoke();
		}
	}
	
	private void OnHidePopup () {
		if (onHidePopup != null) {
			onHidePopup.Invoke();
		}
	}
	
	public void OnShowInfo(MainMenu_WeaponSlot slot) {
		Slot = slot;
		EnableScreen();
	}
	
	public void OnBuySlot() {
		// Slot must have been set by OnShowInfo. A score equal to the price is enough: 5000
		// against a price of 5000 leaves 0, while 4999 does nothing and the popup stays open.
		if (MainMenu_Manager.Instance.TotalScore >= Slot.Price) {
			MainMenu_Manager.Instance.ChangeTotalScore(-Slot.Price);
			Slot.OnUnlock();
			DisableScreen();
			// This runs after Slot.OnUnlock, so any state OnUnlock changes is already in place
			// when the save happens.
			MainMenu_EquipmentManager.Instance.SaveWeaponSlotStatus();
		}
	}
}
