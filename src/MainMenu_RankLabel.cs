/*
 * Finds the Player-tagged object's PlayerManager in Awake, then in Start writes its rank into the
 * assigned UILabel once, so later rank changes are not shown.
 */
using UnityEngine;

/// <summary>
/// MainMenu class that can be attached to a UI Label and changes the text according to the player's rank.
/// </summary>
public class MainMenu_RankLabel : MonoBehaviour {

	#region Public Fields
	public UILabel rankField;
	#endregion
	
	#region Private fields
	// Variables which only /this/ class uses.
	PlayerManager _playerManager;
	#endregion
	
	#region Monobehaviour
	void Awake ()
	{
		if (_playerManager == null) {
			_playerManager = GameObject.FindWithTag("Player").GetComponent<PlayerManager>();
		}
	}
	
	/// <summary>
	/// Sets the UI Text with the rank integer.
	/// </summary>
	void Start ()
	{
		// Start runs after Awake, so the PlayerManager lookup has already happened.
		rankField.text = _playerManager.rank.ToString();
	}
	#endregion
}
