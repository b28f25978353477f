/*
 * Walks the role to a target position on a target map and line, handing the trip to a
 * CAITransforToMap inner AI whenever the current map or line differs. Initialize copies the target
 * from a CAICMMParam. Update then does one of three things: drives the inner AI, waits out a
 * transfer, or calls _TryMove to start pathing and open the moving tip window. A transfer-end
 * event calls _RoleEnterMap, which checks map and line again before the next attempt. A global
 * config value, isOld, picks which event counts as the transfer end and whether Update pauses
 * during a transfer.
 */
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;

namespace Tower
{
	public class CAICrossMapMove: CAIBase
	{
		private Vector3 m_nowTarget;
		private bool m_moved;
		/// <summary>
		/// Handle of the open tip window; double.MinValue means none is open, and each new window
		/// closes the previous one first.
		/// </summary>
		private double m_winId;
		private bool m_canTransfor;
		protected int m_targetMapId;

		protected Vector3 m_targetPos;
		private Vector3 m_offsetTargetPos;
		private bool m_doOffset;
		private bool m_stopWhenEnd;
		private bool m_isChangePath;
		/// <summary>
		/// A value of -1 accepts any line, as checked in _RoleEnterMap and _TryMove.
		/// </summary>
		private int m_targetLineId;
		private CAIBase m_innerAI;
		private int isOld;
		private bool m_isWaiting;
		private int m_transferNum;
		private List<Vector3> m_transforList = new List<Vector3>();
		
		/// <summary>
		/// Clears m_moved so the next Update paths again. On the right map and an accepted line,
		/// the target becomes m_nowTarget; otherwise another transfer inner AI is started.
		/// </summary>
		private void _RoleEnterMap(IParam p)
		{
			m_moved = false;
			m_isWaiting = false;

			if(m_targetMapId == CMap.GetInstance().GetMapID())
			{
				if(CRole.GetInstance().GetLineId() == m_targetLineId || m_targetLineId == -1)
				{
					m_nowTarget = m_targetPos;
				}
				else
				{
					LuaParam.TransforMapParam.mapId = m_targetMapId;
					LuaParam.TransforMapParam.lineId = m_targetLineId;
					_StartInnerAI<CAITransforToMap>(EAIType.TransforMap,LuaParam.TransforMapParam);
				}
			}
			else
			{
				LuaParam.TransforMapParam.mapId = m_targetMapId;
				LuaParam.TransforMapParam.lineId = m_targetLineId;
				_StartInnerAI<CAITransforToMap>(EAIType.TransforMap,LuaParam.TransforMapParam);
			}			
		}
		
		private void _StartInnerAI<T>(EAIType type,CNewAIParam p = null) where T :CAIBase, new()
		{
			_StopInnerAI();
			var param = StaticParam.RoleAICtrParam;
			param.entity = m_entity;
			param.aiType = type;
			m_innerAI = CClassCacheManager.New<T>(param);

			m_innerAI.Initialize(p);
			m_innerAI.Start();
		}
		
		private void _StopInnerAI()
		{
			if(m_innerAI != null)
			{
				m_innerAI.Stop();
				CClassCacheManager.Delete(ref m_innerAI);
				m_innerAI = null;
			}
		}
		
