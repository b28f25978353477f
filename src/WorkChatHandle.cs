/*
 * Buffers chat socket events from NetworkManager's chat instance in a CrossThreadQueue and hands
 * them out one at a time to C# or Lua on request. Connect, disconnect and receive callbacks, plus
 * AddMsg, wrap each event in an RMessage taken from a locked recycle pool and push it onto the
 * queue. GetMessage peeks the head, routes it by the hundreds digit of its id, and removes and
 * recycles it only when the requesting side owns it, so a message for the other side stays at the
 * head until that side asks. A backlog above 2000 messages clears the queue and dispatches a
 * Logout event.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Tower;
using Net = Assets.Scripts.Net;

//聊天socket消息的处理队列
public class WorkChatHandle
{
    private static WorkChatHandle instance = null;
    /// <summary>
    /// Default content returned when the head message supplies none.
    /// </summary>
    private static byte[] m_tmpContent = new byte[0];
    private static int TO_CSHARP = 1;      //发给C#的消息
    private static int TO_LUA = 2;         //发给Lua的消息
    private static int BINARY_MSG = 1;     //二进制协议

    /// <summary>
    /// 1010 and 1011 are connect and disconnect events generated locally by the callbacks below,
    /// not received from the server.
    /// </summary>
    private enum MsgId : int
    {
        MSG_CHATWORLD_CONNECT = 1010,
        MSG_CHATWORLD_DISCONNECT = 1011,
        NET_CHHAWORLD_MSG_ID_MAX = 1012,
    }

    private CrossThreadQueue m_Queue;      //网络消息队列
    private string m_gameSocketKey;

    /// <summary>
    /// Set once the backlog logout has fired so it is not repeated; BeginConnect resets it.
    /// </summary>
    bool m_notify = false;

    /// <summary>
    /// Pool of spent RMessage objects, locked because callbacks and GetMessage may touch it from
    /// different threads.
    /// </summary>
    Queue<Net.RMessage> mMsgCache = new Queue<Net.RMessage>();

    /// <summary>
    /// Constructing also starts the chat network manager; GetInstance creates the shared instance
    /// on first use.
    /// </summary>
    public WorkChatHandle()
    {
        m_Queue = new CrossThreadQueue();
        NetworkManager.GetChatInstance().StartNetworkManager();
	}

    public static WorkChatHandle GetInstance()
    {
        if (instance == null)
            instance = new WorkChatHandle();
        return instance;
    }

    /// <summary>
    /// Reuses a pooled message when one exists, otherwise allocates; callers overwrite the fields
    /// they use.
    /// </summary>
    Net.RMessage _GetMsg()
    {
        Net.RMessage msg = null;
        lock (mMsgCache)
        {
            if (mMsgCache.Count > 0)
            {
                msg = mMsgCache.Dequeue();
            }
        }
        if (msg == null)
        {
            msg = new Net.RMessage();
        }
        return msg;
    }

    //主动连接服务器
    public void BeginConnect(string ip, int port)
    {
        m_notify = false;
        NetworkManager.GetChatInstance().ConnectTo(ip, port, ConnectCallback, DisconnectCallback, ReceiveCallback);
    }
    //主动请求断开服务器
    public void CloseSocket()
    {
        NetworkManager.GetChatInstance().CloseSocket();
    }
    //主动连接服务器回调
    private void ConnectCallback(int code, string socketKey)
    {
        Net.RMessage msg = _GetMsg();
        msg.MsgId = (int)MsgId.MSG_CHATWORLD_CONNECT;
        msg.RetCode = code;
        // The socket key travels as Content and the result code as RetCode; GetMessage passes only
        // the code on to Lua.
        msg.Content = socketKey;
        msg.Type = (byte)MSG_TYPE_PROTOCOL.MSG_1_BYTE;
        m_Queue.push(msg);
    }

    void recycleMsg(Net.RMessage rMsg)
    {
        if (rMsg != null)
        {
            lock (mMsgCache)
            {
                mMsgCache.Enqueue(rMsg);
            }
        }
    }

    //断开服务器回调
    private void DisconnectCallback(int code, string socketKey)
    {
        Net.RMessage msg = _GetMsg();
        msg.MsgId = (int)MsgId.MSG_CHATWORLD_DISCONNECT;
        msg.RetCode = code;
        msg.Content = socketKey;
        msg.Type = (byte)MSG_TYPE_PROTOCOL.MSG_1_BYTE;
        m_Queue.push(msg);
    }
    //收到网络消息回调
    private void ReceiveCallback(int msgId, byte type, byte[] bytes, string socketKey, int len)
    {
        Net.RMessage msg = _GetMsg();
        msg.MsgId = msgId;
        msg.Type = type;
        msg.Content = bytes;
        msg.RetCode = 0;
        msg.Len = len;
        m_Queue.push(msg);
    }

	internal void AddMsg(int msgId, object obj, int len)
	{
		Net.RMessage msg = _GetMsg();
        msg.MsgId = msgId;
        msg.Type = (byte)MSG_TYPE_PROTOCOL.MSG_XML_BINARY;
        msg.Content = obj;
		msg.RetCode = 0;
		msg.Len = len;
		m_Queue.push(msg);
	}
	//判断消息是否要给C#
    private bool _ToCSharp(int msgId)
    {
        // Uses the hundreds digit: 1105 / 100 = 11, 11 % 10 = 1, so C#; 1205 gives 2, so Lua.
        return (msgId / 100 % 10) == TO_CSHARP;
    }
    //判断消息是否要给Lua
    private bool _ToLua(int msgId)
    {
        // 1010 gives 10 % 10 = 0, so without the 1007 to 1011 range the connect and disconnect
        // events would reach neither side.
        return (msgId / 100 % 10) == TO_LUA || (msgId >= 1007 && msgId < (int)MsgId.NET_CHHAWORLD_MSG_ID_MAX);
    }
    //清除消息队列
    public void Clear()
    {
        m_Queue.destroy();
    }

    public int GetQueueLength()
    {
        return this.m_Queue.length();
    }
    //返回一条网络消息,返回msgId为0则当前没有消息
    public void GetMessage(out int id, out int code, out object content, out int len, bool toSharp)
    {
        id = 0;
        code = 0;
		content = m_tmpContent;
        len = 0;
        Net.RMessage msg = m_Queue.peek();
        if (msg == null)
            return;

        //检查消息是否存积太多，消息不应存超过2000条
        if (m_Queue.length() > 2000)
        {
            if (!m_notify)
            {
                Debuger.Log("网络消息太多，退出:" + m_Queue.length());
                m_notify = true;
                m_Queue.destroy();

                StaticParam.sLogoutParam.languageId = 102020;
                Global.g_eventDispatcher.DispatchEvent(EEventID.Logout, StaticParam.sLogoutParam);
            }
            // While the backlog stays above 2000, later calls keep returning no message.
            return;
        }

        if (toSharp)
		{		//将消息发给C#
			if (_ToCSharp(msg.MsgId)) {
				id = msg.MsgId;
				// Binary payloads are loaded into the shared BinaryStreamReader for the C# handler
				// instead of being returned, so content stays the default.
				if (msg.Type == BINARY_MSG) {
					BinaryStreamReader.Singleton.SetBytes(msg.Content as byte[], 0, msg.Len);
				} else {
					if (msg.Content != null) {
						content = msg.Content;
                        len = msg.Len;
					}
				}
				// Removed only after its data is copied out, then returned to the pool for reuse.
				m_Queue.shift();
				recycleMsg(msg);
			}
		}
		else
		{		//将消息发给Lua
			if(_ToLua(msg.MsgId)) {
				id = msg.MsgId;
				// Connect and disconnect events pass only their result code to Lua; others pass
				// the byte payload and its length.
				if (msg.MsgId >= (int)MsgId.MSG_CHATWORLD_CONNECT && msg.MsgId < (int)MsgId.NET_CHHAWORLD_MSG_ID_MAX) 
				{
					code = msg.RetCode;
				} else {
					if (msg.Content != null) {
					    content = msg.Content  as byte[];
                        len = msg.Len;
					}
				}
				m_Queue.shift();
				recycleMsg(msg);
			}
		}
    }
}
