/*
 * On the game-over screen: shows the level's score plus goalsScore, the rewards of the daily goals
 * completed in the level, and adds both to the saved total_score once, when the screen is left.
 */
using UnityEngine;

public class GameOver_Score : MonoBehaviour {

	public static GameOver_Score Instance;

	public UILabel gui;
	public int goalsScore;

	void Awake () {
		Instance = this;
	}

	void Update () {
		gui.text = string.Format("{0:n0}", LevelStats.Score + goalsScore);
	}

	void OnDestroy () {
		PlayerPrefs.SetInt("total_score", PlayerPrefs.GetInt("total_score") + LevelStats.Score + goalsScore);
		PlayerPrefs.Save();
	}
}
