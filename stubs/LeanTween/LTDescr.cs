// Stand-in for LeanTween's LTDescr: one running tween and its chained settings.
using System;
using UnityEngine;

public class LTDescr
{
	internal GameObject target;
	internal float time;
	internal float delay;
	internal float elapsed;
	internal bool pingPong;
	internal bool looping;
	internal int repeat;
	internal int passesDone;
	internal bool backward;
	internal bool useEstimatedTime;
	internal Action onComplete;
	internal Action<float> onUpdate;
	// Reads the start value when the tween begins (after its delay) and returns the setter.
	internal Func<Action<float>> begin;
	internal Action<float> apply;

	public LTDescr setDelay(float delay)
	{
		this.delay = delay;
		return this;
	}

	public LTDescr setOnComplete(Action onComplete)
	{
		this.onComplete = onComplete;
		return this;
	}

	public LTDescr setOnUpdate(Action<float> onUpdate)
	{
		this.onUpdate = onUpdate;
		return this;
	}

	public LTDescr setLoopPingPong()
	{
		looping = true;
		pingPong = true;
		return this;
	}

	public LTDescr setLoopClamp()
	{
		looping = true;
		pingPong = false;
		return this;
	}

	/// <summary>Plays the tween this many times in all (each ping-pong leg counts once).</summary>
	public LTDescr setRepeat(int repeat)
	{
		this.repeat = repeat;
		return this;
	}

	/// <summary>Runs on unscaled time, so the tween goes on while Time.timeScale is 0.</summary>
	public LTDescr setUseEstimatedTime(bool useEstimatedTime)
	{
		this.useEstimatedTime = useEstimatedTime;
		return this;
	}

	/// <summary>Advances one frame; true once the tween has finished.</summary>
	internal bool step()
	{
		float dt = useEstimatedTime ? Time.unscaledDeltaTime : Time.deltaTime;
		if (delay > 0f)
		{
			delay -= dt;
			if (delay > 0f)
			{
				return false;
			}
			dt = -delay;
		}
		if (apply == null)
		{
			apply = begin();
		}
		elapsed += dt;
		bool passEnded = time <= 0f || elapsed >= time;
		float ratio = passEnded ? 1f : elapsed / time;
		float value = backward ? 1f - ratio : ratio;
		apply(value);
		if (onUpdate != null)
		{
			onUpdate(value);
		}
		if (!passEnded)
		{
			return false;
		}
		passesDone++;
		int passes = repeat > 0 ? repeat : (looping ? int.MaxValue : 1);
		if (passesDone >= passes)
		{
			return true;
		}
		elapsed = time > 0f ? elapsed - time : 0f;
		if (pingPong)
		{
			backward = !backward;
		}
		return false;
	}
}
