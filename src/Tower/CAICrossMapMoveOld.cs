/*
 * Walks the role along a list of waypoints toward a final position on a target map. Initialize
 * pops the first waypoint into m_nowTarget and _TryMove paths to it. Each transfer-end event pops
 * the next waypoint once m_transferNum has counted down. Only the last leg gets the one-unit
 * offset next to the target, and the tip window shows the final position, randomly shifted when
 * offsetting is on. Update finishes the AI once the role is on the target map within 1.5 units of
 * m_targetPos.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;

namespace Tower
{
	public class CAICrossMapMoveOld: CAIBase
	{

		private Vector3 m_nowTarget;
		private bool m_moved;
		private double m_winId;
		private bool m_canTransfor;

		private int m_targetMapId;
		private Vector3 m_targetPos;
		private Vector3 m_offsetTargetPos;
		private bool m_doOffset;
		private bool m_stopWhenEnd;
		private bool m_isChangePath;
		private int isOld;
		private bool m_isWaiting;
		private int m_transferNum;
		private List<Vector3> m_transforList = new List<Vector3>();
		
		private void _RoleEnterMap(IParam p)
		{
			// Events are counted down first. An m_transferNum of 2 from _MoveChange makes the
			// first event return with 1 and lets the second go on with 0; starting from 0, the
			// first event goes on with -1.
			m_transferNum--;
		    if (m_transferNum > 0) return; 
			m_moved = false;
			m_isWaiting = false;
			// Entering a map with no waypoint left ends the AI with an error log.
			if(m_transforList.Count == 0)
			{
				Debuger.Err("没有路点了");
				m_finished = true;
				return;
			}
			
			m_nowTarget = m_transforList[0];
			m_transforList.RemoveAt(0);
			
			_TryMove();
		}
		
		private void _TryMove()
		{
			if(m_entity.GetMarkMgr().IsNoMark(EMark.Move) && m_entity.GetActivityCmdMgr().IsEmpty())
			{
				m_moved = true;
				Vector3 targetPos = m_nowTarget;
				// Only when m_nowTarget is the last waypoint and offsetting is on does the path
				// end one unit short of it, on the side facing the role.
				if(m_doOffset && m_transforList.Count == 0)
				{
					Vector3 dir = m_entity.GetPosition() - m_nowTarget;
					Vector3 offsetPos = m_nowTarget + dir.normalized;
					if(CMap.GetInstance().IsTileWalkAble(CMapSetting.FixWorldPos(offsetPos)))
					{
						targetPos = offsetPos;
					}
					else
					{
						Debuger.Wrn("偏移位置不可行走，取消偏移");
					}
					m_nowTarget = m_targetPos;
				}
				
				CPlayerInput.GetInstance().CalculatePath(targetPos,5000);
				if(m_winId > double.MinValue)
				{
					LuaBrigde.GetInstance().CloseWindw(m_winId,true);
					m_winId = double.MinValue;
				}
				// The tip window gets the final target, not the waypoint. With offsetting on, that
				// target moves along a normalized random xz direction: for example, (0.6,0.8)
				// turns x 5, z 5 into 5.6, 5.8.
				targetPos = m_targetPos;
				if(m_doOffset)
				{
					var rInCircle = UnityEngine.Random.insideUnitCircle.normalized;
					targetPos.x += rInCircle.x;
					targetPos.z += rInCircle.y;
				}
				m_canTransfor = false;
				var currMapData = ConfigBean.getBean<t_mapBean,int>(CMap.GetInstance().GetMapID());
				if(currMapData != null)
				{
					var targetMapData = ConfigBean.getBean<t_mapBean,int>(m_targetMapId);
					if(targetMapData != null)
					{
						m_canTransfor = (currMapData.t_use_transmission == 1);
					}
				}
				//计算一个点
				m_winId = LuaBrigde.GetInstance().OpenWindow1("Common/MovingTipWnd", "wnd_xiaofeixie", 
				                                                   m_targetMapId,targetPos,m_canTransfor);
			}
		}
		
		public override void Update(float dt)
		{
			base.Update(dt);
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
			// A fly or idle first activity means the walk has stopped, so the next Update paths
			// again; otherwise the arrival check runs.
			if((act as CFlyActivity) != null || (act as CIdleActivity) != null)
			{
				m_moved = false;
			}
			else
			{
				if(m_transforList == null)
				{
					m_finished = true;
					return;
				}
				if(CMap.GetInstance().GetMapID() == m_targetMapId && Vector3.Distance(m_targetPos,m_entity.GetPosition()) < 1.5f)
				{
					m_finished = true;
                    if (act as CTransforActivity != null)
					    m_stopWhenEnd = false;
				}
			}

		}
		
		public override void Initialize(CNewAIParam param)
		{
			base.Initialize(param);
			
			var p = param as CAICMMParam;
			var isOldGlobal = ConfigBean.getBean<t_globalBean,int>(10376);
			isOld=0;
			if(isOldGlobal!=null)
			{
				isOld = isOldGlobal.t_int_param;
			}
			m_isWaiting = false;
			m_moved = false;
			// The incoming list is copied, so later changes to the param's list do not alter this
			// AI's waypoints.
			m_transforList.Clear();
			for(int i = 0,length = p.list.Count;i < length;i++)
			{
				m_transforList.Add(p.list[i]);
			}
			m_isChangePath = false;
			m_transferNum = 0;
			// An empty list shows a language-template tip, if that template exists, and ends the
			// AI before any target is set.
			if(m_transforList.Count == 0)
			{
				var errTmpl = ConfigBean.getBean<t_languageBean,int>(101010);
				if(errTmpl != null)
				{
					LuaBrigde.GetInstance().ShowTip(1,errTmpl.t_content);
				}
				m_finished = true;
				return;
			}
			
			m_targetPos = p.pos;
			m_targetMapId = p.mapId;
			m_offsetTargetPos = m_targetPos;
			m_doOffset = p.doOffset;
			m_nowTarget = m_transforList[0];
			
			m_transforList.RemoveAt(0);
			m_winId = double.MinValue;
			
			// Resets the shared param's doOffset after it has been copied.
			p.doOffset = true;
		}
		
		protected override void _Resume ()
		{
			base._Resume ();
			m_moved = false;
			_TryMove();
		}
		
		protected override void _AddEventListeners()
		{
			base._AddEventListeners();
			m_stopWhenEnd = true;
			
			//切换地图
			CRole.GetInstance().GetEventDispatcher().AddEventListener(EEventID.RoleTransferStart,_Waiting,this);
			
			// With isOld 1 the entity's own map-enter event drives _RoleEnterMap; any other value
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
		/// Replaces the remaining waypoints; m_transferNum sets how many transfer-end events
		/// _RoleEnterMap skips before popping the next one.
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
		/// and direction are sent to the map service. Pause repeats this.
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
