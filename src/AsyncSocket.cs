using System;
using System.Net.Sockets;

/// <summary>
/// TCP client of one NetworkManager.
///
/// Client to server frames are built by SendPackageProcessor (20-byte big-endian header: int32
/// Length = 20 + payload, int64 Times, int32 Magic, int32 MsgId, then the payload) and written here
/// as they come.
///
/// Server to client frame (all integers big-endian, no padding):
///   offset 0  int32  Length  bytes of the whole frame, header included: 9 + payload length
///   offset 4  int32  MsgId   message id
///   offset 8  byte   Type    1 = binary payload, read field by field through BinaryStreamReader
///                            (little-endian; a string is an Int16 length then UTF-8 bytes);
///                            0 (any other value) = protobuf-net payload, read with
///                            MessageTools.deserialize
///   offset 9  payload        Length - 9 bytes, possibly none
/// Frames follow each other on the stream and may be split or joined across reads. A Length below
/// 9 is a broken stream and closes the socket.
///
/// Ping: the client sends MsgId 998198 every 5 s with an 8-byte big-endian int64 payload, its own
/// clock in ms. The server answers with a frame of MsgId 998198, Type 0 and the same 8 bytes. That
/// reply is not handed on as it came: the receive callback gets a 4-byte int in this machine's byte
/// order, the round trip in ms (what PingWnd reads on EEventID.eEventNetWorkResponse). That array is
/// not pooled, since the dispatcher does not recycle 998198.
///
/// Threads: ConnectTo and CloseSocket run on the manager's processor thread, Send on its send
/// thread. A finished read is posted to the processor thread as a ReqReceiveDataHandler, where
/// NetworkManager._ThreadReceiveData calls OnReceiveFinish; that parses the frames, calls the
/// receive callback once per message with a pooled buffer (given back through RecycleBuffer; it
/// may be longer than the len passed with it) and starts the next read. The connect callback gets 0 on success or the SocketError code, and the
/// disconnect callback the SocketError code of the failure (0 when the server closed the stream or
/// CloseSocket(true) closed it); both get the socket key "address:port". Nothing is written under
/// the log path.
/// </summary>
public class AsyncSocket {
    private static readonly int HEAD_SIZE = 9;
    private static readonly int PING_MSG_ID = 998198;

    private NetworkManager m_network;
    private string m_address;
    private int m_port;
    private string m_key;

    private Socket m_socket;
    private volatile bool m_connected;
    private volatile bool m_closed;
    private object m_lock = new object();

    private Action<int, string> m_connectCallback;
    private Action<int, string> m_disconnectCallback;
    private Action<int, byte, byte[], string, int> m_receiveCallback;

    private byte[] m_recvBuffer = new byte[64 * 1024];
    private int m_recvSize;
    private NetCacheAlloctor m_allocator;

    public AsyncSocket(NetworkManager network, string address, int port, string logPath) {
        m_network = network;
        m_address = address;
        m_port = port;
        m_key = address + ":" + port;
        m_allocator = new NetCacheAlloctor();
        m_allocator.Init(512, 32, 32, 10);
    }

    public void ConnectTo(Action<int, string> connectCallback, Action<int, string> disconnectCallback, Action<int, byte, byte[], string, int> receiveCallback) {
        m_connectCallback = connectCallback;
        m_disconnectCallback = disconnectCallback;
        m_receiveCallback = receiveCallback;
        try {
            m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            m_socket.NoDelay = true;
            m_socket.BeginConnect(m_address, m_port, _OnConnect, null);
        }
        catch (Exception e) {
            _ConnectFailed(e);
        }
    }

    private void _OnConnect(IAsyncResult ar) {
        try {
            m_socket.EndConnect(ar);
        }
        catch (Exception e) {
            _ConnectFailed(e);
            return;
        }
        lock (m_lock) {
            if (m_closed) {
                return;
            }
            m_connected = true;
        }
        m_connectCallback(0, m_key);
        _BeginReceive();
    }

    private void _ConnectFailed(Exception e) {
        lock (m_lock) {
            if (m_closed) {
                return;
            }
            m_closed = true;
        }
        if (m_socket != null) {
            m_socket.Close();
        }
        m_connectCallback(_ErrorCode(e), m_key);
    }

    private void _BeginReceive() {
        try {
            m_socket.BeginReceive(m_recvBuffer, m_recvSize, m_recvBuffer.Length - m_recvSize, SocketFlags.None, _OnReceive, this);
        }
        catch (Exception e) {
            _Close(true, _ErrorCode(e));
        }
    }

