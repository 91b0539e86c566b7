/*
 * Stand-in for the NGUI widget library: widgets with a colour whose alpha shows them, labels,
 * sprites, sliders, buttons, the UI root, and tweens that run in Update on scaled time. There is
 * no event system: the host sends OnClick and OnPress with SendMessage, as NGUI's camera would.
 */
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = Color.white;
}

public class UILabel : UIWidget {
	public string text = "";
}

public class UISprite : UIWidget {
}

public class UISlider : UIWidget {
	public float sliderValue = 1f;
}

public class UIButton : MonoBehaviour {
	public bool isEnabled = true;
}

public class UIRoot : MonoBehaviour {
	public int manualHeight = 720;
}

public abstract class UITweener : MonoBehaviour {
	public float duration = 1f;
	public int tweenGroup;
	/// <summary>Message sent to this tween's own GameObject when it ends.</summary>
	public string callWhenFinished;

	float factor;
	bool forward = true, playing;

	public void Reset () {
		factor = 0;
		Sample(forward ? 0 : 1);
	}

	public void Play (bool forward) {
		this.forward = forward;
		playing = true;
	}

	void Update () {
		if (!playing) return;
		factor = duration > 0 ? Mathf.Clamp01(factor + Time.deltaTime / duration) : 1;
		Sample(forward ? factor : 1 - factor);
		if (factor < 1) return;
		playing = false;
		if (!string.IsNullOrEmpty(callWhenFinished)) gameObject.SendMessage(callWhenFinished);
	}

	protected abstract void Sample (float f);
}

public class TweenAlpha : UITweener {
	public float from = 1f, to = 0f;

	protected override void Sample (float f) {
		UIWidget w = GetComponent<UIWidget>();
		w.color = new Color(w.color.r, w.color.g, w.color.b, Mathf.Lerp(from, to, f));
	}
}

public class TweenScale : UITweener {
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Sample (float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

public class TweenPosition : UITweener {
	public Vector3 from, to;
	protected override void Sample (float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}
