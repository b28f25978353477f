/*
 * Turns game-server messages about the current map into changes on client entities, and sends the
 * local role's move, stop, fly and gate requests back to the server. InitService subscribes
 * handlers on the global dispatcher, with this as owner so UninitService can drop them together.
 * Some handlers deserialize a StaticParam.CNetworkByte payload into a Message type. Others read
 * fields straight off BinaryStreamReader.Singleton, so their read order is the wire order.
 * Same-screen adds and removals go through commands on CSeparateManager that carry the _Add… and
 * _DelScreEntity readers. Map entry and leave reload CMap and the entity manager and update the
 * CRole singleton.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Tower
{ 
    /// <summary>
    /// Lazily created singleton. Several handlers write into shared static StaticParam objects
    /// before dispatching them, so those objects always hold the most recent message's values.
    /// </summary>
    public class CMapService
    {
		/// <summary>
		/// Set on the first GetInstance call and never reset in this class, so the constructor and
		/// its command queueing run once per process.
		/// </summary>
		private static CMapService instance = null;
        /// <summary>
        /// Property type ids for which an increase on the local role shows a level tip in
        /// _ResChangeProperty. Only the keys matter; every stored value is true.
        /// </summary>
        private Dictionary<int,bool> m_showTipsPropertyList = new Dictionary<int, bool>();
        /// <summary>
        /// Queues one add command per same-screen entity kind, before any message arrives. Each
        /// pairs a reader method with a count and a T_ type, and is added with AddCommand(cmd,
        /// false), unlike the removal command, which uses true. _ResAddScreEntityList later starts
        /// CSeparateManager, which holds these commands.
        /// </summary>
        public CMapService()
        {
            _AddSeparateCmd(this._AddPlayer     , 1 , CAddSameScreenSeparateCmd.T_PLAYER);
            _AddSeparateCmd(this._AddMonster    , 5 , CAddSameScreenSeparateCmd.T_MONSTER);
            _AddSeparateCmd(this._AddNpc        , 3 , CAddSameScreenSeparateCmd.T_NPC);
            _AddSeparateCmd(this._AddPet        , 3 , CAddSameScreenSeparateCmd.T_PET);
            _AddSeparateCmd(this._AddGoods      , 10, CAddSameScreenSeparateCmd.T_GOODS);
            _AddSeparateCmd(this._AddTransferGate,3 , CAddSameScreenSeparateCmd.T_TRANSFER_GATE);
            _AddSeparateCmd(this._AddEscort     , 5 , CAddSameScreenSeparateCmd.T_ESCORT);
            _AddSeparateCmd(this._AddCollection , 7 , CAddSameScreenSeparateCmd.T_COLLECTION);
            _AddSeparateCmd(this._AddStatue, 3, CAddSameScreenSeparateCmd.T_STATUE);
            _AddSeparateCmd(_AddfFlyBoard, 5, CAddSameScreenSeparateCmd.T_FAY_BOARD);
            _AddSeparateCmd(this._AddValkyrieBeauty, 3, CAddSameScreenSeparateCmd.T_BEAUTY);
        }
        /// <summary>
        /// Not guarded by any lock. Callers are expected to use it from one thread.
        /// </summary>
        public static CMapService GetInstance()
        {
			if(instance == null)
			{
				instance = new CMapService();
			}
			return instance;
        }

        /// <summary>
        /// Removes every listener registered with this as owner, which covers all the subscriptions
        /// made in InitService. m_showTipsPropertyList is left as it is.
        /// </summary>
        public void UninitService()
        {
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        }
		/// <summary>
		/// Must be called before any map message can reach this service, since until then none of
		/// the handlers below is subscribed.
		/// </summary>
		public void InitService()
		{
            Global.g_eventDispatcher.AddEventListener(EEventID.PLAYER_INFO, this._ResPlayerInfo, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.PLAYER_ENTER_MAP, this._ResPlayerEnterMap, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.PLAYER_LEAVE_MAP, this._ResPlayerLeaveMap, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ADD_SCREEN_ENTITY_LIST, this._ResAddScreEntityList, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.START_MOVE_NOTICE, this._ResStartMove, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.STOP_MOVE_NOTICE, this._ResStopMove, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.DEL_SCREEN_ENTITY_LIST, this._ResDelScreEntityList, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.JITUI_Notice, this._ResBeakBack, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.TRANSFOR_RESULT, this._ResTransforResult, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.CHANGE_PROPERTY, this._ResChangeProperty, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.CHANGE_SPEED, this._ResChangeSpeed, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.CHANGE_GOODEVILE_STATE, this._ResChangeGoodEvilState, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.CHANGE_GOODEVILE, this._ResChangeGoodEvil, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.PICKUPITEM, this._ResPickupItem, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.CHANGE_ATTACK_PENALTY, this._ResChangeAttackPunishment, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.CHANGE_BOSS_OWNER, this._ResChangeBossOwner, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.Add_Player_BelongBoss, this._ResAddBossOwner, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.Remove_Player_BelongBoss, this._ResRemoveBossOwner, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.SET_PROPERTY, this._ResSetProperty, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.E_Fly, this._ResFly, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.CHANGE_CAMPID, this._ResChangeCampId, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ADD_TRANSFOR, this._ResAddTransfor, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResWorldServerInfo, this._ResWorldServerInfo, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResLeaveWorldServer, this._ResLeaveWorldServer, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.RES_UPDATE_NPC, this._ResUpdateNpc, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.RES_CREAT_ROLE_INFO, this._ResCreateRoleInfo, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResChangePartname, this._ResChangePartName, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.RES_MONSTER_EXCLUSIVE, this._ResMonsterExclusive, this);
            // Global config entry 16477 holds a '+'-separated list of property ids in
            // t_string_param. For "3+7+x+3", keys 3 and 7 are added: "x" fails TryParse and the
            // second 3 is skipped by ContainsKey, so calling InitService again never throws on a
            // duplicate key.
            Data.Beans.t_globalBean showTipsConf = ConfigBean.getBean<Data.Beans.t_globalBean,int>(16477);
            if (showTipsConf != null)
            {
                string[] property = showTipsConf.t_string_param.Split('+');
                for (int i=0; i<property.Length; ++i)
                {
                    int p = 0;
                    if( int.TryParse(property[i],out p) && !m_showTipsPropertyList.ContainsKey(p))
                    {
                        m_showTipsPropertyList.Add(p, true);
                    }
                }
            }
        }

        /// <summary>
        /// Deserializes ResChangePartName and passes partName to the target player's
        /// ChangePartName. An unknown entity id is ignored.
        /// </summary>
        private void _ResChangePartName(IParam obj)
        {
            StaticParam.CNetworkByte pBuf = (StaticParam.CNetworkByte)obj;
            Message.ResChangePartName changeMsg = MessageTools.deserialize<Message.ResChangePartName>(pBuf.m_content as byte[], pBuf.m_len);
            CEntity entity = CEntityManager.GetInstance().GetEntity(changeMsg.entityId);
            if(entity != null)
            {
                (entity as CPlayer).ChangePartName(changeMsg.partName);
            }
        }


        //定向包，目前指的是　离开世界服
        private void _ResLeaveWorldServer(IParam obj)
        {
            // The payload is not read. The in-world flag is cleared before the connection from
            // NetworkManager.GetOtherInstance is closed; the game connection from GetInstance
            // stays open.
            CRole.GetInstance().setInWorld(false);
            NetworkManager.GetOtherInstance().CloseSocket();
        }


        //定向包，目前指的是　世界服信息
        private void _ResWorldServerInfo(IParam obj)
        {
            // Starts the second connection through OtherMsgHandler to the ip and port from the
            // message, then marks the role as in the world, mirroring _ResLeaveWorldServer.
            StaticParam.CNetworkByte pBuf = (StaticParam.CNetworkByte)obj;
            Message.ResWorldServerInfo worldMsg = MessageTools.deserialize<Message.ResWorldServerInfo>(pBuf.m_content as byte[], pBuf.m_len);

            OtherMsgHandler.GetInstance().BeginConnect(worldMsg.ip,worldMsg.port);
            Debug.Log("收到世界服信息 !!  "+worldMsg.ip+"   "+worldMsg.port);

            CRole.GetInstance().setInWorld(true);
        }
        /// <summary>
        /// Reads the entity id, then a 32-bit flag, where only 1 counts as true. Only a CRole gets
        /// the CTransforCmd; other found entities are ignored, and a missing id only logs a
        /// warning.
        /// </summary>
        private void _ResAddTransfor(IParam obj)
        {
            UnityEngine.Debug.Log("收到传送消息!!");
            int EntityID = BinaryStreamReader.Singleton.ReadInt32();
            bool isHuoxue = (BinaryStreamReader.Singleton.ReadInt32() == 1);
            CEntity entity = CEntityManager.GetInstance().GetEntity(EntityID);
            if( entity != null)
            {
                if(entity is CRole)
                {
                    CTransforCmd cmd = new CTransforCmd();
                    //传送时是否播放特效，没有传回来就认为播特效 ==>进火雪城传送不播特效，其余地图传送都该播特效
                    //影响到人物主界面技能的显示
                    cmd.SetShowEffect(isHuoxue);
                    entity.GetActivityCmdMgr().Add(cmd, true);
                }
            }
            else
            {
                Debuger.Wrn("在实体管理器里面没有找到实体："+EntityID);
            }
        }

        /// <summary>
        /// Reads one 32-bit entity id. If it names a CPlayer, its boss flag is cleared; any other
        /// entity, or none, is left as it is.
        /// </summary>
        private void _ResRemoveBossOwner(IParam obj)
        {
            int EntityID = BinaryStreamReader.Singleton.ReadInt32();
            CEntity entity = CEntityManager.GetInstance().GetEntity(EntityID);
            if (entity != null && entity is CPlayer)
            {
                (entity as CPlayer).SetHasBoss(false);
            }
        }
        /// <summary>
        /// Counterpart of _ResRemoveBossOwner: same single-id read, but the CPlayer's boss flag is
        /// set.
        /// </summary>
        private void _ResAddBossOwner(IParam obj)
        {
            int EntityID = BinaryStreamReader.Singleton.ReadInt32();
            CEntity entity = CEntityManager.GetInstance().GetEntity(EntityID);
            if (entity != null && entity is CPlayer)
            {
                (entity as CPlayer).SetHasBoss(true);
            }
        }
        /// <summary>
        /// Reads the boss id, then the new owner id. Both go into the shared static
        /// BossOwnerChangeParam before the lookup, so it holds them even when the boss is missing.
        /// The event goes to the boss entity's own dispatcher, not the global one.
        /// </summary>
        private void _ResChangeBossOwner(IParam obj)
        {
            int BossEntityID = BinaryStreamReader.Singleton.ReadInt32();
            int EntityID = BinaryStreamReader.Singleton.ReadInt32();
            StaticParam.BossOwnerChangeParam.m_BossId   = BossEntityID;
            StaticParam.BossOwnerChangeParam.m_OwnerId  = EntityID;

            CEntity entity = CEntityManager.GetInstance().GetEntity(BossEntityID);
            if (entity != null)
            {
                entity.GetEventDispatcher().DispatchEvent(EEventID.BossOwnerChange, StaticParam.BossOwnerChangeParam);
            }
        }

        //同屏玩家开始移动
        /// <summary>
        /// 编辑器说明需要那里，需要把开始节点的世界坐标当路径的起点，那么返回最后的终点坐标
        /// </summary>
        public Vector3 ReqStartMove(ref CEntity entity)
        {
            // Converts the mover's waypoints into a ReqStartMove and returns where the entity is
            // expected to end. The entity must be a CMover for the cast. With no waypoints nothing
            // is sent and the current position is returned.
            Message.ReqStartMove smsg = new Message.ReqStartMove();
            CWayPoints wayPath = (entity as CMover).GetWayPoints();
            if (wayPath.Length() <= 0)
            {
                Debuger.Log("请求移动时，没有路径点!");
                return entity.GetPosition();
            }
            // endPos starts as the last waypoint but is overwritten by each point the loop sends.
            // With 15 waypoints the loop stops at index 10, so the return value is waypoint 10.
            // With 5 it is waypoint 4, the same as Last().
            Vector3 endPos = wayPath.Last();
            int length = 10;//最多只传送10个点
            if (wayPath != null) //不为空时发送
            {
                int i = 0;

                Message.KVector3 p = new Message.KVector3();

                // The current position is prepended only when it differs from the first waypoint.
                // Unity's Vector3 != compares approximately, so tiny float differences do not add
                // a duplicate point. With the prepend and indexes 0 to 10, one message holds at
                // most 12 points.
                if(entity.GetPosition()!=wayPath.GetWayPos()[0])
                {
                    p.x = entity.GetPosition().x;
                    p.y = entity.GetPosition().y;
                    p.z = entity.GetPosition().z; 
                    smsg.paths.Add(p);
                }
                
                for (; i <= length && i < wayPath.Length(); i++)
                {
                    Vector3 pos  =  wayPath.GetWayPos()[i];
                    endPos.Set(pos.x, pos.y, pos.z);//把路径最后一个点的赋值给终点

                    p = new Message.KVector3();
                    p.x = pos.x;
                    p.y = pos.y;
                    p.z = pos.z;
                    smsg.paths.Add(p);
                }
                byte[] msgbuff = MessageTools.Serialize<Message.ReqStartMove>(smsg);
                // Goes to the game connection. This method changes no local state besides reading
                // the waypoints.
                NetworkManager.GetInstance().SendToGame((int)Message.MsgID.MSG_REQ_START_MOVE, msgbuff);
            }
            else
            {
                Debuger.Err("ReqStartMove 中wayPath参数为空");
            }
            return endPos;
        }

        //同屏玩家停止移动
        public void ReqStopMove(Vector3 pos, Vector3 dir)
        {
            // Sends the stop position and facing direction as two KVector3 values. Nothing local
            // changes; the entity's own stop comes from elsewhere.
            Message.ReqStopMove smsg = new Message.ReqStopMove();
            smsg.stopPos = new Message.KVector3();
            smsg.direction = new Message.KVector3();
            smsg.stopPos.x= pos.x;
            smsg.stopPos.y = pos.y;
            smsg.stopPos.z = pos.z;
            smsg.direction.x = dir.x;
            smsg.direction.y = dir.y;
            smsg.direction.z = dir.z;
            byte[] msgbuff = MessageTools.Serialize<Message.ReqStopMove>(smsg);
            NetworkManager.GetInstance().SendToGame((int)Message.MsgID.MSG_REQ_STOP_MOVE, msgbuff);
        }
        /// <summary>
        /// Needs a path with at least two points. A null or shorter path is logged and nothing is
        /// sent. Unlike ReqStartMove, every point is sent, with no cap.
        /// </summary>
        public void ReqFly(int entityId,List<Vector3> path)
        {
            if(path == null || path.Count<2)
            {
                Debuger.Err("ReqFly 路径点不对");
                return;
            }

            Message.ReqFly fly = new Message.ReqFly();
            fly.entityId = entityId;
            Message.KVector3 v = null;
            for(int i=0;i<path.Count;i++)
            {
                v = new Message.KVector3();
                v.x = path[i].x;
                v.y = path[i].y;
                v.z = path[i].z;
                fly.roads.Add(v);
            }
            byte[] buf = MessageTools.Serialize<Message.ReqFly>(fly);
            NetworkManager.GetInstance().SendToGame((int)Message.MsgID.MSG_REQ_FLY, buf);
           
        }
        private void _ResFly(IParam param)
        {
            // Wire order: entity id, template id, then a point count and that many x, y, z float
            // triples. The count and points are read only after the entity is found and is not the
            // local role.
            int entityid = BinaryStreamReader.Singleton.ReadInt32();
            int templateid = BinaryStreamReader.Singleton.ReadInt32();
            CEntity entity = CEntityManager.GetInstance().GetEntity(entityid);
            if (entity != null)
            {
                if (entity.GetEntityID() == CRole.GetInstance().GetEntityID())
                {
                    Debuger.Err("_ResFly中包含主角:", entityid);
                    return;
                }
                int pathCount = BinaryStreamReader.Singleton.ReadInt32();
                if (pathCount > 0)
                {
                    List<Vector3> path = new List<Vector3>();
                    Vector3 pos = Vector3.zero;
                    for (int i = 0; i < pathCount; i++)
                    {
                        float x = BinaryStreamReader.Singleton.ReadFloat();
                        float y = BinaryStreamReader.Singleton.ReadFloat();
                        float z = BinaryStreamReader.Singleton.ReadFloat();
                        // Vector3 is a struct, so each Add stores a copy, and reusing pos across
                        // iterations does not change points already in the list.
                        pos.Set(x, y, z);
                        path.Add(pos);
                    }
                    // The fly command gets the received path, a fly time of 0 and the template id.
                    // A count of 0 queues no command.
                    CFlyCmd moveCmd = CClassCacheManager.New<CFlyCmd>();
                    moveCmd.SetPath(path);
                    moveCmd.SetFlyTime(0);
                    moveCmd.SetTempleteID(templateid);
                    entity.GetActivityCmdMgr().Add(moveCmd, true);
                }
            }
            else
            {
                Debuger.Err("CMapService:_ResFly 中", entityid, "的实体不存在");
            }
        }


        private void _ResBeakBack(IParam obj)
        {
            // Reads the entity id, then the knockback parameter string. A null or empty string, or
            // an unknown entity, only logs and queues nothing.
            int Id = BinaryStreamReader.Singleton.ReadInt32();
            string param = BinaryStreamReader.Singleton.ReadString();
            CEntity entity = CEntityManager.GetInstance().GetEntity(Id);
            if (entity != null)
            {
                if (string.IsNullOrEmpty(param))
                {
                    Debuger.Log("击退参数为空");
                    return;
                }
                // The parameter is written into the shared static jituiActivity, and the CJituiCmd
                // is built from that object. The static therefore keeps the latest parameter after
                // this call.
                StaticParam.jituiActivity.parameter = param;

                CJituiCmd cmd = CClassCacheManager.New<CJituiCmd>(StaticParam.jituiActivity);
                entity.GetActivityCmdMgr().Add(cmd, true);
            }
            else
            {
                Debuger.Log("实体不存在");
            }
        }
        /// <summary>
        /// id is the entity id of the transfer gate to use. The result comes back in
        /// _ResTransforResult.
        /// </summary>
        public void ReqDoorTo(int id)
        {
            Message.ReqUseTransfroGate msg = new Message.ReqUseTransfroGate();
            msg.gateEntityId = id;

            byte[] msgbuff = MessageTools.Serialize<Message.ReqUseTransfroGate>(msg);
            NetworkManager.GetInstance().SendToGame((int)Message.MsgID.MSG_REQ_USE_TRANSFRO_GATE, msgbuff);
        }

        /// <summary>
        /// Dispatches the transfer result as a BoolParam on the named entity's own dispatcher, then
        /// queues a CTransforResultCmd on the local role. The role gets the command even when the
        /// entity id is not found.
        /// </summary>
        private void _ResTransforResult(IParam param)
        {
            StaticParam.CNetworkByte pBuf = (StaticParam.CNetworkByte)param;
            Message.ResTransforResult tr = MessageTools.deserialize<Message.ResTransforResult>(pBuf.m_content as byte[], pBuf.m_len);

            CEntity entity = CEntityManager.GetInstance().GetEntity(tr.entityId);
            if(entity != null)
            {
                BoolParam p = CClassCacheManager.New<BoolParam>();
                p.value = tr.transforResult;
                entity.GetEventDispatcher().DispatchEvent(EEventID.TransforResult, p);
                // The BoolParam goes back to CClassCacheManager as soon as DispatchEvent returns,
                // so listeners should read value during the call rather than keep p.
                CClassCacheManager.Delete(p);
            }

            CTransforResultCmd cmd = new CTransforResultCmd();
            CRole.GetInstance().GetActivityCmdMgr().Add(cmd, true);
        }

        private void _ResPickupItem(IParam obj)
        {
            StaticParam.CNetworkByte pBuf = (StaticParam.CNetworkByte)obj;
            Message.ResPickupItem pickupItemMsg = MessageTools.deserialize<Message.ResPickupItem>(pBuf.m_content as byte[], pBuf.m_len);

            CEntity entity = CEntityManager.GetInstance().GetEntity(pickupItemMsg.entityId);
            if (null == entity)
            {
                return;
            }
        }

        //同屏玩家开始移动
        private void _ResStartMove(IParam param)
        {
            // Wire order: entity id, point count, then x, y, z float triples. Paths for the local
            // role are logged as errors and dropped, and a count of 0 queues no CMoveCmd.
            int entityid = BinaryStreamReader.Singleton.ReadInt32();
            CEntity entity = CEntityManager.GetInstance().GetEntity(entityid);
            if (entity != null)
            {
                if (entity.GetEntityID() == CRole.GetInstance().GetEntityID()) {
                    Debuger.Err("_ResStartMove中包含主角:", entityid);
                    return;
                }
                int pathCount = BinaryStreamReader.Singleton.ReadInt32();
                if (pathCount > 0)
                {
                    List<Vector3> path = new List<Vector3>();
                    Vector3 pos = Vector3.zero;
                    for (int i = 0; i < pathCount; i++)
                    {
                        float x = BinaryStreamReader.Singleton.ReadFloat();
                        float y = BinaryStreamReader.Singleton.ReadFloat();
                        float z = BinaryStreamReader.Singleton.ReadFloat();
                        pos.Set(x, y, z);
                        path.Add(pos);
                    }
                    // pos holds the last point read here, so the log shows the destination.
                    Debuger.Log("实体移动", entity.GetEntityType(), entityid, pos);
                    CMoveCmd moveCmd = CClassCacheManager.New<CMoveCmd>();
                    moveCmd.SetPath(path);
                    entity.GetActivityCmdMgr().Add(moveCmd, true);
                }
            }
            else
            {
                Debuger.Err("CMapService:_ResStartMove 中", entityid, "的实体不存在");
            }

        }

        //同屏玩家停止移动
        public void _ResStopMove(IParam param)
        {
            // All seven fields (id, stop position, direction) are read before the lookup, so the
            // whole record is consumed even when the entity is missing.
            int entityid = BinaryStreamReader.Singleton.ReadInt32();
            Vector3 stopPos;
            stopPos.x = BinaryStreamReader.Singleton.ReadFloat();
            stopPos.y = BinaryStreamReader.Singleton.ReadFloat();
            stopPos.z = BinaryStreamReader.Singleton.ReadFloat();

            Vector3 dir;
            dir.x = BinaryStreamReader.Singleton.ReadFloat();
            dir.y = BinaryStreamReader.Singleton.ReadFloat();
            dir.z = BinaryStreamReader.Singleton.ReadFloat();

            CEntity entity = CEntityManager.GetInstance().GetEntity(entityid);
            if (entity != null)
            {
                if (CRole.GetInstance() == entity)
                {
                    UnityEngine.Debug.Log("猪脚被拉: " + stopPos.ToString());
                }

                // If the entity is in the middle of a CRoleMoveActivity, that activity's own stop
                // sending is switched off before the server's CStopCmd is queued. Any other first
                // activity is left alone.
                CActivity currActivity = entity.GetActivityMgr().GetFirstActivity();
                if (currActivity != null && currActivity is CRoleMoveActivity )
                {
                    CRoleMoveActivity activity = (currActivity as CRoleMoveActivity);
                    activity.ToggleSendStopCmd(false);
                }

                Debuger.Log("实体停止", entity.GetEntityType(), entityid, entity.GetPosition());
                // The stop command carries the server's position and facing. It also applies to
                // the local role, as the log above shows.
                CStopCmd stopCmd = CClassCacheManager.New<CStopCmd>();
                stopCmd.SetForward(dir);
                stopCmd.SetStopPos(stopPos);
                entity.GetActivityCmdMgr().Add(stopCmd, true);

            }
            else 
            {
                Debuger.Err("CMapService:_ResStartMove 中", entityid, "的实体不存在");
            }
        }

        #region 同屏玩家添加
        private void _AddPlayer()
        {
            // Reads the 16-bit entity field but builds the player from the fixed factory parameter
            // "0+1". The global AddPlayer event fires whether or not creation succeeded.
            int entityId = BinaryStreamReader.Singleton.ReadInt16();

            CPlayer player = CTempletFactory.GetInstance().CreateObject<CPlayer>(CTempletFactory.ETempletType.PLAYER,"0+1");
            if (null != player)
            {
                CEntityManager.GetInstance().AddEntity(player);
            }
            else
            {
                Debuger.Err("同屏玩家添加失败");
            }
            Global.g_eventDispatcher.DispatchEvent(EEventID.AddPlayer, null);
        }
        private void _AddPet()
        {
            // Reads the 16-bit entity field, then the 32-bit template id, which selects the pet
            // created by the factory. Most of the _Add readers below follow the same two-field
            // layout.
            int entityid = BinaryStreamReader.Singleton.ReadInt16();
            int templete = BinaryStreamReader.Singleton.ReadInt32();
            CPet pet = CTempletFactory.GetInstance().CreateObject<CPet>(CTempletFactory.ETempletType.PET,templete);
            if (null != pet)
            {
                CEntityManager.GetInstance().AddEntity(pet);
            }
            else
            {
                Debuger.Err("添加同屏宠物失败");
            }
        }

        /// <summary>
        /// Same 16-bit plus 32-bit read as the other readers. A created monster is added to the
        /// entity manager, and then its t_monsterBean config is looked up by the template id.
        /// </summary>
        private void _AddMonster()
        {
            int entityid = BinaryStreamReader.Singleton.ReadInt16();
            int templete = BinaryStreamReader.Singleton.ReadInt32();
            CMonster monster = CTempletFactory.GetInstance().CreateObject<CMonster>(CTempletFactory.ETempletType.MONSTER,templete);
            if (null != monster)
            {
                CEntityManager.GetInstance().AddEntity(monster);

                Data.Beans.t_monsterBean monsterConfig = ConfigBean.getBean<Data.Beans.t_monsterBean,int>(monster.GetTemplateID<int>());
                if (monsterConfig != null)
                {
                    // Only when the config's t_dead_sign is non-empty is it handed to the Lua
                    // function OpenFightTips.
                    if (!monsterConfig.t_dead_sign.Equals(string.Empty))
                    {
                        LuaBrigde.GetInstance().CallLua("OpenFightTips",monsterConfig.t_dead_sign);       
                    }
                }
            }
            else
            {
                Debuger.Err("添加同屏怪物失败");
            }
        }
        private void _AddTransferGate()
        {
            // Reads the 16-bit and 32-bit fields and creates a CTransforGate from the template.
            // Failure only logs.
            int entityid = BinaryStreamReader.Singleton.ReadInt16();
            int templete = BinaryStreamReader.Singleton.ReadInt32();
            CTransforGate tank = CTempletFactory.GetInstance().CreateObject<CTransforGate>(CTempletFactory.ETempletType.TransforGate,templete);
            if (null != tank)
            {
                CEntityManager.GetInstance().AddEntity(tank);
            }
            else
            {
                Debuger.Err("添加同屏传送点失败");
            }
        }
        private void _AddNpc()
        {
            // Reads the 16-bit and 32-bit fields and registers a CNPC built from the template.
            // Failure only logs.
            int entityid = BinaryStreamReader.Singleton.ReadInt16();
            int templete = BinaryStreamReader.Singleton.ReadInt32();
            CNPC npc = CTempletFactory.GetInstance().CreateObject<CNPC>(CTempletFactory.ETempletType.NPC, templete);
            if (null != npc)
            {
                CEntityManager.GetInstance().AddEntity(npc);
            }
            else
            {
                Debuger.Err("添加同屏NPC失败");
            }
        }
        private void _AddEscort()
        {
            // Reads the 16-bit and 32-bit fields and registers a CEscort built from the template.
            int entityid = BinaryStreamReader.Singleton.ReadInt16();
            int templete = BinaryStreamReader.Singleton.ReadInt32();
            CEscort escort = CTempletFactory.GetInstance().CreateObject<CEscort>(CTempletFactory.ETempletType.Escort, templete);
            if (null != escort)
            {
                CEntityManager.GetInstance().AddEntity(escort);
            }
            else
            {
                Debuger.Err("添加同屏镖车失败");
            }
        }
        private void _AddCollection()
        {
            // Reads the 16-bit and 32-bit fields and registers a CCollection built from the
            // template.
            int entityid = BinaryStreamReader.Singleton.ReadInt16();
            int templete = BinaryStreamReader.Singleton.ReadInt32();
            CCollection escort = CTempletFactory.GetInstance().CreateObject<CCollection>(CTempletFactory.ETempletType.Collection, templete);
            if (null != escort)
            {
                CEntityManager.GetInstance().AddEntity(escort);
            }
            else
            {
                Debuger.Err("添加同屏采集物失败");
            }
        }
        private void _AddStatue()
        {
            // Unlike the other readers, only the 16-bit field is read. The statue comes from the
            // factory with no template argument, so its record is two bytes shorter.
            int entityid = BinaryStreamReader.Singleton.ReadInt16();
            CStatue escort = CTempletFactory.GetInstance().CreateObject<CStatue>(CTempletFactory.ETempletType.Statue);
            if (null != escort)
            {
                CEntityManager.GetInstance().AddEntity(escort);
            }
            else
            {
                Debuger.Err("添加同屏雕像失败");
            }
        }
        private void _AddfFlyBoard()
        {
            // Reads the 16-bit and 32-bit fields and registers a CFlyBoard built from the template
            // id.
            int entityid = BinaryStreamReader.Singleton.ReadInt16();
            int templeteid = BinaryStreamReader.Singleton.ReadInt32();
            CFlyBoard escort = CTempletFactory.GetInstance().CreateObject<CFlyBoard>(CTempletFactory.ETempletType.FlyBoard, templeteid);
            if (null != escort)
            {
                CEntityManager.GetInstance().AddEntity(escort);
            }
            else
            {
                Debuger.Err("添加同屏起飞点失败");
            }
        }
        private void _AddValkyrieBeauty()
        {
            // Reads the 16-bit and 32-bit fields and registers a ValkyrieBeauty of the Valkyrie
            // template type.
            int entityid = BinaryStreamReader.Singleton.ReadInt16();
            int templeteid = BinaryStreamReader.Singleton.ReadInt32();
            var escort = CTempletFactory.GetInstance().CreateObject<ValkyrieBeauty>(CTempletFactory.ETempletType.Valkyrie, templeteid);
            if (null != escort)
            {
                CEntityManager.GetInstance().AddEntity(escort);
            }
            else
            {
                Debuger.Err("添加武神美女失败");
            }
        }
        private void _AddGoods()
        {
            // Reads the 16-bit and 32-bit fields and registers a CGoods built from the template.
            int entityid = BinaryStreamReader.Singleton.ReadInt16();
            int templete = BinaryStreamReader.Singleton.ReadInt32();
            CGoods goods = CTempletFactory.GetInstance().CreateObject<CGoods>(CTempletFactory.ETempletType.Good, templete);
            if (null != goods)
            {
                CEntityManager.GetInstance().AddEntity(goods);
            }
            else
            {
                Debuger.Err("添加同屏掉落物失败");
            }
        }
        #endregion


        //同屏玩家进入地图响应
        public void _ResAddScreEntityList(IParam param)
        {
            // The payload is not read here. Reading happens inside the _Add readers carried by the
            // commands the constructor queued.
            CSeparateManager.GetInstance().Startup(true);
        }

       

        /// <summary>
        /// Wraps one reader delegate, with this as its owner, in a CAddSameScreenSeparateCmd. count
        /// and type are stored on the command. Called only from the constructor.
        /// </summary>
        private void _AddSeparateCmd(System.Action func, int count, int type)
        {
            CAddSameScreenSeparateCmd cmd = CClassCacheManager.New<CAddSameScreenSeparateCmd>();
            cmd.SetParams(func, this);
            cmd.SetCountAndType(count, type);
            CSeparateManager.GetInstance().AddCommand(cmd, false);
        }

        //收到其他玩家退出地图
        public void _ResDelScreEntityList(IParam param)
        {
            // Each removal notice queues a new CRemoveSameScreenSeparateCmd with AddCommand(cmd,
            // true). _DelScreEntity does the actual read.
            CRemoveSameScreenSeparateCmd cmd = CClassCacheManager.New<CRemoveSameScreenSeparateCmd>();
            cmd.SetParams(_DelScreEntity, this);
            CSeparateManager.GetInstance().AddCommand(cmd, true);
        }
        private void _DelScreEntity()
        {
            // Removal records carry a 32-bit entity id, while the add records start with a 16-bit
            // field. RemoveEntity returns the removed entity, or null when the id is unknown.
            int index = BinaryStreamReader.Singleton.ReadInt32();
            CEntity entity = CEntityManager.GetInstance().RemoveEntity(index);
            if (null != entity)
            {
                if (entity is CPlayer)
                {
                    // Only players raise the global RemovePlayer event, matching the AddPlayer
                    // event raised in _AddPlayer.
                    Global.g_eventDispatcher.DispatchEvent(EEventID.RemovePlayer, null);
                }
            }
            else
            {
                Debuger.Err("_ResDelScreEntityList回收实体对象为空");
            }
        }

        //收到后才把主角旧的地图卸载并把地图入口纠正。
        public void _ResPlayerEnterMap(IParam param)
        {
            // Loads the target map, then moves the local role to the message's id, position,
            // direction, line and world, and adds it to the entity manager last.
            StaticParam.CNetworkByte pBuf = (StaticParam.CNetworkByte)param;
            if (pBuf != null)
            {
                Message.ResPlayerEnterMap epInfo = MessageTools.deserialize<Message.ResPlayerEnterMap>(pBuf.m_content as byte[], pBuf.m_len);
                UnityEngine.Debug.Log("收到消息，进入地图!!"+epInfo.mapId);

                Vector3 pos = Vector3.zero;
                pos.Set(epInfo.position.x, epInfo.position.y, epInfo.position.z);

                // When files must be downloaded first, the map is loaded with false and its view
                // is built, and its music played, only once InGameForceFileList finishes; pos is
                // captured by the callback for that. Otherwise the map is loaded directly with true.
                if (shouldDownloadState())
                {
                    // The fake loading view is shown before the map load in the download branch.
                    // _ResPlayerLeaveMap may already have shown it.
                    LuaBrigde.GetInstance().ShowFakeLoading(true);
                    CMap.GetInstance().Load(epInfo.mapId, pos, false);
                        

                   InGameForceFileList.Singleton.Begin(() => {
                       CMap.GetInstance().LoadMapView(pos);
                       CMap.GetInstance().PlayBGM();
                    });

                }
                else
                {
                    CMap.GetInstance().Load(epInfo.mapId, pos, true);
                }

                // The entity id from this message is set before AddEntity below, so the role is
                // added with the new id.
                CRole.GetInstance().SetEntityID(epInfo.entityId);
                CRole.GetInstance().SetPosition(pos);

                UnityEngine.Debug.Log("============>收到进入地图时，当前行为：" + CRole.GetInstance().GetActivityMgr().GetFirstActivity());
                // The direction is optional in the message. Without it the role keeps its previous
                // facing.
                if (null != epInfo.direction)
                {
                    CRole.GetInstance().SetDirection(new Vector3(epInfo.direction.x,epInfo.direction.y,epInfo.direction.z),0.1f);
                }
                UnityEngine.Debug.Log("消息主角位置：" + pos.ToString());

                CRole.GetInstance().SetLineId(epInfo.lineId);
                CRole.GetInstance().SetWorldId(epInfo.worldServeId);

                // Runs after the map load and the role updates, because _ResPlayerLeaveMap or
                // _ResPlayerInfo cleared the entity manager beforehand.
                CEntityManager.GetInstance().AddEntity(CRole.GetInstance());
            }
            else
            {
                Debuger.Err("参数类型不是OneParam!");
            }
        }
		/// <summary>
		/// Also called directly by _ResPlayerInfo with a null param, which is fine because param is
		/// not read. Entities are cleared before the map is unloaded.
		/// </summary>
		public void _ResPlayerLeaveMap(IParam param)
        {
            //清空同屏
            CEntityManager.GetInstance().ClearAllEntity();
            //清除地图
            CMap.GetInstance().UnLoad();//提示加载面板另外做

            // On 3D maps the fake loading view is shown only when a download is due; otherwise
            // false is passed.
            if (CMapSetting.IsMap3D)
            {
                LuaBrigde.GetInstance().ShowFakeLoading(shouldDownloadState());
            }
		}

         /// <summary>
         /// The level threshold defaults to 20 and is replaced by t_int_param of global config
         /// entry 16433 when that entry exists. With a threshold of 20, a level-25 role with files
         /// pending gives true, and a level-19 role gives false. Because of &amp;&amp;,
         /// HasFileToDownload is not called below the threshold.
         /// </summary>
         bool shouldDownloadState()
         {
             int maxConditoin = 20;
             Data.Beans.t_globalBean globalVo = ConfigBean.getBean<Data.Beans.t_globalBean, int>(16433);
             if (globalVo != null)
             {
                 maxConditoin = globalVo.t_int_param;
             }

             return  CRole.GetInstance().GetLevel() >= maxConditoin && InGameForceFileList.Singleton.HasFileToDownload(false);
         }

        /// <summary>
        /// Handles the full role info sent at login. The previous map and entities are cleared
        /// first, then the clock is synced, the role is rebuilt, and analytics and notifications
        /// run.
        /// </summary>
        public void _ResPlayerInfo(IParam param)
        {
            //清空同屏  和  清除地图
            _ResPlayerLeaveMap(null);
            StaticParam.CNetworkByte pBuf = (StaticParam.CNetworkByte)param;
            if (pBuf != null)
            {
                Message.ResPlayerInfo epInfo = MessageTools.deserialize<Message.ResPlayerInfo>(pBuf.m_content as byte[], pBuf.m_len);

                // The delta is set from serverTime before setOffsetTime, which runs second.
                TimeUtils.setDeltaTime(epInfo.serverTime);
                TimeUtils.setOffsetTime();



                // The factory parameter is "0+" plus the level, so level 35 gives "0+35". The
                // created role is not kept here; the later steps go through CRole.GetInstance().
                string param2 = string.Format("0+{0}",epInfo.level);
                CTempletFactory.GetInstance().CreateObject<CRole>(CTempletFactory.ETempletType.ROLE,param2,epInfo);

                CRole.GetInstance().PreloadSkillEffect();

                // The INGAME switch is dispatched only when the game manager is not already in
                // game state, using the shared static SwitchStateEventParam.
                if (!Global.g_gameManagerInCS.IsInGameState())
                {
                    StaticParam.SwitchStateEventParam.m_stateId = (int)StaticParam.EStateName.INGAME;
                    Global.g_eventDispatcher.DispatchEvent(EEventID.SwitchState_Event, StaticParam.SwitchStateEventParam);
                }

                // The server id string comes from Lua and is parsed with int.Parse. Integer
                // division by 1000 gives the first argument, so "12005" passes "12" and then
                // "12005".
                string SeverId = LuaBrigde.GetInstance().CallLua<string>("GetServerId");

                UnityEngine.Debug.Log("      "+SeverId+"   "+int.Parse(SeverId) / 1000+"           时间"+CRole.GetInstance().GetRoleCreateTime());

             
                SDKManager.Singleton.SnakeAnalysisLogin((int.Parse(SeverId) / 1000).ToString(), SeverId, CRole.GetInstance().GetRoleId(), CRole.GetInstance().GetRoleCreateTime(), CRole.GetInstance().GetLevel(), CRole.GetInstance().GetVipLevel());
                // createFlag is set true only by _ResCreateRoleInfo.
                CRole.GetInstance().SetGameRoleInfo(CRole.GetInstance().createFlag, 2);


            }
            else
            {
                Debuger.Err("参数类型不是OneParam!");
            }
            //登陆移动推送消息
            SDKManager.Singleton.initNotification(false);

        }

        /// <summary>
        /// Sends the registration event to the analytics SDK and sets CRole.createFlag, which the
        /// next _ResPlayerInfo passes to SetGameRoleInfo.
        /// </summary>
        private void _ResCreateRoleInfo(IParam param)
        {
            StaticParam.CNetworkByte pBuf = (StaticParam.CNetworkByte)param;

            if (param != null)
            {
                UnityEngine.Debug.Log("-------------创建角色成功---------------");

                Message.ResCreateRoleInfo epInfo = MessageTools.deserialize<Message.ResCreateRoleInfo>(pBuf.m_content as byte[], pBuf.m_len);
                UnityEngine.Debug.Log("           时间" + epInfo.time);

                string SeverId = LuaBrigde.GetInstance().CallLua<string>("GetServerId");

              
            
                // The server id is split as in _ResPlayerInfo. The time string is parsed as a long
                // and divided by 1000, so "123456" becomes "123".
                SDKManager.Singleton.SnakeAnalysisRegister((int.Parse(SeverId) / 1000).ToString(), SeverId, epInfo.roleID, ((long.Parse(epInfo.time)) / 1000).ToString(), CRole.GetInstance().GetLevel(), CRole.GetInstance().GetVipLevel());

                CRole.GetInstance().createFlag = true;


            }
        }


        public void _ResChangeGoodEvilState(IParam param)
        {
        }

        /// <summary>
        /// The message holds the absolute value, which is turned into a BASE change relative to the
        /// role's current GOODEVIL value. Current 10 and message 4 give a delta of -6. Only the
        /// local role is updated; a null lookup fails the is test.
        /// </summary>
        public void _ResChangeGoodEvil(IParam param)
        {
            StaticParam.CNetworkByte pBuf = (StaticParam.CNetworkByte)param;
            if (pBuf != null)
            {
                Message.ResChangeGoodEvil changeMsg = MessageTools.deserialize<Message.ResChangeGoodEvil>(pBuf.m_content as byte[], pBuf.m_len);

                CEntity entity = CEntityManager.GetInstance().GetEntity(changeMsg.entityId);

                if (entity is CRole)
                {
                    int delt = changeMsg.goodEvil - (int)CRole.GetInstance().GetPropertyWithType(CDefender.EPropertyType.GOODEVIL);
                    CRole.GetInstance().ChangeProperty(CDefender.EPropertyType.GOODEVIL, CDefender.EPropertyFlag.BASE, delt);
                }

            }
        }



        /// <summary>
        /// Updates a player's attack sign, then its good/evil state. Each change is published on
        /// the player's own dispatcher through a shared static event param, in that order. An
        /// unknown entity id returns early.
        /// </summary>
        public void _ResChangeAttackPunishment(IParam param)
        {
            StaticParam.CNetworkByte pBuf = (StaticParam.CNetworkByte)param;
            if (pBuf != null)
            {
                Message.ResChangeAttackPunishment changeMsg = MessageTools.deserialize<Message.ResChangeAttackPunishment>(pBuf.m_content as byte[], pBuf.m_len);

                CPlayer player = (CPlayer)CEntityManager.GetInstance().GetEntity(changeMsg.entityId);

                if (null == player) return;

                StaticParam.ChangeAttackPunishmentEventParam.m_punishment = changeMsg.Sign;

                player.SetAttackSign(changeMsg.Sign);

                player.GetEventDispatcher().DispatchEvent(EEventID.ChangeAttackPunishment_Event, StaticParam.ChangeAttackPunishmentEventParam);

                // Sign true maps to BEELZEBUB and false to CIVILIAN. The same state is stored on the
                // player and sent with the event.
                CPlayer.EGoodEvilState goodEvilState = changeMsg.Sign ? CPlayer.EGoodEvilState.BEELZEBUB : CPlayer.EGoodEvilState.CIVILIAN;

                if (null != player)
                {
                    player.SetGoodEvilState((int)goodEvilState);
                }

                StaticParam._ChangeGoodEvilStateEventParam.m_goodEvilState = (int)goodEvilState;

                player.GetEventDispatcher().DispatchEvent(EEventID.ChangeGoodEvilState_Event, StaticParam._ChangeGoodEvilStateEventParam);
            }
        }

        /// <summary>
        /// Only CMover entities take the speed; anything else, or a missing id, only logs.
        /// </summary>
        private void _ResChangeSpeed(IParam param)
        {
            StaticParam.CNetworkByte pBuf = (StaticParam.CNetworkByte)param;
            if (pBuf != null)
            {
                Message.ResChangeSpeed changeMsg = MessageTools.deserialize<Message.ResChangeSpeed>(pBuf.m_content as byte[], pBuf.m_len);
                CMover mover = CEntityManager.GetInstance().GetEntity(changeMsg.entityId) as CMover;
                if (mover != null)
                {
                    mover.SetSpeed(changeMsg.speed);
                    Debuger.Log("移动速度", mover.GetEntityType(), changeMsg.entityId, changeMsg.speed);

                    // The local role also raises EscortingSpeedChange with a cached FloatParam
                    // that goes back to CClassCacheManager once DispatchEvent returns.
                    if (mover is CRole)
                    {
                        FloatParam tParam = CClassCacheManager.New<FloatParam>();
                        tParam.value = changeMsg.speed;
                        mover.GetEventDispatcher().DispatchEvent(EEventID.EscortingSpeedChange, tParam);
                        CClassCacheManager.Delete(tParam);


                    }

                }

                else
                {
                    Debuger.Err("移动速度变更 _ResChangeSpeed 实体不存在: ", changeMsg.entityId);
                }

            }
        }

        public void _ResChangeProperty(IParam param)
        {
            // Wire order: entity id, a 32-bit flag, a 16-bit record count, then for each record a
            // 32-bit type, a 32-bit flag and a float value. The records are read only when the
            // actor is found.
            int entityid = BinaryStreamReader.Singleton.ReadInt32();
            int propertyChangeFlag = BinaryStreamReader.Singleton.ReadInt32();
            short count = BinaryStreamReader.Singleton.ReadInt16();
            CDefender actor = (CDefender)CEntityManager.GetInstance().GetEntity(entityid);
            if (actor != null)
            {
                for (int i = 0; i < count; i++)
                {
                    int protype = BinaryStreamReader.Singleton.ReadInt32();
                    int propTypeFlag = BinaryStreamReader.Singleton.ReadInt32();
                    float value = BinaryStreamReader.Singleton.ReadFloat();
                    // Values are read before and after each change so the increase can be
                    // measured; this is done for every record, but only the role uses it.
                    float lastValue = actor.GetPropertyWithType((CDefender.EPropertyType)protype);
                    actor.ChangeProperty((CDefender.EPropertyType)protype, (CDefender.EPropertyFlag)propTypeFlag, value);
                    float nowValue = actor.GetPropertyWithType((CDefender.EPropertyType)protype);
                    if(actor is CRole)
                    {
                        Data.Beans.t_propertyBean propertyConfig = ConfigBean.getBean<Data.Beans.t_propertyBean,int>(protype);
                        // The tip shows only for rises of listed properties, and the amount is
                        // truncated. Going from 100 to 112.7 shows 12; a fall or no change shows
                        // nothing.
                        if(nowValue - lastValue >0 && m_showTipsPropertyList.ContainsKey(protype))
                        {
                            CLevelTips.GetInstance().ShowPropertyTips(protype, (int)(nowValue-lastValue));
                        }

                    }
                }
            }
        }

        /// <summary>
        /// The properties in the message always go to the local role, using each entry's type and
        /// value type.
        /// </summary>
        public void _ResSetProperty(IParam param)
        {
            StaticParam.CNetworkByte pBuf = (StaticParam.CNetworkByte)param;
            if (pBuf != null)
            {
                Message.ResSetProperty changeMsg = MessageTools.deserialize<Message.ResSetProperty>(pBuf.m_content as byte[], pBuf.m_len);
                List<Message.Property> properties = changeMsg.properties;
                for (int i = 0; i < properties.Count; ++i)
                {
                    Message.Property p = properties[i];
                    CRole.GetInstance().SetProperty((CDefender.EPropertyType)p.type, (CDefender.EPropertyFlag)p.valueType, p.value);
                }
                // After the whole list is applied, current and max HP are written into the shared
                // static ChangeHpParam, truncated to int, and one ChangeHp_Event goes out on the
                // role's dispatcher.
                StaticParam.ChangeHpParam.m_Hp      = (int)CRole.GetInstance().GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP);
                StaticParam.ChangeHpParam.m_MaxHp   = (int)CRole.GetInstance().GetPropertyWithType(CDefender.EPropertyType.HP);
                CRole.GetInstance().GetEventDispatcher().DispatchEvent(EEventID.ChangeHp_Event, StaticParam.ChangeHpParam);


            }
           
        }
        /// <summary>
        /// Sets the camp id on a CDefender. A missing id, or an entity that is not a CDefender,
        /// logs the id and the entity found, if any.
        /// </summary>
        private void _ResChangeCampId(IParam param)
        {
            StaticParam.CNetworkByte pBuf = (StaticParam.CNetworkByte)param;
            if (pBuf != null)
            {
                Message.ResChangeCampId changeMsg = MessageTools.deserialize<Message.ResChangeCampId>(pBuf.m_content as byte[], pBuf.m_len);
                CDefender entity = CEntityManager.GetInstance().GetEntity(changeMsg.entityId) as CDefender;
                if (entity != null)
                {
                    entity.SetCompId(changeMsg.compId);
                    Debuger.Log("阵营", entity.GetEntityType(), changeMsg.entityId, changeMsg.compId);

                }
                else
                {
                    Debuger.Err("ResChangeCampId找不到实体或者实体不是一个defender > ", changeMsg.entityId, CEntityManager.GetInstance().GetEntity(changeMsg.entityId));
                }
            }
        }

        private void _ResUpdateNpc(IParam param)
        {
            // Reads the NPC entity id, then its interaction flag bits. An unknown id returns
            // without an event.
            int nId = BinaryStreamReader.Singleton.ReadInt32();
            int flagBit = BinaryStreamReader.Singleton.ReadInt32();

            CEntity entity = CEntityManager.GetInstance().GetEntity(nId);
            if (null == entity) return;

            CNPC nCNPC = entity as CNPC;
            nCNPC.SetInteractionFlag(flagBit);

            // The NPC's id goes out through the global dispatcher in a cached OneParam<int> that
            // goes back to CClassCacheManager once DispatchEvent returns.
            OneParam<int> evtParam = CClassCacheManager.New<OneParam<int>>();
            evtParam.value = nId;
            Global.g_eventDispatcher.DispatchEvent(EEventID.NpcInteractionFlageChange, evtParam);
            CClassCacheManager.Delete(evtParam);
        }

        private void _ResMonsterExclusive(IParam param)
        {
            // This message puts the string before the entity id, the reverse of the other handlers
            // here.
            string exclusive = BinaryStreamReader.Singleton.ReadString();
            int  nId = BinaryStreamReader.Singleton.ReadInt32();

            CEntity entity = CEntityManager.GetInstance().GetEntity(nId);
            if (null != entity)
            {
                CMonster nCMonster = entity as CMonster;
                if (null != nCMonster)
                {
                    // The exclusive role name is set before MonsterExclusive is dispatched with no
                    // argument on the monster's own dispatcher, so listeners can read it from the
                    // monster.
                    nCMonster.SetExclusiveRoleName(exclusive);
                    nCMonster.GetEventDispatcher().DispatchEvent(EEventID.MonsterExclusive, null);
                }
                else
                    UnityEngine.Debug.LogError("怪物" + nId);
            }
            else
                UnityEngine.Debug.LogError("不存在的实体id" + nId);
        }
    }
}
