// Stand-in for NGUI 2's TweenAlpha: fades a widget's alpha; Begin sets the end value at once.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	// Tweens go's widget to alpha: the widget gets alpha now, and the tween, already finished, is left disabled.
	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = go.GetComponent<TweenAlpha>();
		if (comp == null) comp = go.AddComponent<TweenAlpha>();
		UIWidget widget = go.GetComponent<UIWidget>();
		comp.duration = duration;
		comp.from = (widget != null) ? widget.alpha : comp.from;
		comp.to = alpha;
		if (widget != null) widget.alpha = alpha;
		comp.enabled = false;
		return comp;
	}
}
