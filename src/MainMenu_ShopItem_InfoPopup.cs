/*
 * A single shop info popup: Awake publishes it as Instance and wires the info and close buttons,
 * and Start collects the direct children and hides them. OnShowInfo swaps in the active item's
 * picture, name and description, then shows the popup. Showing and hiding raise onShowPopup and
 * onHidePopup for listeners.
 */
using UnityEngine;

public class MainMenu_ShopItem_InfoPopup : MonoBehaviour, IPopupable {

	public event EventHandler onShowPopup;
	public event EventHandler onHidePopup;
	
	public static MainMenu_ShopItem_InfoPopup Instance;
	
	public PauseMenu_Button InfoButton;
	public GameObject[] MenuElements;
	public MainMenu_ShopItem_Sprite[] itemSprites;
	public UILabel ItemName;
	public UILabel ItemDescription;
	public PauseMenu_Button CloseButton;
	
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
	
	void Awake () {
		Instance = this;
		// Any array set in the inspector is replaced; Start fills this one with the direct
		// children in order.
		MenuElements = new GameObject[this.transform.childCount];
		InfoButton.onClick += OnShowInfo;
		CloseButton.onClick += DisableScreen;
		// These are gathered before Start hides the children, because GetComponentsInChildren
		// skips inactive objects by default.
		itemSprites = GetComponentsInChildren<MainMenu_ShopItem_Sprite>();
	}
	
	void OnDestroy () {
		InfoButton.onClick -= OnShowInfo;
		CloseButton.onClick -= DisableScreen;
	}
	
	// Use this for initialization
	void Start () {
		for (int i = 0; i < MenuElements.Length; i++) {
			MenuElements[i] = transform.GetChild(i).gameObject;
		}
		DisableScreen();
	}
	
	public void EnableScreen() {
		foreach (GameObject g in MenuElements) {
			g.SetActive(true);	
		}
		OnShowPopup();
		
		screenActive = true;
	}
	
	private void DisableScreen() {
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
	
	public void OnShowInfo() {
		foreach (MainMenu_ShopItem_Sprite s in itemSprites) {
			s.sprite.enabled = false;
		}
		
		// ActiveItem must be set before the info button is clicked. Only the sprite for its
		// current UpgradeLevel is shown again after all of them were hidden above.
		ActiveItem.UpgradeLevels[ActiveItem.UpgradeLevel].infoTexture.enabled = true;
		
		ItemName.text = ActiveItem.ItemInfoName;
		ItemDescription.text = ActiveItem.ItemInfoDescription;
		EnableScreen();
	}
}
