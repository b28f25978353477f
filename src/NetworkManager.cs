/*
 * Owns one socket plus a NetworkProcessor worker and a SendPackageProcessor, and offers three
 * lazily built instances: main, other and chat. Connect and close requests are wrapped in pooled
 * HandlerCache handlers and submitted to the worker, and those handlers call back into the _Thread
 * methods. Outgoing messages go to the send processor, which frames them and calls Send.
 * StartNetworkManager must run before ConnectTo or CloseSocket, because NotifyThread drops
 * handlers while the worker is not running.
 */
using System;
using System.Net.Sockets;

//网络层
using UnityEngine;
public class NetworkManager {
    private NetworkProcessor m_processor; //消息派发
    private SendPackageProcessor m_sendProcessor;
    private AsyncSocket m_socket; //只有一个SOCKET
    /// <summary>
    /// Static, so all three instances share it, and each StartNetworkManager call overwrites it.
    /// </summary>
    private static string m_logPath;
    private static NetworkManager m_instance = null;
    private static NetworkManager _other;
    private static NetworkManager _chat;
    public NetworkManager() {
        m_processor = new NetworkProcessor(this);
        m_sendProcessor = new SendPackageProcessor(this);
    }

    public static NetworkManager GetInstance() {
        if (m_instance == null) {
            m_instance = new NetworkManager();
        }
        return m_instance;
    }

    public static NetworkManager GetOtherInstance() {
		if (_other == null) {
			_other = new NetworkManager();
		}
		return _other;
    }

    public static NetworkManager GetChatInstance() {
        if(_chat == null) {
            _chat = new NetworkManager();
        }
        return _chat;
    }

    /// <summary>
    /// iOS uses the temporary cache path; every other platform uses the persistent data path.
    /// </summary>
    public static string getAppliactionPath() {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            return Application.temporaryCachePath;
        } else {
            return Application.persistentDataPath;
        }
    }

    //-------------------------------------
    //调用线程：--MASTER
    //功能：启动网络管理器
    public void StartNetworkManager() {
		m_logPath = NetworkManager.getAppliactionPath() ;
        m_processor.start();
        m_sendProcessor.start();
    }

    //--------------------------------------
    //线程通知
    public void NotifyThread(Handler handler) {
        if (m_processor.running()) {
            m_processor.submit(handler);
        }
    }
    //--------------------------------------
    //告诉网络管理器，准备连接某个远程主机
    public void ConnectTo(string address, int port, Action<int, string> connectCallback, Action<int, string> disconnectCallback, Action<int, byte, byte[], string, int> receiveCallback) {
        ReqConnectToServerHandler handler = HandlerCache.GetInstance().GetHandler(HandlerCache.HandlerType.REQ_CONNECT) as ReqConnectToServerHandler;
        handler.SetParam(this, address, port, connectCallback, disconnectCallback, receiveCallback);
        NotifyThread(handler);
    }

    public void SendToGame(int msgId, byte[] content)
    {
        // While the role is in the world, game messages go through the other instance instead of
        // this one.
        if (Tower.CRole.GetInstance().isInWorld())
            GetOtherInstance().SendTo(msgId, content.Length, content);
        else
            this.SendTo(msgId, content.Length, content);
    }


    //--------------------------------------
    //通知网络管理器，通过已经建立的SOCKET，发送数据
    public void SendTo(int msgId, int len, byte[] content) {
        // Unlike connect and close requests, sends skip NotifyThread and go straight to the send
        // processor's queue.
        ReqSendToServerHandler handler = HandlerCache.GetInstance().GetHandler(HandlerCache.HandlerType.REQ_SEND) as ReqSendToServerHandler;
        handler.SetParam(this, msgId, len, content);
        m_sendProcessor.submit(handler);
    }

    //---------------------------------------------
    public void CloseSocket() {
        ReqCloseSocketHandler handler = HandlerCache.GetInstance().GetHandler(HandlerCache.HandlerType.REQ_CLOSE) as ReqCloseSocketHandler;
        handler.SetParam(this);
        NotifyThread(handler);
    }

    public void StopNetworkManager() {
        // Stops both processors, then closes the socket on the calling thread and clears the
        // HandlerCache, which is one singleton shared by every instance.
        m_processor.stop(false);
        m_sendProcessor.stop(false);
        _ThreadCloseSocket();
        HandlerCache.GetInstance().Clear();
    }

    public bool IsConnect() {
        return m_socket.IsConnect();
    }
    //---------------------------------

    private void ReportError(string str) {
        Report.ReportError(str);
    }

    internal void _ThreadHandleConnectTo(string address, int port, Action<int, string> connectCallback, Action<int, string> disconnectCallback, Action<int, byte, byte[], string, int> receiveCallback) {
        // Any previous socket is closed with false (the explicit close path passes true) and then
        // replaced. Each connect therefore uses a fresh AsyncSocket bound to this manager and the
        // current log path.
        if (m_socket != null) {
            m_socket.CloseSocket(false);
            m_socket = null;
        }
        if (m_socket == null) {
            m_socket = new AsyncSocket(this, address, port, m_logPath);

        }
        m_socket.ConnectTo(connectCallback, disconnectCallback, receiveCallback);
    }

    internal void _ThreadCloseSocket() {
        if (m_socket != null) {
            m_socket.CloseSocket(true);
        }
    }

    internal void _ThreadReceiveData(IAsyncResult ar) {
        // Stamping the receive time first resets the worker's 180-second heartbeat check on every
        // receive.
        SetHeartBeat(TimeUtils.currentMilliseconds(checkServer: false, haveMillSeconds: true));
        m_socket.OnReceiveFinish(ar);

    }

    internal static string getLogPath() {
        return m_logPath;
    }
    public void RecycleBuffer(byte[] buf) {
        if (m_socket != null) {
            m_socket.RecycleBuffer(buf);
        }
    }

    /// <summary>
    /// The send processor calls this with its batch buffer; the call does nothing when no socket
    /// has been created.
    /// </summary>
    internal void Send(byte[] buffer, int size) {
        if (m_socket != null) {
            m_socket.Send(buffer, size);
        }
    }

    private enum RequestType {
        ASK_CONNECT = 0,
        ASK_SEND = 1,
        ASK_CLOSE_SOCKET = 2,

        RES_CONNECT = 3,
        RES_DISCONNECT = 4,
        RES_RECEIVE,
        RES_SENDTO,
        RES_RECEIVE_DATA
    }

    /// <summary>
    /// Forwarded to the worker, where a value of 0 turns the heartbeat check off.
    /// </summary>
    internal void SetHeartBeat(long times) {
        m_processor.SetHeartBeat(times);
    }
}
