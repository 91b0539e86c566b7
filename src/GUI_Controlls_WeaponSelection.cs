/*
 * Each release of the weapon button moves WeaponSelection's slot index forward, wrapping to 0 past
 * the last slot, and selects that slot only if it holds a weapon child; presses during a switch
 * are ignored.
 */
using UnityEngine;

public class GUI_Controlls_WeaponSelection : MonoBehaviour {

	public WeaponSelection weaponSelection;
	

	#region Init methods

	void Awake()
	{
		if(!weaponSelection) {
			weaponSelection = GameObject.FindWithTag("Player").GetComponent<WeaponSelection>();
		}
	}

	void Start()
	{
		
	}

	#endregion
	
	private void OnPress(bool isDown)
	{
		if(weaponSelection.IsSwitching)
			return;

		if (!isDown) {
			

			//select the next weapon on the list
			weaponSelection.WeaponSlotID++;
			
			if (weaponSelection.WeaponSlotID >= weaponSelection.weaponSlots.Length)
				weaponSelection.WeaponSlotID = 0;

			if(weaponSelection.weaponSlots[weaponSelection.WeaponSlotID].transform.childCount > 0) {
				weaponSelection.SelectWeapon(weaponSelection.WeaponSlotID);
			}
		}
	}
}
