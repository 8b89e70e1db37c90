// A small replacement for NGUI, the outside UI code that no registry serves: only what the game's
// scripts call. Nothing is drawn; panels, labels, sliders and sprites hold their values.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIPanel : MonoBehaviour { public float alpha = 1; }
public class UISlider : MonoBehaviour { public float value; }
public class UILabel : MonoBehaviour { public string text; }
public class UISprite : MonoBehaviour { public Color color; }
public class SpinWithMouse : MonoBehaviour { public float speed; }

public class EventDelegate
{
	public delegate void Callback();
	Callback callback;

	public static void Add(List<EventDelegate> list, Callback callback)
	{
		if (!list.Exists(e => e.callback == callback)) list.Add(new EventDelegate { callback = callback });
	}

	internal static void Execute(List<EventDelegate> list) => list.ToList().ForEach(e => e.callback());
}

// A playing tween (enabled) moves over duration at each Update, applies its value, and on reaching
// its end stops and calls onFinished.
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float factor;
	int direction = 1;

	public void Play(bool forward = true)
	{
		direction = forward ? 1 : -1;
		enabled = true;
	}
	public void PlayForward() => Play(true);
	public void PlayReverse() => Play(false);
	public void ResetToBeginning()
	{
		factor = direction < 0 ? 1 : 0;
		Apply(factor);
	}

	protected void Update()
	{
		factor = Mathf.Clamp(factor + direction * Time.deltaTime / duration, 0, 1);
		Apply(factor);
		if (factor == (direction > 0 ? 1 : 0))
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	protected abstract void Apply(float factor);
}

public class TweenAlpha : UITweener
{
	public float from = 1, to = 1;
	protected override void Apply(float factor) => GetComponent<UIPanel>().alpha = Mathf.Lerp(from, to, factor);
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void Apply(float factor) => transform.localEulerAngles = Vector3.Lerp(from, to, factor);
}
