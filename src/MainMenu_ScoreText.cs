/*
 * Shows the saved total_score in a UILabel and copies it into the menu manager's TotalScore, then
 * redraws the label from the manager on each onScoreChanged event.
 */
using UnityEngine;

public class MainMenu_ScoreText : MonoBehaviour {

	public UILabel gui;
	public int ScoreOnFirstLoad = 5000;
	void Awake () {
	}
	
	void OnDestroy() {
		MainMenu_Manager.Instance.onScoreChanged -= ChangeScoreText;
	}
	
	// Use this for initialization
	void Start () {
		SetScoreText();
		MainMenu_Manager.Instance.onScoreChanged += ChangeScoreText;
	}
	
	public void SetScoreText () {
		int value = 0;
		if (PlayerPrefs.HasKey("total_score")) {
			value = PlayerPrefs.GetInt("total_score");	
		}
		else {
			// On first run the key is seeded with ScoreOnFirstLoad and saved at once.
			value = ScoreOnFirstLoad;
			PlayerPrefs.SetInt("total_score", value);
			PlayerPrefs.Save();
		}
		// The n0 format adds group separators and drops decimals, e.g. 12345 shows as "12,345"
		// under an English culture.
		gui.text = string.Format("{0:n0}", value);
		MainMenu_Manager.Instance.TotalScore = value;
	}
	
	void ChangeScoreText () {
		gui.text = string.Format("{0:n0}", MainMenu_Manager.Instance.TotalScore);
	}
}
