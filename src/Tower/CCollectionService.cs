/*
 * Connects the client's collection actions to the game server and to in-game entities.
 * ReqStartCollection sends the request for an entity. InitService must run first so that the three
 * server responses reach their handlers, and UninitService removes those handlers. A stop response
 * becomes a StopCollection event. A start response either tells the UI that the local role started
 * collecting or queues a timed CCollectionCmd on the entity. A finish response opens a Lua drop
 * window for the collection id.
 */
using System;
using System.Globalization;
using usequencer;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Data.Beans;
using Cmd;
using Message;

namespace Tower
{
    public class CCollectionService
    {
        /// <summary>
        /// Created on the first GetInstance call and then reused for the rest of the process.
        /// </summary>
        private static CCollectionService instance;

        /// <summary>
        /// Holds the entity that the latest _ResCollection looked up; each response overwrites it,
        /// and an unknown id leaves it null.
        /// </summary>
        private CEntity entity;

        public CCollectionService()
        {

        }

        public static CCollectionService GetInstance()
        {
            if (instance == null)
            {
                instance = new CCollectionService();
            }

            return instance;
        }

        public void ReqStartCollection(int entityId)
        {
            ReqStartCollection msg = new ReqStartCollection();
            msg.entityId = entityId;
            byte[] content = MessageTools.Serialize<ReqStartCollection>(msg);
            // The entity id is the whole payload; the handlers registered in InitService deliver
            // the reply.
            NetworkManager.GetInstance().SendToGame((int)EMessageLowID.MSG_IN_GMSRV_COLLECTION, content);
        }

        private void _ResStopCollection(IParam obj)
        {
            StaticParam.CNetworkByte netByte = obj as StaticParam.CNetworkByte;
            // The payload is deserialized from the first m_len bytes of the network buffer.
            ResStopCollection msg = MessageTools.deserialize<ResStopCollection>((netByte.m_content as byte[]), netByte.m_len);

            // The param comes from CClassCacheManager's pool and goes back to it as soon as
            // DispatchEvent returns, so a listener should copy entityId rather than keep the
            // object.
            OneParam<int> param = CClassCacheManager.New<OneParam<int>>(); // 以下参数说明务必添加
            param.value = msg.entityId; // value为entityID
            Global.g_eventDispatcher.DispatchEvent(EEventID.StopCollection, param); // 停止采集
            CClassCacheManager.Delete<OneParam<int>>(ref param);
        }

        private void _ResCollection(IParam obj)
        {
            // This handler ignores obj and reads the entity id and the time string from the shared
            // BinaryStreamReader.Singleton, in that order.
            int entityId = BinaryStreamReader.Singleton.ReadInt32();  // 下发entityId
            string str = BinaryStreamReader.Singleton.ReadString();  // 下发采集字符串，如"3.0:6.0"

            // For "3.0:6.0" the split gives ["3.0","6.0"], so collectionTime is 3.0 and endTime is
            // 6.0; a string without ':' makes strs[1] throw IndexOutOfRangeException.
            string[] strs = str.Split(':');  // 以“：”作为分隔符
            float collectionTime = float.Parse(strs[0], CultureInfo.InvariantCulture);  // 采集时间
            float endTime = float.Parse(strs[1], CultureInfo.InvariantCulture);  // 采集结束时间
            entity = CEntityManager.GetInstance().GetEntity(entityId);
            if (entity == null)
            {
                return;
            }
            // The local role gets only a UI event and no command; every other entity type gets a
            // timed command.
            if ((entity as CRole) != null)
            {
                Global.g_eventDispatcher.DispatchEvent(EEventID.RoleStartCollection);
                return;
            }
            CCollectionCmd cmd = CClassCacheManager.New<CCollectionCmd>();
            cmd.SetTime(collectionTime, endTime);
            // The command comes from the class pool, and its times are set before it is handed to
            // the entity's activity command manager.
            entity.GetActivityCmdMgr().Add(cmd, true);
        }

        private void _ResCollectionOver(IParam obj)
        {
            StaticParam.CNetworkByte netByte = obj as StaticParam.CNetworkByte;
            ResCollectionOver msg = MessageTools.deserialize<ResCollectionOver>((netByte.m_content as byte[]), netByte.m_len);
            int id = msg.collectionID;
            UnityEngine.Debug.Log(id);
            // Passes the collection id to the Lua function OpenCollectionDropWnd.
            LuaBrigde.GetInstance().CallLua("OpenCollectionDropWnd", id);
        }

        public void InitService()
        {
            // The server message ids are cast into the event id space, so network responses arrive
            // through the global dispatcher with this instance as their owner.
            Global.g_eventDispatcher.AddEventListener((EEventID)(EServerMsgLowID.ResStopCollection), _ResStopCollection, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)(EServerMsgLowID.ResCollection), _ResCollection, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)(EServerMsgLowID.ResCollectionOver), _ResCollectionOver, this);
        }

        public void UninitService()
        {
            // Removes every listener that was registered with this instance as owner, which covers
            // all three added in InitService.
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        }
    }
}
