/*
 * Tests the world connection end to end over real sockets. ConnectWorld starts the network
 * threads, connects to a loopback listener and waits for the connect event; Disconnect closes the
 * far end and drains the disconnect event. In between, tests write server frames with ServerFrame
 * and read client frames with ReadClientFrame. Both directions are big-endian but shaped
 * differently: server frames have a 9-byte header, client frames a 20-byte one with a send time
 * and a counter-based magic. Incoming messages share one queue, read through GetMessage for C# or
 * for Lua, whose length WaitForQueue polls.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Tower;
using Xunit;

// The far end is a TcpListener on loopback; the client is the world connection (OtherMsgHandler and
// NetworkManager.GetOtherInstance), joined as CMapService joins it on ResWorldServerInfo.
public class NetworkTests
{
    /// <summary>
    /// Ids used across the tests. Routing follows the hundreds digit, so ToCSharp (1031101, digit
    /// 1) goes to C# and ToLua (1001201, digit 2) goes to Lua. WorldConnect and WorldDisconnect are
    /// the ids queued when the world connection opens and closes.
    /// </summary>
    const int Ping = 998198, ToCSharp = 1031101, ToLua = 1001201, WorldConnect = 1007, WorldDisconnect = 1008;

    [Fact]
    public void SentMessagesBecomeBigEndianFramesAndALargeOneArrivesWhole()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        Socket server = null;
        try
        {
            server = ConnectWorld(listener);
            byte[] small = { 1, 2, 3 };
            // A 251-byte repeating pattern, so a chunk out of place or repeated would change the
            // bytes compared.
            byte[] large = Enumerable.Range(0, 20000).Select(i => (byte)(i % 251)).ToArray();
            long before = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            // What SendToGame does while the role is in the world (CRole needs the tables, so not here).
            NetworkManager.GetOtherInstance().SendTo(1032101, small.Length, small);
            NetworkManager.GetOtherInstance().SendTo(1032102, large.Length, large);

            var frames = new List<(int length, long time, int magic, int id, byte[] payload)>();
            // Pings may come between the two frames, so reading continues until two non-ping
            // frames are in hand, with five frames at most.
            while (frames.Count(f => f.id != Ping) < 2 && frames.Count < 5)
                frames.Add(ReadClientFrame(server));
            var got = frames.Where(f => f.id != Ping).ToArray();
            // Length counts the 20-byte header: 20 + 3 = 23, and 20 + 20000 = 20020.
            Assert.Equal((23, 1032101), (got[0].length, got[0].id));
            // The header's time is the client's clock in ms when it sends, so it falls between
            // before and now.
            Assert.InRange(got[0].time, before, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
            Assert.Equal(small, got[0].payload);
            Assert.Equal((20020, 1032102), (got[1].length, got[1].id));
            Assert.Equal(large, got[1].payload);
            // Magic = counter ^ (988 << 16) ^ Length, the counter rising by one a frame, pings included.
            int[] counters = frames.Select(f => f.magic ^ (988 << 16) ^ f.length).ToArray();
            Assert.Equal(Enumerable.Range(counters[0], counters.Length), counters);
        }
        finally
        {
            Disconnect(server, listener);
        }
    }

    [Fact]
    public void ServerFramesSplitAcrossWritesAreReassembledAndRoutedByTheHundredsDigit()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        Socket server = null;
        try
        {
            server = ConnectWorld(listener);
            OtherMsgHandler handle = OtherMsgHandler.GetInstance();
            byte[] big = Enumerable.Range(0, 100000).Select(i => (byte)(i % 251)).ToArray();
            // The first frame is 9 + 4 = 13 bytes, with type 1 and 12345 as four BitConverter
            // bytes for its payload. The second carries 100000 bytes for Lua with type 0.
            byte[] data = ServerFrame(ToCSharp, 1, BitConverter.GetBytes(12345)).Concat(ServerFrame(ToLua, 0, big)).ToArray();
            // Written in three pieces of 3 bytes, 13 bytes and the rest. The first ends inside the
            // length field, and the second ends at byte 16, three bytes into the second frame's
            // header, so both a length and a header are split across reads. The sleeps keep the
            // pieces apart.
            server.Send(data, 0, 3, SocketFlags.None);
            Thread.Sleep(30);
            server.Send(data, 3, 13, SocketFlags.None);
            Thread.Sleep(30);
            server.Send(data, 16, data.Length - 16, SocketFlags.None);
            WaitForQueue(2);

            // Both frames share one queue. With the C# message at its head, asking for Lua gives
            // id 0 and takes nothing, which keeps the count right for the later takes.
            Assert.Equal(0, Take(handle, false).id);
            var cs = Take(handle, true);
            Assert.Equal(ToCSharp, cs.id);
            // The C# message's payload is read through BinaryStreamReader.Singleton; it is exactly
            // four bytes, so a second read hits the end of the stream.
            Assert.Equal(12345, BinaryStreamReader.Singleton.ReadInt32());
            Assert.Throws<EndOfStreamException>(() => BinaryStreamReader.Singleton.ReadInt32());
            // The head is now the Lua message, so the C# side gets 0.
            Assert.Equal(0, Take(handle, true).id);
            var lua = Take(handle, false);
            Assert.Equal((ToLua, big.Length), (lua.id, lua.len));
            // content may be longer than the message, so only len bytes are compared.
            Assert.Equal(big, ((byte[])lua.content).Take(lua.len));
        }
        finally
        {
            Disconnect(server, listener);
        }
    }

    [Fact]
    public void ThePingEchoReachesCSharpAsNetWorkResponseWithTheRoundTrip()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        Socket server = null;
        try
        {
            server = ConnectWorld(listener);
            // The client pings every 5 s, its own clock in ms, big-endian.
            var ping = ReadClientFrame(server);
            Assert.Equal((Ping, 8), (ping.id, ping.payload.Length));
            Assert.InRange(BinaryPrimitives.ReadInt64BigEndian(ping.payload), ping.time - 1000, ping.time);
            // The echo waits 50 ms, which sets the lower bound of the round trip asserted below.
            Thread.Sleep(50);
            server.Send(ServerFrame(Ping, 0, ping.payload));
            WaitForQueue(1);

            var echo = Take(OtherMsgHandler.GetInstance(), true);
            Assert.Equal(EEventID.eEventNetWorkResponse, (EEventID)echo.id);
            // The echo is handed to C# as a 4-byte int holding the round trip in ms.
            Assert.Equal(4, echo.len);
            Assert.InRange(BitConverter.ToInt32((byte[])echo.content, 0), 50, 5000);
        }
        finally
        {
            Disconnect(server, listener);
        }
    }

    [Fact]
    public void OverTwoThousandQueuedTheQueueIsDroppedAndLogoutDispatchedOncePerConnection()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        Socket server = null;
        int logouts = 0;
        Global.g_eventDispatcher.AddEventListener(EEventID.Logout, p => logouts++, this);
        try
        {
            server = ConnectWorld(listener);
            OtherMsgHandler handle = OtherMsgHandler.GetInstance();
            // 2000 queued messages are all kept; one is taken, leaving 1999.
            server.Send(ServerFrames(2000));
            WaitForQueue(2000);
            Assert.Equal(ToCSharp, Take(handle, true).id);

            server.Send(ServerFrames(2));
            // Two more make 2001, which is over the limit: the next take gives 0, empties the
            // queue and dispatches Logout once with languageId 102020.
            WaitForQueue(2001);
            Assert.Equal(0, Take(handle, true).id);
            Assert.Equal((0, 1, 102020), (handle.GetQueueLength(), logouts, StaticParam.sLogoutParam.languageId));

            // A second overflow on the same connection leaves the 2001 messages queued and
            // dispatches no second Logout.
            server.Send(ServerFrames(2001));
            WaitForQueue(2001);
            Assert.Equal(0, Take(handle, true).id);
            Assert.Equal((2001, 1), (handle.GetQueueLength(), logouts));
        }
        finally
        {
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
            Disconnect(server, listener);
        }
    }

    // The processor thread checks the last receipt each time it idles (every 100 ms at the most)
    // against the wall clock; the receipt is moved back here as a received frame stamps it.
    [Fact]
    public void WithNothingReceivedFor180SecondsTheConnectionIsClosed()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        Socket server = null;
        // SetHeartBeat is not public, so it is reached by reflection; if it is renamed, the lookup
        // gives null and Invoke fails.
        MethodInfo setHeartBeat = typeof(NetworkManager).GetMethod("SetHeartBeat", BindingFlags.NonPublic | BindingFlags.Instance);
        try
        {
            server = ConnectWorld(listener);
            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            // 175 s ago is under the 180 s limit. 300 ms lets the idle check run at least twice,
            // and the connection must survive.
            setHeartBeat.Invoke(NetworkManager.GetOtherInstance(), new object[] { now - 175000 });
            Thread.Sleep(300);
            Assert.True(NetworkManager.GetOtherInstance().IsConnect());

            // 181 s ago is past the limit: the connection closes and queues WorldDisconnect for
            // Lua with code 0.
            setHeartBeat.Invoke(NetworkManager.GetOtherInstance(), new object[] { now - 181000 });
            WaitForQueue(1);
            var closed = Take(OtherMsgHandler.GetInstance(), false);
            Assert.Equal((WorldDisconnect, 0), (closed.id, closed.code));
            Assert.False(NetworkManager.GetOtherInstance().IsConnect());
        }
        finally
        {
            Disconnect(server, listener);
        }
    }

    // As the game joins it: CMapService's listeners take the two messages as GameManagerInCS
    // dispatches them; while the role is in the world, SendToGame sends over the world connection.
    [Fact]
    public void ResWorldServerInfoOpensTheWorldConnectionAndResLeaveWorldServerClosesIt()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        Socket server = null;
        // The role's making reads the tables and the shared parameters.
        Data.Containers.GameDataManager.Instance.loadAll();
        StaticParam.Initialize();
        CMapService.GetInstance().InitService();
        try
        {
            // Connects through the game's own path: the dispatched ResWorldServerInfo makes
            // CMapService open the world connection, in place of BeginConnect.
            server = ConnectWorld(listener, port => Dispatch(EEventID.ResWorldServerInfo, new Message.ResWorldServerInfo { ip = "127.0.0.1", port = port }));
            Assert.True(CRole.GetInstance().isInWorld());
            NetworkManager.GetInstance().SendToGame(1032101, new byte[] { 7 });
            var sent = ReadClientFrame(server);
            // A ping that went out before the message is skipped; one skip is enough since pings
            // come 5 s apart.
            if (sent.id == Ping) sent = ReadClientFrame(server);
            Assert.Equal((1032101, 7), (sent.id, (int)sent.payload.Single()));

            Dispatch(EEventID.ResLeaveWorldServer, new Message.ResLeaveWorldServer());
            Assert.False(CRole.GetInstance().isInWorld());
            WaitForQueue(1);
            Assert.Equal(WorldDisconnect, Take(OtherMsgHandler.GetInstance(), false).id);
        }
        finally
        {
            // Undone so later tests see no service listeners, no role in the world and no open
            // connection.
            CMapService.GetInstance().UninitService();
            CRole.GetInstance().setInWorld(false);
            Disconnect(server, listener);
        }
    }

    /// <summary>
    /// Hands the message to listeners the way the game does: it is serialized into the shared
    /// StaticParam.NetowrkByte and dispatched, then the content is cleared so the buffer does not
    /// keep the bytes. The listeners run during DispatchEvent, which is why callers can assert
    /// straight after.
    /// </summary>
    static void Dispatch<T>(EEventID id, T msg) where T : ProtoBuf.IExtensible
    {
        byte[] bytes = MessageTools.Serialize(msg);
        StaticParam.NetowrkByte.m_content = bytes;
        StaticParam.NetowrkByte.m_len = bytes.Length;
        Global.g_eventDispatcher.DispatchEvent(id, StaticParam.NetowrkByte);
        StaticParam.NetowrkByte.m_content = null;
    }

    // Connects the world connection to the listener (BeginConnect, or connect given the port) and
    // takes its connect event (1007); a disconnect left by an earlier connection may come first.
    static Socket ConnectWorld(TcpListener listener, Action<int> connect = null)
    {
        Environment.SetEnvironmentVariable("GAME_RUN_DIR", Path.Combine(Path.GetTempPath(), "net-" + Guid.NewGuid().ToString("N")));
        listener.Start();
        OtherMsgHandler handle = OtherMsgHandler.GetInstance();
        // The launcher's teardown (StartTests) stops these threads without waiting for them; their
        // last round ends before they are started again.
        Thread.Sleep(150);
        NetworkManager.GetOtherInstance().StartNetworkManager();
        // Cleared after the threads start, dropping anything an earlier test left queued.
        handle.Clear();
        (connect ?? (port => handle.BeginConnect("127.0.0.1", port)))(((IPEndPoint)listener.LocalEndpoint).Port);
        // Accepting after the connect has started still works: the listener holds the pending
        // connection.
        Task<Socket> accept = listener.AcceptSocketAsync();
        Assert.True(accept.Wait(5000));
        // 7 s exceeds the 5 s ping period, so a read never times out while the client is merely
        // idle, yet a stalled test fails instead of hanging.
        accept.Result.ReceiveTimeout = 7000;
        var msg = (id: 0, code: 0);
        // Polls up to 500 times, 10 ms apart, passing over a disconnect left by an earlier
        // connection until the connect event comes.
        for (int i = 0; i < 500 && msg.id != WorldConnect; i++)
        {
            var m = Take(handle, false);
            msg = (m.id, m.code);
            if (msg.id != WorldConnect) Thread.Sleep(10);
        }
        Assert.Equal((WorldConnect, 0), msg);
        return accept.Result;
    }

    // Closes the far end; the client then queues its disconnect event (1008), taken here.
    static void Disconnect(Socket server, TcpListener listener)
    {
        // Cleared first so the loop below looks only at what the close causes.
        OtherMsgHandler.GetInstance().Clear();
        server?.Close();
        listener.Stop();
        // With no server the connection was never made, so there is no disconnect to wait for.
        for (int i = 0; i < 200 && server != null && Take(OtherMsgHandler.GetInstance(), false).id != WorldDisconnect; i++)
            Thread.Sleep(10);
        Environment.SetEnvironmentVariable("GAME_RUN_DIR", null);
    }

    static void WaitForQueue(int count)
    {
        for (int i = 0; i < 500 && OtherMsgHandler.GetInstance().GetQueueLength() < count; i++)
            Thread.Sleep(10);
        // Asserted exactly, so more messages than expected fail as well.
        Assert.Equal(count, OtherMsgHandler.GetInstance().GetQueueLength());
    }

    static (int id, int code, object content, int len) Take(OtherMsgHandler handle, bool toSharp)
    {
        handle.GetMessage(out int id, out int code, out object content, out int len, toSharp);
        return (id, code, content, len);
    }

    // Server to client: int32 Length = 9 + payload, int32 MsgId, byte Type, payload (AsyncSocket).
    static byte[] ServerFrame(int id, byte type, byte[] payload)
    {
        byte[] frame = new byte[9 + payload.Length];
        // The length includes the header itself: a 4-byte payload gives 13.
        BinaryPrimitives.WriteInt32BigEndian(frame, frame.Length);
        BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(4), id);
        frame[8] = type;
        payload.CopyTo(frame, 9);
        return frame;
    }

    static byte[] ServerFrames(int count)
    {
        // Each frame is 9 bytes: an empty payload with type 0.
        return Enumerable.Range(0, count).SelectMany(i => ServerFrame(ToCSharp, 0, new byte[0])).ToArray();
    }

    static (int length, long time, int magic, int id, byte[] payload) ReadClientFrame(Socket server)
    {
        // The header holds an int32 length, an int64 send time, an int32 magic and an int32 id;
        // the payload is length - 20 bytes.
        byte[] head = ReadExactly(server, 20);
        int length = BinaryPrimitives.ReadInt32BigEndian(head);
        return (length, BinaryPrimitives.ReadInt64BigEndian(head.AsSpan(4)), BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(12)),
            BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(16)), ReadExactly(server, length - 20));
    }

    static byte[] ReadExactly(Socket server, int count)
    {
        byte[] buf = new byte[count];
        for (int got = 0; got < count; )
        {
            // Receive may return fewer bytes than asked, hence the loop; 0 means the client
            // closed, and a timeout throws.
            int n = server.Receive(buf, got, count - got, SocketFlags.None);
            Assert.True(n > 0);
            got += n;
        }
        return buf;
    }
}
