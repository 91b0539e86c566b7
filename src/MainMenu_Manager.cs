/*
 * The main menu's state and money. ChangeState sets ActiveState, lets every screen show or hide
 * itself for it and raises onChangeState; Start applies the starting state, Lobby.
 * ChangeTotalScore adds to TotalScore, saves it as total_score and raises onScoreChanged.
 */
using UnityEngine;

public class MainMenu_Manager : MonoBehaviour {

	public static MainMenu_Manager Instance;

	public enum MenuState {
		Lobby,
		Shop,
		Levels
	}

	public MenuState ActiveState;
	public MainMenu_Screen ActiveScreen;
	public MainMenu_Screen[] screens;
	public int TotalScore;

	public event EventHandler onChangeState;
	public event EventHandler onScoreChanged;

	void Awake () {
		Instance = this;
	}

	void Start () {
		ChangeState(MenuState.Lobby);
	}

	public void ChangeState (MenuState state) {
		ActiveState = state;
		foreach (MainMenu_Screen s in screens) {
			s.SetActiveScreen();
		}

		if (onChangeState != null) {
			onChangeState();
		}
	}

	public void ChangeTotalScore (int amount) {
		TotalScore += amount;
		PlayerPrefs.SetInt("total_score", TotalScore);
		PlayerPrefs.Save();

		if (onScoreChanged != null) {
			onScoreChanged();
		}
	}
}
