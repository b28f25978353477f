/*
 * Drives a role through a clone map by running one inner AI at a time. Each Update forwards to the
 * running inner AI and releases it once it has finished; when none is running, it picks the next
 * one from the current map's template. The first part of the '+'-separated t_ai field selects the
 * hang-up variant. After the DungeonProgressFinish event, a pick-up AI is started instead. Inner
 * AIs are taken from and returned to CClassCacheManager, and the shared RoleAICtrParam is refilled
 * before each one is created.
 */
using System;
using UnityEngine;
using Data.Beans;

public class DungeonAIParam : Tower.CNewAIParam
{
	public int dungeonAIType;
	public int spawerId;
}

public class CAIDungeon:Tower.CAIBase
{
	protected Tower.CAIBase m_innerAI;
	/// <summary>
	/// Set by the DungeonProgressFinish event; from then on every idle Update starts the pick-up AI
	/// instead of a hang-up AI.
	/// </summary>
	protected bool m_dungeonFinished;
	
	protected float m_posOffset = 2;

	public override void Initialize(Tower.CNewAIParam param)
	{
		base.Initialize (param);
		m_dungeonFinished = false;
	}

	public override void Update (float dt)
	{
		base.Update (dt);
		if(m_finished)
			return;
		
		if(m_innerAI != null)
		{
			m_innerAI.Update(dt);
			if(m_innerAI.IsFinish())
			{
				_StopInnerAI();
			}
			return;
		}
		
		// Only clone maps keep this AI alive: a missing template or a t_isclone of 0 finishes it.
		var mapTmpl = ConfigBean.getBean<t_mapBean,int>(Tower.CMap.GetInstance().GetMapID());
		if(mapTmpl == null || mapTmpl.t_isclone == 0)
		{
			m_finished = true;
			return;
		}  
		
		if(m_dungeonFinished)
		{
			_StartInnerAI<Tower.CAIPickUpItem>(Tower.EAIType.PickUpItem);
			return;
		}  
		
		// Both parts are needed. "3+..." gives aiTypes[0] "3" and starts CAIPathHangUp, while a
		// one-part value such as "3" falls through to the plain CAIHangUp below. A first part
		// matching none of the listed values starts nothing, so the template is read again on the
		// next frame.
		string[] aiTypes = mapTmpl.t_ai.Split('+');
		if(aiTypes != null && aiTypes.Length >= 2)
		{
			if(aiTypes[0] == "0")
				_StartInnerAI<Tower.CAIHangUp>(Tower.EAIType.HangUp);
			else if(aiTypes[0] == "1")
			{
				_StartInnerAI<Tower.CAIPointHangUp>(Tower.EAIType.HangUp);
			}
			else if(aiTypes[0] == "2")
			{
				_StartInnerAI<Tower.CAIPlayerHangUp>(Tower.EAIType.HangUp);
			}
			else if(aiTypes[0] == "3")
			{
				_StartInnerAI<Tower.CAIPathHangUp>(Tower.EAIType.HangUp);
			}
			else if(aiTypes[0] == "4")
	        {
				_StartInnerAI<Tower.CAICollectionHangUp>(Tower.EAIType.HangUp);
			}
			else if(aiTypes[0] == "5")
			{
				_StartInnerAI<Tower.CAICollectionHangUp>(Tower.EAIType.HangUp);
			}else if(aiTypes[0] == "10")
			{
				_StartInnerAI<AIFirstHangUp>(Tower.EAIType.HangUp);
			}
		}
		else
		{
			_StartInnerAI<Tower.CAIHangUp>(Tower.EAIType.HangUp);
		}
	}
	/// <summary>
	/// Starts a CAIMove inner AI toward pos only when the entity has no Move mark, has no queued
	/// activity commands and is already on mapId; otherwise nothing happens. The shared
	/// RoleMoveParam is overwritten on each call.
	/// </summary>
	protected void _MoveToPos(int mapId,Vector3 pos,bool offset = true)
	{
		if(!m_entity.GetMarkMgr().IsNoMark(Tower.EMark.Move) 
		   || !m_entity.GetActivityCmdMgr().IsEmpty())
		   return;
		
		if(Tower.CMap.GetInstance().GetMapID() == mapId)
		{
	       var p = Tower.LuaParam.RoleMoveParam;
	       p.moveType = 1;
	       p.targetPos = pos;
	       p.doOffset = offset;
		   p.showTranfor = true;
	       _StartInnerAI<Tower.CAIMove>(Tower.EAIType.Move, p);
	    }
	}

	protected void _StartInnerAI<T>(Tower.EAIType type,Tower.CNewAIParam p = null) where T :Tower.CAIBase, new()
	{
		// Stopping first keeps at most one inner AI alive and returns the old one to the cache
		// before the shared param is refilled.
		_StopInnerAI();
		var param = Tower.StaticParam.RoleAICtrParam;
		param.entity = m_entity;
		param.aiType = type;
		m_innerAI = Tower.CClassCacheManager.New<T>(param);
		
		m_innerAI.Initialize(p);
		m_innerAI.Start();
	}
	
	protected void _StopInnerAI()
	{
		if(m_innerAI != null)
		{
			m_innerAI.Stop();
			Tower.CClassCacheManager.Delete(ref m_innerAI);
			m_innerAI = null;
		}
	}
	
	/// <summary>
	/// Stopping also releases any running inner AI back to the cache.
	/// </summary>
	public override void Stop ()
	{
		base.Stop ();
		_StopInnerAI();
	}
	
	protected override void _AddEventListeners()
	{
		base._AddEventListeners ();
		Tower.Global.g_eventDispatcher.AddEventListener(Tower.EEventID.DungeonProgressFinish,_OnDungeonProgressFinishEvent,this);
		Tower.Global.g_eventDispatcher.AddEventListener(Tower.EEventID.StopDungeonAI,_OnStopDungeonAIEvent,this);
	}
	
	protected override void _RemoveEventListeners ()
	{
		base._RemoveEventListeners ();
		Tower.Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
	}
	
	
	protected virtual void _OnDungeonProgressFinishEvent(Tower.IParam p)
	{
		_StopInnerAI();
		m_dungeonFinished = true;
	}
	
	protected virtual void _OnStopDungeonAIEvent(Tower.IParam p)
	{
		m_finished = true;
	}
}