		private void _TryMove()
		{
			//先检测地图是否正确
			if(m_targetMapId != CMap.GetInstance().GetMapID() 
			   || (CRole.GetInstance().GetLineId() != m_targetLineId && m_targetLineId != -1))
			{
				LuaParam.TransforMapParam.mapId = m_targetMapId;
				LuaParam.TransforMapParam.lineId = m_targetLineId;
				_StartInnerAI<CAITransforToMap>(EAIType.TransforMap,LuaParam.TransforMapParam);
			}
			else if(m_entity.GetMarkMgr().IsNoMark(EMark.Move) && m_entity.GetActivityCmdMgr().IsEmpty())
			{
				m_moved = true;
				// The offset point lies one unit from m_nowTarget toward the role: a target of
				// (10,0,10) and a role at (10,0,0) give dir (0,0,-10), normalized to (0,0,-1), so
				// the offset point is (10,0,9).
				Vector3 dir = m_entity.GetPosition() - m_nowTarget;
				Vector3 offsetPos = m_nowTarget + dir.normalized;
				if(CMap.GetInstance().IsTileWalkAble(CMapSetting.FixWorldPos(offsetPos)))
				{
					m_offsetTargetPos = offsetPos;
				}
				else
				{
					// When the offset tile is not walkable, m_offsetTargetPos keeps its previous
					// value, which Initialize set to m_targetPos.
					Debuger.Wrn("偏移位置不可行走，取消偏移");
				}
				m_nowTarget = m_targetPos;
				
				CPlayerInput.GetInstance().CalculatePath(m_offsetTargetPos,5000);
				if(m_winId > double.MinValue)
				{
					LuaBrigde.GetInstance().CloseWindw(m_winId,true);
					m_winId = double.MinValue;
				}
				m_canTransfor = false;
				// Teleporting is offered only when both map templates exist and the current map's
				// t_use_transmission is 1.
				var currMapData = ConfigBean.getBean<t_mapBean,int>(CMap.GetInstance().GetMapID());
				if(currMapData != null)
				{
					var targetMapData = ConfigBean.getBean<t_mapBean,int>(m_targetMapId);
					if(targetMapData != null)
					{
						m_canTransfor = (currMapData.t_use_transmission == 1);
					}
				}
				m_winId = LuaBrigde.GetInstance().OpenWindow1("Common/MovingTipWnd", "wnd_xiaofeixie", 
				                                                   m_targetMapId,m_targetPos,m_canTransfor);
			}
		}
		
		public override void Update(float dt)
		{
			base.Update(dt);
			if(m_innerAI != null)
			{
				m_innerAI.Update(dt);
				if(m_innerAI.IsFinish())
				{
					_StopInnerAI();
				}
				return;
			}
			// With isOld 0, a started transfer (RoleTransferStart) halts all movement work until
			// _RoleEnterMap clears m_isWaiting.
			if(isOld==0&&m_isWaiting)
			{
				return;
			}
			if(m_moved == false)
			{
				_TryMove();
				return;
			}
			var act = m_entity.GetActivityMgr().GetFirstActivity();
			// Near the target the move is over, also when the role has already stopped there (a
			// walk started while the transfer's inner AI ran ends unseen).
			if(CMap.GetInstance().GetMapID() == m_targetMapId && Vector3.Distance(m_targetPos,m_entity.GetPosition()) < 1.5f)
			{
				m_finished = true;
                // Leaving m_stopWhenEnd false here keeps Stop from cancelling a transfer activity
                // that is already running.
                if (act as CTransforActivity != null)
				    m_stopWhenEnd = false;
			}
			// The role is flying or idle short of the target, so the path ended or failed, and it
			// is recalculated on the next frame.
			else if((act as CFlyActivity) != null || (act as CIdleActivity) != null)
			{
				m_moved = false;
			}

		}
		
		public override void Initialize(CNewAIParam param)
		{
			base.Initialize(param);
			
			// The param must be a CAICMMParam. Its doOffset and lineId are reset below after being
			// copied, so the next user of this shared object starts from true and -1.
			var p = param as CAICMMParam;
			// isOld stays 0 unless the global template exists.
			var isOldGlobal = ConfigBean.getBean<t_globalBean,int>(10376);
			isOld=0;
			if(isOldGlobal!=null)
			{
				isOld = isOldGlobal.t_int_param;
			}
			m_isWaiting = false;
			m_moved = false;
			m_isChangePath = false;
			m_transferNum = 0;
			
			m_targetPos = p.pos;
			m_targetMapId = p.mapId;
			m_offsetTargetPos = m_targetPos;
			m_doOffset = p.doOffset;
			m_targetLineId = p.lineId;			
			m_winId = double.MinValue;
			
			p.doOffset = true;
			p.lineId = -1;
		}
		
