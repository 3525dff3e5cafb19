// Stand-in for NGUI's tweens (UITweener, TweenPosition, TweenScale, TweenAlpha, TweenRotation) and UIPlayTween.
// An enabled tween moves its factor 0..1 over `duration` each Update after `delay` (linear; animationCurve is
// kept but not applied), by style Once/Loop/PingPong; a finished Once tween disables itself and runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public AnimationCurve animationCurve;
	public bool ignoreTimeScale = true;
	public float delay;
	public float duration = 1f;
	public Style style = Style.Once;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	private float factor;
	private float direction = 1f;
	private bool started;
	private float delayLeft;

	protected abstract void OnUpdate(float factor, bool isFinished);

	private void Update()
	{
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (!started)
		{
			started = true;
			delayLeft = delay;
		}
		if (delayLeft > 0f)
		{
			delayLeft -= dt;
			return;
		}
		factor += (duration > 0f ? dt / duration : 1f) * direction;
		if (style == Style.Loop)
		{
			if (factor > 1f) factor -= Mathf.Floor(factor);
			else if (factor < 0f) factor -= Mathf.Floor(factor);
		}
		else if (style == Style.PingPong)
		{
			if (factor > 1f) { factor = 1f - (factor - Mathf.Floor(factor)); direction = -direction; }
			else if (factor < 0f) { factor = -factor; factor -= Mathf.Floor(factor); direction = -direction; }
		}
		if (style == Style.Once && (duration == 0f || (direction > 0f ? factor >= 1f : factor <= 0f)))
		{
			factor = Mathf.Clamp01(factor);
			OnUpdate(factor, true);
			enabled = false;
			EventDelegate.Execute(onFinished);
			return;
		}
		OnUpdate(factor, false);
	}

	public void Play(bool forward)
	{
		direction = forward ? 1f : -1f;
		enabled = true;
	}

	public void PlayForward()
	{
		Play(true);
	}

	public void PlayReverse()
	{
		Play(false);
	}

	// Back to the start of the current direction; the delay runs again.
	public void ResetToBeginning()
	{
		started = false;
		factor = direction < 0f ? 1f : 0f;
		OnUpdate(factor, false);
	}

	// The project's own: from the beginning, forwards.
	public void RePlay()
	{
		direction = 1f;
		ResetToBeginning();
		enabled = true;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float f, bool isFinished)
	{
		transform.localPosition = Vector3.Lerp(from, to, f);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float f, bool isFinished)
	{
		transform.localScale = Vector3.Lerp(from, to, f);
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float f, bool isFinished)
	{
		transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, f));
	}
}

// Sets the alpha of the object's widget or panel (or, failing that, the first one under it).
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float f, bool isFinished)
	{
		UIRect rect = GetComponent<UIRect>();
		if (rect == null) rect = GetComponentInChildren<UIRect>();
		if (rect != null) rect.alpha = Mathf.Lerp(from, to, f);
	}
}

// Plays the tweens on its own object.
public class UIPlayTween : MonoBehaviour
{
	public void Play(bool forward)
	{
		foreach (UITweener tw in GetComponents<UITweener>())
			tw.Play(forward);
	}
}
