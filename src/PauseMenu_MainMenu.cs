/*
 * Gives a pause-menu button that closes the pause menu and then calls PlayerHealth.Instance.Kill
 * with 0.5. Closing first lets close listeners restore the HUD objects before Kill runs.
 */
using UnityEngine;

public class PauseMenu_MainMenu : MonoBehaviour {

    public PauseMenu_Button button;

	// Use this for initialization
	void Awake () 
    {
        if (!button)
        {
            button = GetComponent<PauseMenu_Button>();
        }

        button.onClick += GoToMainMenu;
	}

    void OnDestroy()
    {
        button.onClick -= GoToMainMenu;
    }

    void GoToMainMenu()
    {
        PauseMenu_CloseButton.Instance.OnClosePauseMenu();
        PlayerHealth.Instance.Kill(.5f);
    }
}
