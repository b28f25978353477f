/*
 * Tracks the local player's escort from server messages: which entity is escorted, its line and
 * map, its last reported position and whether an escort is running. InitService subscribes the
 * handlers to response events and to ContinueEscort, and UninitService removes them, so the
 * handlers run only between those two calls. Start, position and role-change messages fill the
 * shared fields, stop clears them, and each change of the running state is broadcast as
 * EscortStateChange. Following is requested by dispatching FollowEscort, aimed at the escort
 * entity when it is loaded and otherwise at the stored position.
 */
using Tower;
using Message;
using Debugger;
using UnityEngine;

namespace Tower
{
    /// <summary>
    /// 护送服务
    /// </summary>
    public class CEscortService
    {
        private static CEscortService instance = null;
        private int m_entityId = 0; //护送实体ID
        private int m_lineId = 0;        //护送实体所属线路ID
        private int m_mapId = 0;
        private Vector3 m_pos = Vector3.zero; //护送实体位置
        private bool m_flag = false; //true代表收到开始护送的协议并没有使用过（true,代表不使用自动寻路继续护送，这里是为了等获取到自动寻路对象工具后再护送，否则无法护送）
        private bool m_escorting = false;

        public CEscortService()
        {
        }

        /// <summary>
        /// Creates the shared instance on the first call. The public constructor still allows
        /// separate instances, which this method never returns.
        /// </summary>
        public static CEscortService GetInstance()
        {
            if (instance == null)
            {
                instance = new CEscortService();
            }
            return instance;
        }

        /// <summary>
        /// 护送开始
        /// </summary>
        private void _ResStartEscort(IParam obj)
        {
            StaticParam.CNetworkByte networkByte = obj as StaticParam.CNetworkByte;

			// Start replaces entity, line and map but not m_pos. It also raises m_flag, so the
			// next GetFlag call reports a pending start.
			ResStartEscort msg = MessageTools.deserialize<ResStartEscort>(networkByte.m_content, networkByte.m_len);
			m_entityId = msg.entityId;
			m_lineId = msg.lineId;
			m_mapId = msg.mapId;
            m_flag = true;
            SetEscortState(true);
			
			//通知护送机器人寻路
			if (CEntityManager.GetInstance().GetEntity(m_entityId) != null)
			{
				CAIFollowEscorParam param = CClassCacheManager.New<CAIFollowEscorParam>();
				param.evtId = EEventID.FollowEscort;
				param.mapId = m_mapId;
				param.objValue = CEntityManager.GetInstance().GetEntity(m_entityId);
				Global.g_eventDispatcher.DispatchEvent(EEventID.FollowEscort, param);
                CClassCacheManager.Delete(param);
			}
        }