    /// <summary>
    /// Socket thread: only hands the finished read to the processor thread.
    /// </summary>
    private void _OnReceive(IAsyncResult ar) {
        ReqReceiveDataHandler handler = HandlerCache.GetInstance().GetHandler(HandlerCache.HandlerType.REQ_RECEIVE) as ReqReceiveDataHandler;
        handler.SetParam(m_network, ar);
        m_network.NotifyThread(handler);
    }

    /// <summary>
    /// Processor thread. A read started by a socket this manager has since replaced is ignored.
    /// </summary>
    public void OnReceiveFinish(IAsyncResult ar) {
        if (ar.AsyncState != this || m_closed) {
            return;
        }
        int size;
        try {
            size = m_socket.EndReceive(ar);
        }
        catch (Exception e) {
            _Close(true, _ErrorCode(e));
            return;
        }
        if (size <= 0) {
            _Close(true, 0);
            return;
        }
        m_recvSize += size;

        int idx = 0;
        while (m_recvSize - idx >= HEAD_SIZE) {
            int length = _ReadInt32(m_recvBuffer, idx);
            if (length < HEAD_SIZE) {
                Report.ReportError("网络包长度错误: " + length);
                _Close(true, 0);
                return;
            }
            if (m_recvSize - idx < length) {
                // The rest of this frame has not arrived yet. The buffer grows when it is too small.
                if (length > m_recvBuffer.Length) {
                    Array.Resize(ref m_recvBuffer, length);
                }
                break;
            }
            int msgId = _ReadInt32(m_recvBuffer, idx + 4);
            byte type = m_recvBuffer[idx + 8];
            int len = length - HEAD_SIZE;
            if (msgId == PING_MSG_ID && len >= 8) {
                long sendTime = _ReadInt64(m_recvBuffer, idx + HEAD_SIZE);
                int ping = (int)(TimeUtils.currentMilliseconds(checkServer: false, haveMillSeconds: true) - sendTime);
                m_receiveCallback(msgId, type, BitConverter.GetBytes(ping), m_key, 4);
            }
            else {
                byte[] bytes = m_allocator.Alloc(len);
                Array.Copy(m_recvBuffer, idx + HEAD_SIZE, bytes, 0, len);
                m_receiveCallback(msgId, type, bytes, m_key, len);
            }
            idx += length;
        }
        if (idx > 0) {
            m_recvSize -= idx;
            Array.Copy(m_recvBuffer, idx, m_recvBuffer, 0, m_recvSize);
        }
        _BeginReceive();
    }

    /// <summary>
    /// Send thread. Blocks until every byte is written; without a connection the data is dropped.
    /// </summary>
    public void Send(byte[] buf, int size) {
        if (!IsConnect()) {
            return;
        }
        try {
            int sent = 0;
            while (sent < size) {
                sent += m_socket.Send(buf, sent, size - sent, SocketFlags.None);
            }
        }
        catch (Exception e) {
            _Close(true, _ErrorCode(e));
        }
    }

    public bool IsConnect() {
        return m_connected && !m_closed;
    }

    /// <summary>
    /// Closes the socket once. With notify, a connection that was up reports a disconnect.
    /// </summary>
    public void CloseSocket(bool notify) {
        _Close(notify, 0);
    }

    public void RecycleBuffer(byte[] buf) {
        m_allocator.Free(buf);
    }

    private void _Close(bool notify, int code) {
        bool wasConnected;
        lock (m_lock) {
            if (m_closed) {
                return;
            }
            m_closed = true;
            wasConnected = m_connected;
        }
        if (m_socket != null) {
            try {
                if (wasConnected) {
                    m_socket.Shutdown(SocketShutdown.Both);
                }
            }
            catch (SocketException) {
            }
            m_socket.Close();
        }
        if (notify && wasConnected && m_disconnectCallback != null) {
            m_disconnectCallback(code, m_key);
        }
    }

    private static int _ErrorCode(Exception e) {
        SocketException se = e as SocketException;
        return se != null ? (int)se.SocketErrorCode : (int)SocketError.SocketError;
    }

    private static int _ReadInt32(byte[] buf, int idx) {
        return (buf[idx] << 24) | (buf[idx + 1] << 16) | (buf[idx + 2] << 8) | buf[idx + 3];
    }

    private static long _ReadInt64(byte[] buf, int idx) {
        return ((long)(uint)_ReadInt32(buf, idx) << 32) | (uint)_ReadInt32(buf, idx + 4);
    }
}
