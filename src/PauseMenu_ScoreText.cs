/*
 * Each time the pause menu opens, writes LevelStats.Score into a GUIText with group separators,
 * e.g. 12345 as "12,345" in an English culture.
 */
using UnityEngine;

public class PauseMenu_ScoreText : MonoBehaviour {

    public GUIText gui;

	// Use this for initialization
	void Awake () 
    {
        PauseMenu_OpenButton.onOpenPauseMenu += ShowScore;
	}

    void OnDestroy()
    {
        PauseMenu_OpenButton.onOpenPauseMenu -= ShowScore;
    }

    void ShowScore()
    {
        int score = LevelStats.Score;
        gui.text = string.Format("{0:n0}", score);
    }
}
