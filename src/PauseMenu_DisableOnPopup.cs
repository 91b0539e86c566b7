/*
 * Hides the listed HUD objects when the pause menu opens and shows them again when it closes,
 * through the static open and close events. Because it subscribes in Start, whether it gets the
 * close event that PauseMenu_CloseButton fires from its own Start depends on script order.
 */
using UnityEngine;

public class PauseMenu_DisableOnPopup : MonoBehaviour {

    public GameObject[] guiAnchors;
    bool _isEnabled = false;

    void Awake()
    {
    }

    void Start()
    {
        PauseMenu_OpenButton.onOpenPauseMenu += DisableAnchors;
        PauseMenu_CloseButton.onClosePauseMenu += EnableAnchors;

    }

    void OnDestroy()
    {
        PauseMenu_OpenButton.onOpenPauseMenu -= DisableAnchors;
        PauseMenu_CloseButton.onClosePauseMenu -= EnableAnchors;
    }

    void EnableAnchors()
    {
        foreach (GameObject go in guiAnchors)
        {
            go.SetActive(true);
        }
    }

    void DisableAnchors()
    {
        foreach (GameObject go in guiAnchors)
        {
            go.SetActive(false);
        }
    }
}
