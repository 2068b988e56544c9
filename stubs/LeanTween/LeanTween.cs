// Stand-in for the LeanTween tweening library: the tweens src starts, driven frame by frame from a
// hidden object that survives scene loads.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tweens sit in one static list that a single hidden driver object steps each frame; the driver is
/// made on the first tween and kept across scene loads, and any other LeanTween component does
/// nothing. Each tween reads its start value once its delay runs out, then interpolates with no
/// easing. A tween whose object was destroyed is dropped, and a finished one leaves the list before
/// its onComplete runs.
/// </summary>
public class LeanTween : MonoBehaviour
{
	private static readonly List<LTDescr> tweens = new List<LTDescr>();
	private static LeanTween driver;

	void Update()
	{
		if (this != driver)
		{
			return;
		}
		foreach (LTDescr tween in tweens.ToArray())
		{
			if (!tweens.Contains(tween))
			{
				continue;
			}
			// A tween whose object was destroyed is dropped.
			if (tween.target == null)
			{
				tweens.Remove(tween);
				continue;
			}
			if (tween.step())
			{
				tweens.Remove(tween);
				if (tween.onComplete != null)
				{
					tween.onComplete();
				}
			}
		}
	}

	private static LTDescr add(GameObject gameObject, float time, Func<Action<float>> begin)
	{
		if (driver == null)
		{
			GameObject holder = new GameObject("~LeanTween");
			DontDestroyOnLoad(holder);
			driver = holder.AddComponent<LeanTween>();
		}
		LTDescr tween = new LTDescr();
		tween.target = gameObject;
		tween.time = time;
		tween.begin = begin;
		tweens.Add(tween);
		return tween;
	}

	public static bool isTweening(GameObject gameObject)
	{
		return tweens.Exists(t => t.target == gameObject);
	}

	public static void cancel(GameObject gameObject)
	{
		tweens.RemoveAll(t => t.target == gameObject);
	}

	public static LTDescr move(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		return add(gameObject, time, () => {
			Vector3 from = t.position;
			return r => t.position = Vector3.Lerp(from, to, r);
		});
	}

	/// <summary>
	/// Moves along cubic bezier curves, four points each (start, control, control, end).
	/// </summary>
	public static LTDescr move(GameObject gameObject, Vector3[] to, float time)
	{
		Transform t = gameObject.transform;
		Vector3[] path = (Vector3[])to.Clone();
		int curves = Mathf.Max(1, path.Length / 4);
		return add(gameObject, time, () => r => {
			int i = Mathf.Min((int)(r * curves), curves - 1);
			float u = r * curves - i;
			float v = 1f - u;
			t.position = path[4 * i] * (v * v * v) + path[4 * i + 1] * (3f * v * v * u)
				+ path[4 * i + 2] * (3f * v * u * u) + path[4 * i + 3] * (u * u * u);
		});
	}

	public static LTDescr moveX(GameObject gameObject, float to, float time) { return moveAxis(gameObject, 0, false, to, time); }
	public static LTDescr moveY(GameObject gameObject, float to, float time) { return moveAxis(gameObject, 1, false, to, time); }
	public static LTDescr moveLocalX(GameObject gameObject, float to, float time) { return moveAxis(gameObject, 0, true, to, time); }
	public static LTDescr moveLocalY(GameObject gameObject, float to, float time) { return moveAxis(gameObject, 1, true, to, time); }
	public static LTDescr moveLocalZ(GameObject gameObject, float to, float time) { return moveAxis(gameObject, 2, true, to, time); }

	/// <summary>Moves one coordinate (0 x, 1 y, 2 z) of the world or local position.</summary>
	private static LTDescr moveAxis(GameObject gameObject, int axis, bool local, float to, float time)
	{
		Transform t = gameObject.transform;
		return add(gameObject, time, () => {
			float from = (local ? t.localPosition : t.position)[axis];
			return r => {
				Vector3 p = local ? t.localPosition : t.position;
				p[axis] = Mathf.Lerp(from, to, r);
				if (local) t.localPosition = p; else t.position = p;
			};
		});
	}

	public static LTDescr rotateLocal(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		return add(gameObject, time, () => {
			Vector3 from = t.localEulerAngles;
			return r => t.localEulerAngles = Vector3.Lerp(from, to, r);
		});
	}

	public static LTDescr rotateY(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return add(gameObject, time, () => {
			float from = t.eulerAngles.y;
			return r => { Vector3 e = t.eulerAngles; e.y = Mathf.Lerp(from, to, r); t.eulerAngles = e; };
		});
	}

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		return add(gameObject, time, () => {
			Vector3 from = t.localScale;
			return r => t.localScale = Vector3.Lerp(from, to, r);
		});
	}

	public static LTDescr scaleX(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return add(gameObject, time, () => {
			float from = t.localScale.x;
			return r => { Vector3 s = t.localScale; s.x = Mathf.Lerp(from, to, r); t.localScale = s; };
		});
	}
}
