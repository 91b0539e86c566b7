/*
 * Tracks the player's weapon slots and switches the active one with a timed hide and show.
 * SelectWeapon starts one coroutine per slot: every slot waits half of SwitchTime, then the chosen
 * slot is activated and told OnSwitchWeapon while the rest are deactivated. IsSwitching is raised
 * when the chosen slot's coroutine starts and cleared when a hiding coroutine finishes, and the
 * weapon button ignores presses while it is set. On desktop the mouse wheel also cycles slots.
 */
using UnityEngine;
using System.Collections;

public class WeaponSelection : MonoBehaviour {

	public bool IsSwitching {get;set;}

	public WeaponSlot[] weaponSlots; //array of current available weapons
	public PlayerManager playerManager;
	public TP_Animator animatorScript;

	public float SwitchTime = 1f;

	
	bool MouseEnabled;//debuf mouse only input
	int weaponSlotID; //current weapon slotid
	
	public int WeaponSlotID{ get{ return weaponSlotID;}set{weaponSlotID = value;}}

	#region Init methods

	void Awake()
	{
		if(SystemInfo.deviceType == DeviceType.Desktop) {
			MouseEnabled = true;
		}
		else {
			MouseEnabled = false;
		}

		if(!playerManager) {
			playerManager = GetComponent<PlayerManager>();
		}

		if(!animatorScript) {
			animatorScript = GetComponent<TP_Animator>();
		}
	}

	IEnumerator Start () {
		//select the first weapon in line which is on the list - hack for making the weaponSlot.weapon variables initialize first
		yield return null;
		// The first selection is always slot 0, whether or not it holds a weapon.
		weaponSlotID = 0;
		SelectWeapon(weaponSlotID);
	}

	#endregion

	void Update () { 

		if(MouseEnabled) {

			//read mouse axis input
			if (Input.GetAxis("Mouse ScrollWheel") < 0) {
				// Scrolling down steps back, wrapping from 0 to the last slot (with 3 slots, 0
				// becomes 2); an empty slot keeps the new index but is not selected, so the next
				// scroll moves past it.
				weaponSlotID--;
				if (weaponSlotID < 0)
				weaponSlotID = weaponSlots.Length - 1;
				
				//select the next weapon on the list
				if(weaponSlots[weaponSlotID].transform.childCount > 0) {
					SelectWeapon(weaponSlotID);
				}
			}
			
			if (Input.GetAxis("Mouse ScrollWheel") > 0) {
				// back
				weaponSlotID++;
				if (weaponSlotID > weaponSlots.Length - 1)
				weaponSlotID = 0;
				
				//select the next weapon on the list
				if(weaponSlots[weaponSlotID].transform.childCount > 0) {
					SelectWeapon(weaponSlotID);
				}
			}
		}
	}

	/// <summary>
	/// Selects the weapon by the assigned slot int.
	/// </summary>
	/// <param name="index">Slot Int Value.</param>
	public void SelectWeapon(int index)
	{
		//override and switch to the passed weapon id - animate the animation
		for (int i=0; i<weaponSlots.Length; i++) {
			// With the default SwitchTime of 1, showing and hiding both happen 0.5 seconds after
			// the call.
			if (i == index)
				StartCoroutine(SwitchOnAnimation(this.weaponSlots[i], SwitchTime/2));
			else
				StartCoroutine(SwitchOffAnimation(this.weaponSlots[i], SwitchTime/2));
		}
	}

	/// <summary>
	/// Switches the on animation.
	/// </summary>
	/// <returns>The on animation.</returns>
	/// <param name="slot">Slot.</param>
	/// <param name="animationTime">Animation time.</param>
	IEnumerator SwitchOnAnimation(WeaponSlot slot, float animationTime)
	{
		if(!IsSwitching) {
			IsSwitching = true;
		}
		yield return new WaitForSeconds(animationTime);
		HUD_WeaponIcon.Instance.SwitchOnWeapon();
		slot.gameObject.SetActive(true);
		slot.Weapon.OnSwitchWeapon();
	}

	/// <summary>
	/// Switches the off animation.
	/// </summary>
	/// <returns>The off animation.</returns>
	/// <param name="slot">Slot.</param>
	/// <param name="animationTime">Animation time.</param>
	IEnumerator SwitchOffAnimation(WeaponSlot slot, float animationTime)
	{
		HUD_WeaponIcon.Instance.SwitchOffWeapon();
		yield return new WaitForSeconds(animationTime);
		slot.gameObject.SetActive(false);
		if(IsSwitching) {
			IsSwitching = false;
		}
	}
}
