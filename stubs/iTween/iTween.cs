// Stand-in for the iTween tweening library: each tween is an iTween component on its target that
// moves it frame by frame (linear easing, the only one src uses).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear
	}

	private float time;
	private float elapsed;
	private bool stopped;
	private string oncomplete;
	private Action<float> apply;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		// An odd trailing argument is dropped here, while iTween itself logs an error and returns
		// null for an odd count.
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	/// <summary>Args used: position, time (default 1), islocal, easetype, oncomplete.</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Vector3 to = (Vector3)args["position"];
		// The easetype argument is never read, so every move is linear, whereas iTween eases out
		// exponentially when no easetype is given.
		float time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
		iTween tween = target.AddComponent<iTween>();
		tween.time = time;
		tween.oncomplete = args["oncomplete"] as string;
		if (args.Contains("islocal") && (bool)args["islocal"])
		{
			Vector3 from = t.localPosition;
			tween.apply = r => t.localPosition = Vector3.Lerp(from, to, r);
		}
		else
		{
			Vector3 from = t.position;
			tween.apply = r => t.position = Vector3.Lerp(from, to, r);
		}
	}

	public static void RotateTo(GameObject target, Vector3 rotation, float time)
	{
		Transform t = target.transform;
		Quaternion from = t.rotation;
		Quaternion to = Quaternion.Euler(rotation);
		iTween tween = target.AddComponent<iTween>();
		tween.time = time;
		tween.apply = r => t.rotation = Quaternion.Slerp(from, to, r);
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			tween.stopped = true;
			Destroy(tween);
		}
	}

	/// <summary>
	/// Places the target at percent (0 to 1) along a Catmull-Rom curve through the path's points.
	/// </summary>
	public static void PutOnPath(GameObject target, Transform[] path, float percent)
	{
		int last = path.Length - 1;
		if (last < 1)
		{
			target.transform.position = path[0].position;
			return;
		}
		float along = Mathf.Clamp01(percent) * last;
		int i = Mathf.Min((int)along, last - 1);
		float u = along - i;
		Vector3 p0 = path[Mathf.Max(i - 1, 0)].position;
		Vector3 p1 = path[i].position;
		Vector3 p2 = path[i + 1].position;
		Vector3 p3 = path[Mathf.Min(i + 2, last)].position;
		target.transform.position = (p1 * 2f + (p2 - p0) * u + (p0 * 2f - p1 * 5f + p2 * 4f - p3) * (u * u)
			+ (p1 * 3f - p0 - p2 * 3f + p3) * (u * u * u)) * 0.5f;
	}

	void Update()
	{
		if (stopped)
		{
			return;
		}
		elapsed += Time.deltaTime;
		bool done = time <= 0f || elapsed >= time;
		apply(done ? 1f : elapsed / time);
		if (done)
		{
			stopped = true;
			Destroy(this);
			if (!string.IsNullOrEmpty(oncomplete))
			{
				gameObject.SendMessage(oncomplete);
			}
		}
	}
}