		/// <summary>
		/// Resuming restarts pathing at once instead of waiting for the next Update.
		/// </summary>
		protected override void _Resume ()
		{
			base._Resume ();
			m_moved = false;
			_TryMove();
		}
		
		protected override void _AddEventListeners()
		{
			base._AddEventListeners();
			// Set again on every listener registration, so Stop and Pause halt a running move
			// unless Update cleared the flag at the target.
			m_stopWhenEnd = true;
			
			//切换地图
			CRole.GetInstance().GetEventDispatcher().AddEventListener(EEventID.RoleTransferStart,_Waiting,this);
			
			// With isOld 1 the AI listens for the entity's own map-enter event; any other value
			// uses the role's RoleTransferOver event.
			if (isOld == 1)
			{
				Debug.Log("旧的:"+isOld);
				m_entity.GetEventDispatcher().AddEventListener(EEventID.RoleEnterMap_Event, _RoleEnterMap, this);				
			}
			else
			{
				Debug.Log("isOld:"+isOld);
				CRole.GetInstance().GetEventDispatcher().AddEventListener(EEventID.RoleTransferOver, _RoleEnterMap, this);
			}

			//寻路的时候 如果ai 在寻路的过程中 切换路点
			Global.g_eventDispatcher.AddEventListener(EEventID.InputCrossMapMoveChangeEvent,_MoveChange,this);
		}

		void _Waiting (IParam obj)
		{
			m_isWaiting = true;
		}
		
		/// <summary>
		/// Detaches from all three dispatchers and closes any tip window that is still open.
		/// </summary>
		protected override void _RemoveEventListeners()
		{
			base._RemoveEventListeners();
			m_entity.GetEventDispatcher().RemoveEventListenerOfObj(this);
			//removeeventlisten
			CRole.GetInstance().GetEventDispatcher().RemoveEventListenerOfObj(this);
			Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
			if(m_winId > double.MinValue)
			{
				LuaBrigde.GetInstance().CloseWindw(m_winId,true);
				m_winId = double.MinValue;
			}
		}
		
		/// <summary>
		/// Replaces the waypoint list from a path-change event. m_transferNum becomes 0 when
		/// doOffset is set and 2 otherwise, and isOld 0 forces it to 2.
		/// </summary>
		private void _MoveChange(IParam param)
		{
			CAICMMParam p = param as CAICMMParam;

			m_transforList.Clear();
			for(int i = 0,length = p.list.Count;i < length;i++)
			{
				m_transforList.Add(p.list[i]);
			}
			
			if(p.doOffset == true)
				m_transferNum = 0;
			else
				m_transferNum = 2;
			if (isOld == 0)
			{
				m_transferNum = 2;
			}
		}
		
		/// <summary>
		/// When the first activity is a role move, the move is halted locally and the same position
		/// and direction are sent to the map service, so both sides agree where the role stopped.
		/// Pause does the same.
		/// </summary>
		public override void Stop()
		{
			base.Stop();
			CMover mover = m_entity as CMover;
			if(mover != null && m_stopWhenEnd)
			{
				var activity = mover.GetActivityMgr().GetFirstActivity();
				if(activity as CRoleMoveActivity != null)
				{
					mover.StopMove(mover.GetPosition(),mover.GetDirection());
					CMapService.GetInstance().ReqStopMove(mover.GetPosition(),mover.GetDirection());
				}
			}
		}
		
		public override void Pause()
		{
			base.Pause();
			CMover mover = m_entity as CMover;
			if(mover != null && m_stopWhenEnd)
			{
				var activity = mover.GetActivityMgr().GetFirstActivity();
				if(activity as CRoleMoveActivity != null)
				{
					mover.StopMove(mover.GetPosition(),mover.GetDirection());
					CMapService.GetInstance().ReqStopMove(mover.GetPosition(),mover.GetDirection());
				}
			}
		}
	}
}
