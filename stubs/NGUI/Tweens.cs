// Replacement for NGUI's tweens (UITweener, TweenColor, TweenAlpha): Begin adds or reuses the tween on
// the object and moves the widget's colour or alpha to the asked value over the duration, one step per
// frame. Like NGUI's tweens they run on real time (Time.unscaledDeltaTime), so they also run while the
// game is paused; at the end the tween disables itself.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	float factor;

	protected abstract void Sample(float factor);

	protected void Restart(float time)
	{
		duration = time;
		factor = 0f;
		enabled = true;
		if (duration <= 0f)
		{
			Sample(1f);
			enabled = false;
		}
	}

	void Update()
	{
		factor = duration > 0f ? factor + Time.unscaledDeltaTime / duration : 1f;
		if (factor >= 1f)
		{
			factor = 1f;
			Sample(1f);
			enabled = false;
		}
		else Sample(factor);
	}

	/// <summary>The widget the tween acts on: on the object itself, else the first one below it.</summary>
	protected UIWidget FindWidget()
	{
		UIWidget[] widgets = GetComponentsInChildren<UIWidget>(true);
		return widgets.Length > 0 ? widgets[0] : null;
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	Color color
	{
		get
		{
			UIWidget w = FindWidget();
			if (w != null) return w.color;
			Renderer r = GetComponent<Renderer>();
			return r != null ? r.material.color : Color.black;
		}
		set
		{
			UIWidget w = FindWidget();
			if (w != null) { w.color = value; return; }
			Renderer r = GetComponent<Renderer>();
			if (r != null) r.material.color = value;
		}
	}

	protected override void Sample(float factor)
	{
		color = Color.Lerp(from, to, factor);
	}

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor comp = go.GetComponent<TweenColor>();
		if (comp == null) comp = go.AddComponent<TweenColor>();
		comp.from = comp.color;
		comp.to = color;
		comp.Restart(duration);
		return comp;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	// A panel on the object fades as a whole; otherwise the widget does.
	float alpha
	{
		get
		{
			UIPanel p = GetComponent<UIPanel>();
			if (p != null) return p.alpha;
			UIWidget w = FindWidget();
			return w != null ? w.alpha : 0f;
		}
		set
		{
			UIPanel p = GetComponent<UIPanel>();
			if (p != null) { p.alpha = value; return; }
			UIWidget w = FindWidget();
			if (w != null) w.alpha = value;
		}
	}

	protected override void Sample(float factor)
	{
		alpha = Mathf.Lerp(from, to, factor);
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = go.GetComponent<TweenAlpha>();
		if (comp == null) comp = go.AddComponent<TweenAlpha>();
		comp.from = comp.alpha;
		comp.to = alpha;
		comp.Restart(duration);
		return comp;
	}
}
