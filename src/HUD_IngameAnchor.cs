/*
 * Keeps a static list of in-game HUD anchors so the revive menu can hide or show all of them at
 * once. Each anchor also hides itself on player death. Anchors join the list and subscribe to
 * PlayerHealth.Instance.onDeath in Start, so that instance must exist by then.
 */
using UnityEngine;
using System.Collections.Generic;

public class HUD_IngameAnchor : MonoBehaviour {

    private static List<HUD_IngameAnchor> _anchorList;
    public static List<HUD_IngameAnchor> anchorList { get { return _anchorList; } }

    private bool _disabled;

    void Awake()
    {
        if (_anchorList == null)
        {
            _anchorList = new List<HUD_IngameAnchor>();
        }
    }

    void Start()
    {
        _anchorList.Add(this);

        PlayerHealth.Instance.onDeath += DisableAnchor;
    }

    void OnDestroy()
    {
        PlayerHealth.Instance.onDeath -= DisableAnchor;

        if (_anchorList.Count > 0)
        {
            // A destroyed anchor leaves the shared list; the others stay in it.
            _anchorList.Remove(this);
        }
    }

    public void EnableAnchor()
    {
        _disabled = false;
        gameObject.SetActive(true);
    }

    public void DisableAnchor()
    {
        _disabled = true;
        gameObject.SetActive(false);
    }
}
