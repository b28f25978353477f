/*
 * Mirrors the main message handler for the other NetworkManager instance. Socket callbacks and
 * AddMsg fill RMessage objects from a locked pool and push them onto a CrossThreadQueue.
 * GetMessage hands the head message to C# or Lua according to its id. Connection events use ids
 * 1007 and 1008, which keeps them apart from the main connection's 1000 and 1001. Constructing it
 * starts the other NetworkManager, and BeginConnect resets the overflow flag and connects that
 * instance.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Net;
using UnityEngine;

public class OtherMsgHandler {
    private static OtherMsgHandler instance = null;

    public static OtherMsgHandler GetInstance() {
        if (instance == null) {
            instance = new OtherMsgHandler();
        }
        return instance;
    }

    /// <summary>
    /// NET_WORLD_MSG_ID_MAX is the exclusive end of the connection-event range [1007, 1009).
    /// </summary>
    private enum MsgId {
        MSG_WORLD_CONNECT = 1007,
        MSG_WORLD_DISCONNECT = 1008,
        NET_WORLD_MSG_ID_MAX = 1009,
    }

    private CrossThreadQueue m_Queue; //原始消息队列
    private string m_gameSocketKey;
    /// <summary>
    /// Guards the overflow logout so it is dispatched once per BeginConnect.
    /// </summary>
    private bool m_notify;

    private Queue<RMessage> mMsgCache = new Queue<RMessage>();

    public OtherMsgHandler() {
        m_Queue = new CrossThreadQueue();
        NetworkManager.GetOtherInstance().StartNetworkManager();
    }

    /// <summary>
    /// Takes a recycled message under the pool lock, or allocates one when the pool is empty;
    /// recycleMsg is the matching return.
    /// </summary>
    private RMessage _GetMsg() {
        RMessage msg = null;
        lock (mMsgCache) {
            if (mMsgCache.Count > 0) {
                msg = mMsgCache.Dequeue();
            }
        }
        if (msg == null) {
            msg = new RMessage();
        }
        return msg;
    }

    public void BeginConnect(string ip, int port) {
        m_notify = false;
        NetworkManager.GetOtherInstance().ConnectTo(ip, port, ConnectCallback, DisconnectCallback, ReceiveCallback);
    }

    #region network callback
    private void ConnectCallback(int code, string socketKey) {
        RMessage msg = _GetMsg();
        msg.MsgId = (int)MsgId.MSG_WORLD_CONNECT;
        msg.RetCode = code;
        msg.Content = socketKey;
        msg.Type = 0;
        m_Queue.push(msg);
    }

    private void recycleMsg(RMessage rMsg) {
        if (rMsg != null) {
            lock (mMsgCache) {
                mMsgCache.Enqueue(rMsg);
            }
        }
    }

    // =============================================================

    private void DisconnectCallback(int code, string socketKey) {
        RMessage msg = _GetMsg();
        msg.MsgId = (int)MsgId.MSG_WORLD_DISCONNECT;
        msg.RetCode = code;
        msg.Content = socketKey;
        msg.Type = 0;
        m_Queue.push(msg);
    }

    /// <summary>
    /// Type comes from the socket layer. A value of 1 (BINARY_MSG) makes the C# side load the bytes
    /// into BinaryStreamReader.
    /// </summary>
    private void ReceiveCallback(int msgId, byte type, byte[] bytes, string socketKey, int len) {
        RMessage msg = _GetMsg();
        msg.MsgId = msgId;
        msg.Type = type;
        msg.Content = bytes;
        msg.RetCode = 0;
        msg.Len = len;
        m_Queue.push(msg);
    }

    #endregion
    /// <summary>
    /// Unlike the main handler's AddMsg, len has no default value here.
    /// </summary>
    internal void AddMsg(int msgId, object obj, int len) {
        RMessage msg = _GetMsg();
        msg.MsgId = msgId;
        msg.Type = 2;//获取消息的确切结构
        msg.Content = obj;
        msg.RetCode = 0;
        msg.Len = len;
        m_Queue.push(msg);
    }

    private bool _ToCSharp(int msgId) {
        return (msgId/100) % 10 == TO_CSHARP;
    }

    private bool _ToLua(int msgId) {
        // 1007 / 100 = 10 and 10 % 10 = 0, so the world connection events need the explicit range
        // test to reach Lua.
        return (msgId/100) % 10 == TO_LUA || (msgId >= (int)MsgId.MSG_WORLD_CONNECT && msgId < (int)MsgId.NET_WORLD_MSG_ID_MAX);
    }

    public void Clear() {
        m_Queue.destroy();
    }

    public int GetQueueLength() {
        return m_Queue.length();
    }

    private static byte[] m_tmpContent = new byte[0];
    private static int TO_CSHARP = 1, TO_LUA = 2;
    private static int BINARY_MSG = 1;//二进制数据
    public void GetMessage(out int id, out int code, out object content, out int len, bool toSharp) {
        id = 0; code = 0; content = m_tmpContent; len = 0;
        // Only the head is examined. If it belongs to the other side, this call returns the
        // defaults and leaves it queued.
        RMessage message = m_Queue.peek();
        if (message == null) return;

        // With more than 2000 pending messages, the first call logs, destroys the queue and raises
        // a Logout event. Later calls return the defaults while the count stays high.
        if (m_Queue.length() > 2000) {
            if (!m_notify) {
                Debuger.Log("网络消息太多，退出:" + m_Queue.length());
                m_notify = true;
                m_Queue.destroy();
                Tower.StaticParam.sLogoutParam.languageId = 102020;
                Tower.Global.g_eventDispatcher.DispatchEvent(Tower.EEventID.Logout, Tower.StaticParam.sLogoutParam);
            }
            return;
        }

        if (toSharp) {
            if (_ToCSharp(message.MsgId)) {
                id = message.MsgId;
                if (message.Type == BINARY_MSG) {
                    BinaryStreamReader.Singleton.SetBytes(message.Content as byte[], 0, message.Len);
                }
                else if (message.Content != null) {
                    content = message.Content;
                    len = message.Len;
                }
                m_Queue.shift();
                recycleMsg(message);
            }
        } else if (_ToLua(message.MsgId)) {
            id = message.MsgId;
            // Connection events give Lua only the return code; the socket key in Content is not
            // passed on.
            if (message.MsgId >= (int)MsgId.MSG_WORLD_CONNECT && message.MsgId < (int)MsgId.NET_WORLD_MSG_ID_MAX) {
                code = message.RetCode;
            } else if (message.Content != null) {
                content = message.Content as byte[];
                len = message.Len;
            }
            m_Queue.shift();
            recycleMsg(message);
        }
    }
}
