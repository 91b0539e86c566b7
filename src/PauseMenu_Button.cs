/*
 * Wraps the UIButton on this object for the pause menu. It raises onClick when NGUI sends OnClick
 * and passes the enabled state through IControlClickable. Awake and SetEnabled log a message when
 * no UIButton was found.
 */
using UnityEngine;
using System;

public class PauseMenu_Button : MonoBehaviour, IControlClickable
{
    UIButton _button;

    public event EventHandler onClick;

    void Awake()
    {
        _button = GetComponent<UIButton>();
        if (_button == null)
        {
            Debug.Log(name + " neeksiste ieksh Awake()");
        }
    }

    void OnClick()
    {
        if (onClick != null)
        {
            onClick();
        }
    }

    public void SetEnabled(bool value)
    {
        if (_button == null)
        {
            Debug.Log(name + " neeksiste");
        }
        _button.isEnabled = value;

    }

    public bool GetEnabled()
    {
        return _button.isEnabled;
    }
}
