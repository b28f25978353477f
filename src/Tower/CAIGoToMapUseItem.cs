/*
 * Walks the role to a given map and position, uses a configured item through the Lua bridge, and
 * then finishes. Each Update first ticks the single inner move AI (CAIMove on the same map,
 * CAICrossMapMove otherwise) until it ends. Only when no inner AI exists does _CheckTarget decide
 * whether to start another move or to use the item. Inner AIs come from CClassCacheManager and are
 * handed back when they finish and on Pause or Stop.
 */
using UnityEngine;
using UnityEngine.UI;
using Data;
using Data.Beans;
using Data.Impl;
using Data.SQLite;
using Data.DB;
using static Tower.StaticParam;
using static Tower.LuaParam;
using Data.ConstData;
using ProtoObject;
using ProtoObject.Response;
using ProtoObject.CsWebClient;

namespace Tower
{
	public class CAIGoToMapUseItem : CAIBase
	{
		//===来自脚本的参数
		int m_targetMapId;
		Vector3 m_pos;
		CAIBase m_innerAI;
        int m_itemId;
        int m_itemNum;
        string m_strPos;
        
		public CAIGoToMapUseItem () {
		}
		
		public override void Initialize (CNewAIParam data) {
			base.Initialize (data);
			
			// The cast requires the caller to pass a CAIGoToMapUseItemParam; any other type throws
			// InvalidCastException.
			CAIGoToMapUseItemParam param = (CAIGoToMapUseItemParam) data;
			m_targetMapId = param.mapId;
			m_pos = param.pos;
            m_itemId = param.itemId;
            m_itemNum = param.itemNum;
            m_strPos = param.strPos;
		}
		
		private void _MoveToPos(int mapId, Vector3 pos){
			// No move is started while the entity carries the Move mark or has queued activity
			// commands; the next Update tries again.
			if (!m_entity.GetMarkMgr().IsNoMark(EMark.Move) ||
				!m_entity.GetActivityCmdMgr().IsEmpty()){
				return;
			}
			if (CMap.GetInstance().GetMapID() == mapId){
				CAIMoveParam param = LuaParam.RoleMoveParam;
				param.moveType = 1;
				param.targetPos = pos;
				param.showTranfor = true;

				// The move parameter object is taken from LuaParam.RoleMoveParam and filled in
				// just before each start.
				_StartInnerAI<CAIMove>(EAIType.Move, param);
			}else{
				CAICMMParam param = LuaParam.RoleCrossMapMoveParam;
				param.mapId = mapId;
				param.pos = pos;
				// Cross-map moves ask for doOffset, unlike the direct move above.
				param.doOffset = true;

				_StartInnerAI<CAICrossMapMove>(EAIType.CrossMapMove, param);
			}
		}
		
		///////////////私有函数////////////////////
		private void _CheckTarget(int mapId){
			if (!m_entity.GetMarkMgr().IsNoMark(EMark.Move) ||
				!m_entity.GetActivityCmdMgr().IsEmpty()){
				return;
			}
			// Within 1 unit of the spot counts as there, the distance at which CAIMove ends a move.
			if (CMap.GetInstance().GetMapID() != mapId ||
				(m_pos - m_entity.GetPosition()).magnitude >= 1){
				// With an empty m_strPos, reaching the target map is enough: the item is used
				// wherever the role stands, and there is no walk to m_pos.
				if ((CMap.GetInstance().GetMapID() == mapId) && m_strPos == string.Empty){
                    LuaBrigde.GetInstance().CallLua("UseRoleItem", m_itemId, m_itemNum);
					
					_StopInnerAI();
					m_finished = true;
					return;
				}
				_MoveToPos(mapId, m_pos);
			}else{
                LuaBrigde.GetInstance().CallLua("UseRoleItem", m_itemId, m_itemNum);
				
				_StopInnerAI();
				m_finished = true;
			}
		}
		
		private void _StartInnerAI<T>(EAIType type, CNewAIParam p = null) where T : CAIBase, new(){
			// Stopping first keeps at most one inner AI alive, so a new move replaces any previous
			// one.
			_StopInnerAI();

			CAICtrParam param = StaticParam.RoleAICtrParam;
			param.entity = m_entity;
			param.aiType = type;
			m_innerAI = CClassCacheManager.New<T>(param);
			m_innerAI.Initialize(p);
			
			m_innerAI.Start();
		}
		
		public override void Pause(){
			base.Pause();
			_StopInnerAI();
		}

		private void _StopInnerAI(){
			if (m_innerAI != null){
				m_innerAI.Stop();
                // The instance goes back to the class cache, so m_innerAI is cleared and the old
                // reference is never ticked again.
                CClassCacheManager.Delete<CAIBase>(ref m_innerAI);
				m_innerAI = null;
			}
		}

		public override void Update(float dt){
			base.Update(dt);
			
			if (m_finished){
				return;
			}
			
			// A running move is ticked before the death check, so a dead entity's move is only
			// dropped once it reports finished.
			if (m_innerAI != null){
				m_innerAI.Update(dt);
				if (m_innerAI.IsFinish()){
					_StopInnerAI();
				}
				return;
			}
			
			// The cast assumes the entity is a CDefender.
			if ((m_entity as CDefender).IsDead()){
				m_finished = true;
				return;
			}
			
			_CheckTarget(m_targetMapId);
		}
		
		/////////////外部调用/////////////
		public override void Stop(){
			base.Stop();
			_StopInnerAI();
		}
		
		//////////////事件相关///////////
		protected override void _AddEventListeners(){
			base._AddEventListeners();
		}
		
		protected virtual void _RoleEnterMap(IParam p){
			_CheckTarget(m_targetMapId);
		}
		
		protected override void _RemoveEventListeners(){
			base._RemoveEventListeners();
			
			// Removes every listener this object registered on the entity's dispatcher in one
			// call.
			m_entity.GetEventDispatcher().RemoveEventListenerOfObj(this);
		}
	}
}
