/*
 * Raises the static onClosePauseMenu event when its PauseMenu_Button is clicked or
 * OnClosePauseMenu is called directly. Start also fires the event once, so listeners subscribed in
 * Awake close the pause menu as the scene begins. Whether a listener subscribed in another
 * object's Start gets that first call depends on script order. The static event outlives the
 * scene, so each listener removes itself in OnDestroy.
 */
using UnityEngine;
using System;

public class PauseMenu_CloseButton : MonoBehaviour {

    public static PauseMenu_CloseButton Instance;
    public static event EventHandler onClosePauseMenu;

    private PauseMenu_Button _button;
    private bool debug_MouseEnabled;

    void Awake()
    {
        Instance = this;

        if (SystemInfo.deviceType == DeviceType.Desktop)
        {
            debug_MouseEnabled = true;
        }
        else
        {
            debug_MouseEnabled = false;
        }

        _button = GetComponent<PauseMenu_Button>();
    }

    void Start()
    {
        _button.onClick += OnClosePauseMenu;
        OnClosePauseMenu();
    }

    void OnDestroy()
    {
        _button.onClick -= OnClosePauseMenu;
    }

    public void OnClosePauseMenu()
    {
        if (onClosePauseMenu != null)
        {
            onClosePauseMenu();
        }
    }
}
