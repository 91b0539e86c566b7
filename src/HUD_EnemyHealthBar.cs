/*
 * Positions an NGUI health bar over whatever enemy the player's Targeting component holds. It
 * fills the bar with that enemy's current-to-max health ratio and tints it red, yellow or green.
 * Awake caches the static Instance, the player's Targeting and the UI root. Start records the
 * screen half-sizes, the root scale factor and the bar sprites' full and one-third scales, which
 * LateUpdate uses every frame through SetTexturePosition. Nothing changes while the game state is
 * not Play, so the bar keeps its last position and visibility.
 */
using UnityEngine;

public class HUD_EnemyHealthBar : MonoBehaviour {

    public static HUD_EnemyHealthBar Instance;

    public UISlider HealthBar;
    public UISprite healthBarFore, healthBarBack;

    private Targeting targetingScript;
    private Vector3 oldPos;
    private Transform _myTransform;

    private float posZ, _hScreenW, _hScreenH, _maxDistCalc = 30;
    private Vector3 _minForeBarSize, _minBackBarSize, _maxForeBarSize, _maxBackBarSize;

    private UIRoot _root;
    private float _rootOffset;

	// Use this for initialization
    void Awake ()
    {
        Instance = this;
        targetingScript = GameObject.FindWithTag("Player").GetComponent<Targeting>();
        _myTransform = transform;
        _root = _myTransform.root.GetComponent<UIRoot>();
    }

    void Start()
    {
        posZ = _myTransform.localPosition.z;
        oldPos = Vector3.zero;

        _hScreenH = Screen.height / 2;
        _hScreenW = Screen.width / 2;

        // Converts physical pixels to NGUI root-local units; e.g. a manualHeight of 720 on a
        // 1440-pixel-high screen gives 0.5.
        _rootOffset = (float)_root.manualHeight / (float)Screen.height;

        // The authored scale is the size at distance 0 and one third of it is the size at
        // _maxDistCalc or beyond.
        _minForeBarSize = healthBarFore.transform.localScale / 3;
        _minBackBarSize = healthBarBack.transform.localScale / 3;
        _maxForeBarSize = healthBarFore.transform.localScale;
        _maxBackBarSize = healthBarBack.transform.localScale;
    }
	
	// Update is called once per frame
	void LateUpdate ()
    {
        if (PlayerManager.State != GameState.Play)
            return;

        if (targetingScript.TargetEnemy != null)
        {
            SetTexturePosition();

            healthBarBack.enabled = true;
            HealthBar.enabled = true;
            healthBarFore.enabled = true;

            // Both values are cast to float so the ratio stays fractional; e.g. 25 of 100 gives
            // 0.25, under 0.3, so red, while 0.3 through 0.6 stays yellow.
            HealthBar.sliderValue = (float)targetingScript.TargetEnemy.HealthScript.CurHealth / (float)targetingScript.TargetEnemy.HealthScript.MaxHealth;

            if (HealthBar.sliderValue < 0.3f)
            {
                healthBarFore.color = Color.red;
            }
            else if (HealthBar.sliderValue > 0.6f)
            {
                healthBarFore.color = Color.green;
            }
            else
            {
                healthBarFore.color = Color.yellow;
            }
        }
        else
        {
            healthBarFore.enabled = false;
            healthBarBack.enabled = false;
            HealthBar.enabled = false;
        }
	}

    void SetTexturePosition()
    {
        Vector3 texturePos = Vector2.zero;

        float dist = Vector3.Distance(targetingScript.transform.position, targetingScript.TargetTransform.position);

        // The anchor point is raised 1 + dist/30 units above the head collider, so a target 30
        // units away gets its bar 2 units above the head.
        texturePos = Camera.main.WorldToScreenPoint(
            targetingScript.TargetEnemy.HealthScript.HeadCollider.transform.position + Vector3.up * (1 + dist / _maxDistCalc));

        // Screen coordinates start at the bottom-left, while the root-local position here is
        // centred, so half the screen is subtracted; y is also raised by the back bar's height
        // scale.
        texturePos.x -= _hScreenW;
        texturePos.y -= _hScreenH - healthBarBack.transform.localScale.y;
        texturePos.z = posZ;

        texturePos.x *= _rootOffset;
        texturePos.y *= _rootOffset;

        _myTransform.localPosition = texturePos;

        // Lerp clamps the fraction to 0..1, so the bar shrinks until 30 units and then stays at
        // one third; at 15 units it is two thirds of full size.
        healthBarFore.transform.localScale = Vector2.Lerp(_maxForeBarSize, _minForeBarSize, dist / _maxDistCalc);
        healthBarBack.transform.localScale = Vector2.Lerp(_maxBackBarSize, _minBackBarSize, dist / _maxDistCalc);

        oldPos = texturePos;
    }
}
