// Plain stand-in for the LeanTween tween library, written from its callers: a LeanTween behaviour on an
// object of its own in the current scene runs the tweens in scaled time; a scene load ends them.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
	linear,
	easeInQuad,
	easeOutCubic,
	easeOutBack
}

public class LTDescr
{
	internal GameObject target;
	internal float time, passed;
	internal Action<float> update;
	internal LeanTweenType ease;
	internal Action complete;

	public LTDescr setEase(LeanTweenType ease)
	{
		this.ease = ease;
		return this;
	}
	public LTDescr setOnComplete(Action complete)
	{
		this.complete = complete;
		return this;
	}
}

public class LeanTween : MonoBehaviour
{
	static LeanTween _instance;
	readonly List<LTDescr> _tweens = new List<LTDescr>();

	public static LTDescr move(GameObject gameObject, Vector3 to, float time)
	{
		Vector3 from = gameObject.transform.position;
		return Add(gameObject, time, r => gameObject.transform.position = from * (1 - r) + to * r);
	}
	public static LTDescr moveX(GameObject gameObject, float to, float time)
	{
		Vector3 from = gameObject.transform.position;
		return Add(gameObject, time, r => gameObject.transform.position = new Vector3(from.x * (1 - r) + to * r, gameObject.transform.position.y, from.z));
	}
	public static LTDescr moveY(GameObject gameObject, float to, float time)
	{
		Vector3 from = gameObject.transform.position;
		return Add(gameObject, time, r => gameObject.transform.position = new Vector3(gameObject.transform.position.x, from.y * (1 - r) + to * r, from.z));
	}
	public static LTDescr value(GameObject gameObject, Action<float> onUpdate, float from, float to, float time) => Add(gameObject, time, r => onUpdate(from * (1 - r) + to * r));
	public static LTDescr delayedCall(float delay, Action onComplete) => Add(null, delay, r => { }).setOnComplete(onComplete);

	static LTDescr Add(GameObject target, float time, Action<float> update)
	{
		if (!_instance)
			_instance = new GameObject("LeanTween").AddComponent<LeanTween>();
		LTDescr tween = new LTDescr { target = target ?? _instance.gameObject, time = time, update = update };
		_instance._tweens.Add(tween);
		return tween;
	}

	// Each frame sets the eased value; the last one lands exactly on the end value, then completes.
	void Update()
	{
		foreach (LTDescr t in _tweens.ToArray())
		{
			if (!t.target)
			{
				_tweens.Remove(t);
				continue;
			}
			t.passed += Time.deltaTime;
			float r = t.passed < t.time ? t.passed / t.time : 1;
			t.update(Ease(t.ease, r));
			if (r < 1)
				continue;
			_tweens.Remove(t);
			if (t.complete != null)
				t.complete();
		}
	}

	static float Ease(LeanTweenType ease, float r)
	{
		float u = r - 1, s = 1.70158f;
		switch (ease)
		{
		case LeanTweenType.easeInQuad:
			return r * r;
		case LeanTweenType.easeOutCubic:
			return u * u * u + 1;
		case LeanTweenType.easeOutBack:
			return u * u * ((s + 1) * u + s) + 1;
		default:
			return r;
		}
	}
}
