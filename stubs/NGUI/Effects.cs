// Stand-in for NGUI's TypewriterEffect and tweens: they run over the engine's frames.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Once enabled, shows its label's text at charsPerSecond and runs onFinished once, when the whole
/// text shows; enabled again, it starts over with the label's text of that moment.
/// </summary>
public class TypewriterEffect : MonoBehaviour {
	public int charsPerSecond = 20;
	public List<EventDelegate> onFinished = new List<EventDelegate> ();
	[NonSerialized] UILabel label;
	[NonSerialized] string fullText;
	[NonSerialized] float shown;
	[NonSerialized] bool restart;

	void OnEnable () {
		restart = true;
	}

	void Update () {
		if (restart) {
			restart = false;
			label = GetComponent<UILabel> ();
			fullText = label.text;
			shown = 0f;
		} else if (fullText == null) {
			return;
		}
		shown += charsPerSecond * Time.deltaTime;
		label.text = fullText.Substring (0, Math.Min ((int)shown, fullText.Length));
		if (label.text.Length == fullText.Length) {
			fullText = null;
			EventDelegate.Execute (onFinished);
		}
	}
}

/// <summary>
/// Toggle plays toward the other end over duration seconds, then runs onFinished.
/// </summary>
public class UITweener : MonoBehaviour {
	public float duration = 0.5f;
	public List<EventDelegate> onFinished = new List<EventDelegate> ();
	[NonSerialized] float factor;
	[NonSerialized] bool forward;

	public void Toggle () {
		forward = !forward;
		enabled = true;
	}

	void Update () {
		factor = Math.Clamp (factor + (forward ? 1f : -1f) * Time.deltaTime / duration, 0f, 1f);
		Apply (factor);
		if (factor == (forward ? 1f : 0f)) {
			enabled = false;
			EventDelegate.Execute (onFinished);
		}
	}

	protected virtual void Apply (float f) {
	}
}

public class TweenPosition : UITweener {
	public Vector3 from;
	public Vector3 to;

	protected override void Apply (float f) {
		transform.localPosition = Vector3.Lerp (from, to, f);
	}
}

public class TweenAlpha : UITweener {
	public float from;
	public float to = 1f;

	protected override void Apply (float f) {
		GetComponent<UIWidget> ().alpha = from + (to - from) * f;
	}
}
