/*
 * Turns events from the main NetworkManager instance into pooled RMessage objects on a
 * CrossThreadQueue, which a poller drains through GetMessage. The connect, disconnect and receive
 * callbacks, and AddMsg, each take a message from the mMsgCache pool, fill it and push it.
 * GetMessage peeks at the head and only shifts and recycles it when the caller's side (C# or Lua)
 * matches the message id. Building the singleton starts that NetworkManager before BeginConnect
 * registers the callbacks.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Net;
using UnityEngine;

public class MessageHandle {
    private static MessageHandle instance = null;

    public static MessageHandle GetInstance() {
        if (instance == null) {
            instance = new MessageHandle();
        }
        return instance;
    }

    /// <summary>
    /// MSG_CONNECT and MSG_DISCONNECT mark connection events, and NET_MSG_ID_MAX is the exclusive
    /// upper bound of that range.
    /// </summary>
    private enum MsgId {
        MSG_CONNECT = 1000,
        MSG_DISCONNECT = 1001,
        NET_MSG_ID_MAX = 1002,
    }

    private CrossThreadQueue m_Queue; //原始消息队列
    private string m_gameSocketKey;
    /// <summary>
    /// Set once a queue overflow has triggered a logout, so the logout fires only once;
    /// BeginConnect clears it.
    /// </summary>
    private bool m_notify;

    private Queue<RMessage> mMsgCache = new Queue<RMessage>();

    /// <summary>
    /// Reuses a pooled message when one is free and otherwise allocates one. The pool is touched
    /// only here and in recycleMsg, and both lock it.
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

    public MessageHandle() {
        m_Queue = new CrossThreadQueue();
        NetworkManager.GetInstance().StartNetworkManager();
    }

    public void BeginConnect(string ip, int port) {
        m_notify = false;
        NetworkManager.GetInstance().ConnectTo(ip, port, ConnectCallback, DisconnectCallback, ReceiveCallback);
    }

    #region network callback
    private void ConnectCallback(int code, string socketKey) {
        RMessage msg = _GetMsg();
        msg.MsgId = (int)MsgId.MSG_CONNECT;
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
        msg.MsgId = (int)MsgId.MSG_DISCONNECT;
        msg.RetCode = code;
        msg.Content = socketKey;
        msg.Type = 0;
        m_Queue.push(msg);

    }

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
    /// Queues an object payload. Type 2 is neither 0 nor BINARY_MSG, so the C# side of GetMessage
    /// returns Content itself.
    /// </summary>
    internal void AddMsg(int msgId, object obj, int len = 0) {
        RMessage msg = _GetMsg();
        msg.MsgId = msgId;
        msg.Type = 2;//获取消息的确切结构
        msg.Content = obj;
        msg.RetCode = 0;
        msg.Len = len;
        m_Queue.push(msg);
    }

    private bool _ToCSharp(int msgId) {
        // Routes on the hundreds digit. For 12105: 12105 / 100 = 121 and 121 % 10 = 1, so the
        // message goes to C#.
        return (msgId/100) % 10 == TO_CSHARP;
    }

    private bool _ToLua(int msgId) {
        // Lua takes hundreds digit 2 (for 3201: 32 % 10 = 2). It also takes the connection events
        // 1000 and 1001, whose hundreds digit is 0.
        return (msgId/100) % 10 == TO_LUA || (msgId >= (int)MsgId.MSG_CONNECT && msgId < (int)MsgId.NET_MSG_ID_MAX);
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
        // These defaults mean no message: id 0 and the shared empty array. If the head message
        // belongs to the other side, the call also returns the defaults and the message stays
        // queued.
        id = 0; code = 0; content = m_tmpContent; len = 0;
        RMessage message = m_Queue.peek();
        if (message == null) return;

        // With more than 2000 queued messages, the first call logs, drops the queue and dispatches
        // a Logout event. Every call made while the count stays over the limit returns the
        // defaults.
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
                    // Binary payloads go to the shared BinaryStreamReader instead of content, so
                    // the caller reads them from there.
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
            if (message.MsgId >= (int)MsgId.MSG_CONNECT && message.MsgId < (int)MsgId.NET_MSG_ID_MAX) {
                code = message.RetCode;
            } else if (message.Content != null) {
                // The as cast gives null for a payload that is not a byte[], such as an object
                // queued through AddMsg.
                content = message.Content as byte[];
                len = message.Len;
            }
            m_Queue.shift();
            recycleMsg(message);
        }
    }
}