        /// <summary>
        /// Read-once check: returns true a single time after a start message and clears the flag,
        /// so a second call returns false until the next start.
        /// </summary>
        public bool GetFlag()
        {
            if (m_flag)
            {
                m_flag = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clears the pending-start flag without reading it.
        /// </summary>
        public void SetFlag()
        {
            m_flag = false;
        }

        public bool GetEscortState()
        {
            return m_escorting;
        }

        /// <summary>
        /// Dispatches EscortStateChange on every call, even when flag equals the current state, so
        /// each position message re-sends true.
        /// </summary>
        public void SetEscortState( bool flag )
        {
            m_escorting = flag;
            Debuger.Log("护送状态", flag, m_entityId, m_mapId, m_pos);

            BoolParam param = CClassCacheManager.New<BoolParam>();
            param.value = flag;
           Global.g_eventDispatcher.DispatchEvent(EEventID.EscortStateChange, param);
            CClassCacheManager.Delete(param);
        }

        /// <summary>
        /// 护送结束
        /// </summary>
        private void _ResStopEscort(IParam obj)
        {
            // The identifiers are reset, and the false state and EscortStop are dispatched, before
            // the payload is read. m_pos and m_flag are left unchanged.
            m_entityId = 0;
            m_lineId = 0;
            m_mapId = 0;
            SetEscortState(false);
            Global.g_eventDispatcher.DispatchEvent(EEventID.EscortStop, null);

            StaticParam.CNetworkByte networkByte = obj as StaticParam.CNetworkByte;

			ResStopEscort msg = MessageTools.deserialize<ResStopEscort>(networkByte.m_content, networkByte.m_len);
            // A completed escort passes leftCount, rate and escortId to the Lua function
            // OnEscorting; every other stop type passes only leftCount to EscortCount.
            if (msg.stopType == (int)eEscortResult.RESULT_COMPLETE)
            {
                LuaBrigde.GetInstance().CallLua("OnEscorting", msg.leftCount, msg.rate, msg.escortId);
            }
            else
            {
                LuaBrigde.GetInstance().CallLua("EscortCount", msg.leftCount);
            }
        }

        public void SetPos( Vector3 pos, int mapID )
        {
            m_pos = pos;
            m_mapId = mapID;
        }

        public Vector3 GetPos()
        {
            return m_pos;
        }

        private void _ResEscortPosition(IParam obj)
        {
            StaticParam.CNetworkByte networkByte = obj as StaticParam.CNetworkByte;

			ResEscortPosition msg = MessageTools.deserialize<ResEscortPosition>(networkByte.m_content, networkByte.m_len);
			// Only x and z come from the message; y is forced to 0.
			m_pos.Set(msg.x,0,msg.z);
			m_mapId = msg.mapId;
            SetEscortState(true);
        }

        /// <summary>
        /// 角色实体ID发生了改变
        /// </summary>
        private void _ResChangeRoleEntityId(IParam obj)
        {
            StaticParam.CNetworkByte networkByte = obj as StaticParam.CNetworkByte;

			ResChangeRoleEntityId msg = MessageTools.deserialize<ResChangeRoleEntityId>(networkByte.m_content, networkByte.m_len);
            // The message applies only to the local role; a change for any other role is ignored.
            if (CRole.GetInstance().GetEntityID() != msg.roleEntityId)
            {
                return;
            }

			m_entityId = msg.entityId;
            //刷新实体护送者
            CEscort escort = CEntityManager.GetInstance().GetEntity(msg.entityId) as CEscort;
            if (escort != null)
            {
                escort.SetOwnerId(msg.roleEntityId);
            }
        }

        public int GetEntityID()
        {
            return m_entityId;
        }

        public int GetLineID()
        {
            return m_lineId;
        }

        public int GetMapID()
        {
            return m_mapId;
        }

        public void InitService()
        {
			// Each response event ID is the command ID offset by eventResIdStart, so
			// CMD_RES_ESCORT_START maps to eventResIdStart plus its value. Registering with this
			// as owner lets UninitService remove every listener in one call.
			Global.g_eventDispatcher.AddEventListener((EEventID)((int)EventIdSection.eventResIdStart + (int)CommandID.CMD_RES_ESCORT_START), _ResStartEscort, this);
			Global.g_eventDispatcher.AddEventListener((EEventID)((int)EventIdSection.eventResIdStart + (int)CommandID.CMD_RES_ESCORT_END), _ResStopEscort, this);
			Global.g_eventDispatcher.AddEventListener((EEventID)((int)EventIdSection.eventResIdStart + (int)CommandID.CMD_RES_CHANGE_ROLEENTITYID), _ResChangeRoleEntityId, this);
			Global.g_eventDispatcher.AddEventListener((EEventID)((int)EventIdSection.eventResIdStart + (int)CommandID.CMD_RES_ESCORTEDITY_POSITION), _ResEscortPosition, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ContinueEscort, _ContinueEscort, this);
        }

        /// <summary>
        /// 继续护送
        /// </summary>
        private void _ContinueEscort(IParam param)
        {
            // The event parameter is ignored. The target is the escort entity only if it is loaded
            // and owned by the local role, otherwise the last stored position; the map is always
            // m_mapId.
            CAIFollowEscorParam followAI = CClassCacheManager.New<CAIFollowEscorParam>();
            followAI.evtId = EEventID.FollowEscort;
            CEscort obj = CEntityManager.GetInstance().GetEntity(GetEntityID()) as CEscort;
            if (obj != null && obj.GetOwnerId() == CRole.GetInstance().GetEntityID())//如果有护送者，就护送护送者
            {
                followAI.objValue = obj;
            }
            else
            {
                followAI.objValue = m_pos;
            }
            followAI.mapId = m_mapId;
            Global.g_eventDispatcher.DispatchEvent(EEventID.FollowEscort, followAI);
            CClassCacheManager.Delete(followAI);
        }

        public void UninitService()
        {
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        }
    }
}
