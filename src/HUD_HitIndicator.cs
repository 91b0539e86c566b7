/*
 * Flashes a left, right or bottom edge sprite when the player takes damage, choosing the side from
 * the hit direction relative to the player's facing. PlayerHealth's HitEvent only sets a flag. The
 * next Update during Play consumes the flag and replays one sprite's TweenAlpha. On every other
 * frame, any sprite whose tween has brought its alpha to 0.1 or below is hidden. HealthScript must
 * be assigned or found by the Player tag within Awake, since the subscription is made there.
 */
using UnityEngine;

public class HUD_HitIndicator : MonoBehaviour {

    public PlayerHealth HealthScript;

    public UISprite Left;
    public UISprite Right;
    public UISprite Bottom;

    TweenAlpha _leftTween, _rightTween, _bottomTween;
    public float FadeRate = .5f;

    bool hit = false;

	// Use this for initialization
	void Awake () 
    {
        if (!HealthScript)
        {
            HealthScript = GameObject.FindWithTag("Player").GetComponent<PlayerHealth>();
        }
        HealthScript.HitEvent += SetHit;

        _leftTween = Left.GetComponent<TweenAlpha>();
        _rightTween = Right.GetComponent<TweenAlpha>();
        _bottomTween = Bottom.GetComponent<TweenAlpha>();
    }

    void OnDestroy()
    {
        HealthScript.HitEvent -= SetHit;
    }

    void Start()
    {
        FadeIndicator(Left, .1f);
        FadeIndicator(Right, .1f);
        FadeIndicator(Bottom, .1f);
    }
	
	// Update is called once per frame
	void Update () 
    {
        if (PlayerManager.State != GameState.Play)
            return;

        if (hit)
        {
            ShowIndicator();
            hit = false;
        }
        else
        {
            FadeIndicator(Left, FadeRate);
            FadeIndicator(Right, FadeRate);
            FadeIndicator(Bottom, FadeRate);
        }

	}

    void ShowIndicator()
    {
        // Projected on up, the cross product is positive when HitDirection points toward the
        // player's right and negative toward the left; within ±0.3 the bottom sprite is used.
        Vector3 cross = Vector3.Cross(HealthScript.transform.forward, HealthScript.HitDirection);
        float dot = Vector3.Dot(cross, HealthScript.transform.up);

        // A HitDirection more than 120 degrees from forward (cosine below -0.5) shows no indicator
        // at all.
        if (Vector3.Dot(HealthScript.transform.forward, HealthScript.HitDirection.normalized) < -.5f)
            return;

        if (dot < -.3f)
        {
            EnableGUI(Right, _rightTween);
        }
        else if (dot > .3f)
        {
            EnableGUI(Left, _leftTween);
        }
        else
        {
            EnableGUI(Bottom, _bottomTween);
        }
    }

    void FadeIndicator(UISprite gui, float fadeRate)
    {
        // The tween lowers the alpha; this step only turns the sprite off once the alpha reaches
        // 0.1 or less.
        if (gui.color.a <= .1f)
            gui.enabled = false;
    }

    void EnableGUI(UISprite gui, TweenAlpha tween)
    {
        gui.enabled = true;
        // Resetting before playing restarts the fade from full, so a repeated hit replays it
        // rather than continuing a half-faded tween.
        tween.Reset();
        tween.Play(true);
    }

    public void SetHit()
    {
        hit = true;
    }
}
