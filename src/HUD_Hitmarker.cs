/*
 * Shows a GUITexture hitmarker through the static Instance, holding it at full alpha for
 * EnabledTime seconds and then fading it out. hitmarkerEnabled blocks a second coroutine while one
 * runs, so hits during the display neither restart nor extend it.
 */
using UnityEngine;
using System.Collections;

public class HUD_Hitmarker : MonoBehaviour {

    public static HUD_Hitmarker Instance;

    GUITexture gui;
    public bool hitmarkerEnabled;
    public float EnabledTime = 0.5f;

    void Awake()
    {
        Instance = this;
        gui = GetComponent<GUITexture>();
    }

    public void ShowHitmarker()
    {
        if (!hitmarkerEnabled)
            StartCoroutine(EnableHitmarker());
    }

    IEnumerator EnableHitmarker()
    {
        gui.enabled = true;
        hitmarkerEnabled = true;
        gui.color += new Color(0, 0, 0, 1f);
        yield return new WaitForSeconds(EnabledTime);

        // Alpha drops 0.1 each frame, so from 1 the fade lasts about ten frames whatever the frame
        // rate.
        while (gui.color.a > 0)
        {
            gui.color -= new Color(0, 0, 0, .1f);
            yield return null;
        }
        gui.enabled = false;
        hitmarkerEnabled = false;
    }
}
