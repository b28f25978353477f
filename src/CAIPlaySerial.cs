/*
 * Mission AI with almost no behaviour of its own: Initialize only logs an error and sets no state,
 * Start, Update and Pause just defer to the base class, and Stop also shows the map camera and
 * turns all UI back on.
 */
using UnityEngine;
using Tower;
using Data.Beans;
using LuaInterface;

public class CAIPlaySerialParam : CNewAIParam
{
	public int m_serialId = -1;
}

public class CAIPlaySerial : CAIBase
{
	public CAIPlaySerial()
	{
	}

	public override void Initialize(CNewAIParam data)
	{
		Debuger.Err("此AI已废弃");
	}

	void _StopSerial()
	{
		m_finished = true;
	}

	public override void Start()
	{
		base.Start();
	}

	public override void Update(float dt)
	{
		base.Update(dt);
	}

	public override void Pause()
	{
		base.Pause();
	}

	public override void Stop()
	{
		base.Stop();
		Global.g_eventDispatcher.DispatchEvent(EEventID.ShowMapCamera_Event, null);
		LuaBrigde.GetInstance().ToggleAllUI(true);
	}
}
