/*
 * Wraps the NGUI UIButton on this object. It raises onClick when NGUI sends OnClick and passes the
 * button's enabled state through IControlClickable; a click with no subscribers does nothing.
 */
using UnityEngine;

public class HUD_IngameButton : MonoBehaviour, IControlClickable {

    public bool OnRelease;
    UIButton _button;

    public event EventHandler onClick;

    void Awake()
    {
        _button = GetComponent<UIButton>();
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
        _button.isEnabled = value;
    }

    public bool GetEnabled()
    {
        return _button.isEnabled;
    }
}
