/*
 * Places a tinted marker sprite over an objective, three units above its position, while the
 * objective is inside the camera's view cone. Otherwise the marker is pinned to the left or right
 * screen edge. Awake caches the main camera, the screen half-sizes and the NGUI root scale, so
 * later resolution changes are not picked up. Each LateUpdate during Play copies the objective's
 * health bar colour with a fixed ColorAlpha.
 */
using UnityEngine;
using System.Collections;

public class HUD_ObjectiveIcon : MonoBehaviour {

    public TargetObjectiveHealth Objective;

    public UISprite gui;
    Color startColor;
    Vector2 startSize;
    Vector3 oldPos;
    
    public float ColorAlpha = .25f;

    public float PositionUpdateSpeed = 12;

    private Camera _mainCam;
    private float _hScreenW, _hScreenH;
    private Transform _myTransform;
    private UIRoot _root;
    private float _rootOffset;

    private bool isVisible = true;

    void Awake()
    {
        _mainCam = Camera.main;
        startColor = gui.color;

        _myTransform = transform;
        _root = _myTransform.root.GetComponent<UIRoot>();
        // Same pixel-to-root-unit ratio as the enemy health bar, e.g. 0.5 for a manualHeight of
        // 720 on a 1440-pixel-high screen.
        _rootOffset = (float)_root.manualHeight / (float)Screen.height;

        _hScreenH = Screen.height / 2;
        _hScreenW = Screen.width / 2;
    }

    IEnumerator Start()
    {
        oldPos = Camera.main.WorldToScreenPoint(Objective.transform.position);
        yield return new WaitForSeconds(4f);
    }
	
	// Update is called once per frame
	void LateUpdate () 
    {
        if (PlayerManager.State != GameState.Play)
            return;

        // The marker stays where it is while the main camera is disabled.
        if (!_mainCam.enabled)
            return;

        Vector3 temp = _mainCam.WorldToScreenPoint(Objective.transform.position + Vector3.up * 3);
        
        temp.x -= _hScreenW;
        temp.y -= _hScreenH;
        // The whole vector is scaled, including depth, but only x and y are used for placement.
        temp *= _rootOffset;

        // The cone half-angle is 0.6 of the vertical field of view; with a 60 degree FOV, an
        // objective within 36 degrees of the camera's forward counts as in view.
        if (Vector3.Angle(_mainCam.transform.forward, Objective.transform.position - _mainCam.transform.position)
            < _mainCam.fieldOfView * 0.6f)
        {
            gui.transform.localPosition = new Vector3(temp.x, temp.y, gui.transform.localPosition.z);
        }
        else if (Vector3.Dot(_mainCam.transform.right, (Objective.transform.position - _mainCam.transform.position).normalized) > 0)
        {
            // A positive dot with the camera's right means the objective lies to the right; x
            // becomes half the screen width in root units, and y keeps its last value.
            gui.transform.localPosition = new Vector3((Screen.width - _hScreenW) * _rootOffset, gui.transform.localPosition.y, gui.transform.localPosition.z);
        }
        else
        {
            // Left-side case: x becomes minus half the screen width in root units, with y unchanged.
            gui.transform.localPosition = new Vector3((0 - _hScreenW) * _rootOffset, gui.transform.localPosition.y, gui.transform.localPosition.z);
        }

        gui.color = Objective.HealthBarColor;
        gui.color = new Color(gui.color.r, gui.color.g, gui.color.b, ColorAlpha);

        oldPos.Set(temp.x, temp.y, temp.z);
	}
}
