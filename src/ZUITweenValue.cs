/*
 * Tweens a plain float and reports each step to the callback set with SetOnUpdate, for values with
 * no component to animate.
 */
using System;
using UnityEngine;

public class ZUITweenValue : ZUITween 
{
	public float from = 0;
	public float to = 0;
	
	private float curValue;
	private Action<float> onupdate;


	protected override void UpdateTarget(float value)
	{
		curValue = (to - from) * (value / Duration) + from;
		if(onupdate != null) onupdate(curValue);
	}

	public void SetOnUpdate(Action<float> updateFunc)
	{
		this.onupdate = updateFunc;
	}

	protected override void OnFinish()
	{
		started = false;
		if(OnComplete != null) OnComplete();
	}

	public override void Reverse()
	{
		float temp = from;
		from = to;
		to = temp;
	}

	public override void Begin()
	{
		base.Begin();
		Reset();
		started = true;
		
		// The callback is only called from UpdateTarget, so neither this start nor OnFinish
		// reports a value.
		curValue = from;
	}
}
