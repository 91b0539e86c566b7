/*
 * Activates this element when the pause menu opens and deactivates it DisableDelay seconds after
 * the menu closes. Subscribing in Awake lets it catch the close event fired from
 * PauseMenu_CloseButton.Start, which hides elements when the scene begins. It stays subscribed
 * while inactive, which lets a hidden element turn itself back on.
 */
using UnityEngine;
using System.Collections;

public class PauseMenu_MenuElement : MonoBehaviour {

    public float DisableDelay;

    public string openTweenName = "onOpen";
    public string closeTweenName = "onClose";

	// Use this for initialization
	void Awake () 
    {
        PauseMenu_OpenButton.onOpenPauseMenu += OnOpen;
        PauseMenu_CloseButton.onClosePauseMenu += OnClose;
	}

    void OnDestroy()
    {
        PauseMenu_OpenButton.onOpenPauseMenu -= OnOpen;
        PauseMenu_CloseButton.onClosePauseMenu -= OnClose;
    }

    void OnOpen()
    {
        gameObject.SetActive(true);
        StartCoroutine(PlayOpenTween());
    }

    void OnClose()
    {
        // Invoke runs on scaled time, so a time scale of 0 holds the deactivation until time runs
        // again.
        Invoke("DisableElement", DisableDelay);
    }

    IEnumerator PlayOpenTween()
    {
        yield return null;
    }

    void DisableElement()
    {
        gameObject.SetActive(false);
    }
}
