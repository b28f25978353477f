using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Data.Beans;
using Data.Containers;
using LuaInterface;
using Message;
using ProtoBuf;
using Tower;
using UnityEngine;
using Xunit;

// What the tests of the game share: a run with the shipped tables loaded, rows added to them for a
// test; the role (PLAYER_INFO, skill "1001+1", camp 1, 1000 HP) entering a map; the server's
// messages handed on as GameManagerInCS hands them on, and the binary payloads they carry; frames of
// the in-game state; main.lua as the launcher's Lua state; and a TcpListener on loopback playing the
// server on the main connection: it reads the client's framed requests and answers in the server's
// frames.
static class World
{
    const int Ping = 998198, Connect = 1000, Disconnect = 1001;
    public const int ChooseEntityReq = 2182107;

    // Made fresh for each test (the frame loop's reset destroys the selection effects they hold and
    // the assets they were made from) and put back after.
    static readonly FieldInfo[] s_singletons = {
        typeof(ResManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static),
        typeof(CPlayerInput).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static),
        typeof(CPlayerInput).Assembly.GetType("Tower.CSelectEffectMgr").GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static),
    };

    // The chat service, for the tests that start it over: its InitService reads the channel
    // cooldowns in once, so each start takes a new one.
    public static readonly FieldInfo ChatServiceSingleton = typeof(ChatService).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static);

    // What a test changes in the loaded tables, put back after it.
    static readonly List<Action> s_undo = new List<Action>();

    // A run folder of its own (GAME_RUN_DIR) with the tables loaded and set up as startGame does;
    // the singletons given are made fresh for the test (the frame loop's reset destroys what they
    // hold) and put back after.
    public static void InRun(Action test, params FieldInfo[] singletons)
    {
        string run = Path.Combine(Path.GetTempPath(), "run-" + Guid.NewGuid().ToString("N"));
        object[] saved = Array.ConvertAll(singletons, f => f.GetValue(null));
        Environment.SetEnvironmentVariable("GAME_RUN_DIR", run);
        FrameLoop.Reset();
        foreach (var f in singletons) f.SetValue(null, null);
        PathUtil.InitPath();
        ConfigManager.Singleton.LoadBean();
        GameDataManager.Instance.loadAll();
        CMapSetting.Initialize();
        LuaParam.Initialize();
        StaticParam.Initialize();
        try
        {
            test();
        }
        finally
        {
            FrameLoop.Reset();
            for (int i = 0; i < singletons.Length; i++) singletons[i].SetValue(null, saved[i]);
            Environment.SetEnvironmentVariable("GAME_RUN_DIR", null);
            PathUtil.InitPath();
            if (Directory.Exists(run)) Directory.Delete(run, true);
        }
    }

    // In a run, the map service listening and the role made from its PLAYER_INFO; not yet on a map.
    // The singletons given are made fresh too.
    public static void InWorld(Action test, params FieldInfo[] singletons) => InRun(() =>
    {
        CMapService.GetInstance().InitService();
        try
        {
            CreateRole();
            test();
        }
        finally
        {
            s_undo.ForEach(undo => undo());
            s_undo.Clear();
            CEntityManager.GetInstance().ClearAllEntity();
            // Its last step, the launcher's Lua GC, has no launcher here; the map is unloaded by then.
            try { CMap.GetInstance().UnLoad(); } catch (NullReferenceException) { }
            CRole.GetInstance().DestoryMe();
            CMapService.GetInstance().UninitService();
        }
    }, s_singletons.Concat(singletons).ToArray());

    // The role made from its PLAYER_INFO as the server sends it, from the template CMapService names.
    public static CRole CreateRole(int level = 1)
    {
        var info = new ResPlayerInfo { roleId = "100001", prefession = 1, nickname = "player1", level = level, speed = 500,
            serverTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), data = @"{""attacker"": {""skillMgr"": {""skillManager"": [{""key"": ""1001+1""}]},
                ""defender"": {""camp"": 1, ""currentHp"": 1000, ""Entity"": {}}}, ""createTime"": ""1700000000123""}" };
        return CTempletFactory.GetInstance().CreateObject<CRole>(CTempletFactory.ETempletType.ROLE, "0+" + level, info);
    }

    // Runs after the test of InWorld.
    public static void Undo(Action undo) => s_undo.Add(undo);

    // A row added to a loaded table for the test.
    public static void AddRow<T>(BaseContainer table, int id, T row)
    {
        table.getMap()[id] = row;
        table.getList().Add(row);
        Undo(() => { table.getMap().Remove(id); table.getList().Remove(row); });
    }

    // A map like 1001 (its walk grid and settings) added to t_map for the test, to be changed.
    public static t_mapBean AddMap(int id)
    {
        t_mapBean map = new t_mapBean();
        foreach (var p in typeof(t_mapBean).GetProperties())
            if (p.CanWrite) p.SetValue(map, p.GetValue(ConfigBean.getBean<t_mapBean, int>(1001)));
        map.t_id = id;
        map.t_mapId = id;
        AddRow(GameDataManager.Instance.t_mapContainer, id, map);
        return map;
    }

    // A row of a config table in Java DataOutputStream layout, as the tables are written: ints
    // big-endian, strings with a 2-byte length.
    public static byte[] Row(params object[] cells)
    {
        var s = new MemoryStream();
        foreach (object c in cells)
        {
            byte[] b = c is string str ? Encoding.UTF8.GetBytes(str) : BitConverter.GetBytes((int)c);
            if (c is string) { s.WriteByte((byte)(b.Length >> 8)); s.WriteByte((byte)b.Length); }
            else Array.Reverse(b);
            s.Write(b, 0, b.Length);
        }
        return s.ToArray();
    }

    // CBattleService is internal to the game: its InitService or UninitService.
    public static void Battle(string call)
    {
        Type service = typeof(CBuffService).Assembly.GetType("Tower.CBattleService");
        service.GetMethod(call).Invoke(service.GetMethod("GetInstance").Invoke(null, null), null);
    }

    // PLAYER_ENTER_MAP as the server sends it (protobuf), then the screen list (binary) if any.
    public static void Enter(int mapId, Vector3 pos, byte[] screen = null)
    {
        Receive(EEventID.PLAYER_ENTER_MAP, new ResPlayerEnterMap { mapId = mapId, entityId = 1, lineId = 1, worldServeId = 1,
            position = new KVector3 { x = pos.x, y = pos.y, z = pos.z }, direction = new KVector3 { z = 1 } });
        StaticParam.NetowrkByte.m_content = null;
        if (screen != null) Receive(EEventID.ADD_SCREEN_ENTITY_LIST, screen);
    }

    // What GameManagerInCS does with a protobuf message: the payload in StaticParam.NetowrkByte,
    // the id dispatched.
    public static void Receive<T>(EEventID id, T msg) where T : IExtensible
    {
        byte[] bytes = MessageTools.Serialize(msg);
        StaticParam.NetowrkByte.m_content = bytes;
        StaticParam.NetowrkByte.m_len = bytes.Length;
        Global.g_eventDispatcher.DispatchEvent(id, StaticParam.NetowrkByte);
    }

    // What it does with a binary message: the payload into BinaryStreamReader, the id dispatched;
    // then the frames CSeparateManager takes to run the queued commands.
    public static void Receive(EEventID id, byte[] payload)
    {
        BinaryStreamReader.Singleton.SetBytes(payload, 0, payload.Length);
        StaticParam.NetowrkByte.m_content = null;
        Global.g_eventDispatcher.DispatchEvent(id, StaticParam.NetowrkByte);
        for (int i = 0; i < 100 && CSeparateManager.GetInstance().IsRunning(); i++)
            CSeparateManager.GetInstance().Update(Time.fixedDeltaTime);
    }

    // The same from a test's Payload.
    public static void Receive<T>(EEventID id, Payload<T> payload) where T : Payload<T> => Receive(id, payload.Bytes());

    // Frames of the in-game state: entities (the role's AI with them), then timers.
    public static void Run(float seconds, Func<bool> until = null)
    {
        const float dt = 1f / 30;
        for (float t = 0; t < seconds && (until == null || !until()); t += dt)
        {
            FrameLoop.Step(dt);
            CEntityManager.GetInstance().Update(dt);
            CTimerManager.GetInstance().Update(dt);
        }
    }

    // The shipped Lua scripts (lua_scripts.bytes) as require finds them; test.lua is the test's chunk.
    public class Scripts : LuaFileUtils
    {
        public string test;
        public override byte[] ReadFile(string fileName) => fileName == "test.lua" ? Encoding.UTF8.GetBytes(test)
            : File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "lua_scripts.bytes", fileName));
    }

    // A Lua state bound and opened as the launcher does it, running the shipped main.lua and then
    // code, made the launcher's state (the one Tower.LuaBrigde calls into). The launcher's Awake (the
    // whole start chain) does not run: its singleton and state are set as only that start sets them.
    public static void WithMainLua(string code, Action<LuaState> test)
    {
        LuaFileUtils savedFiles = LuaFileUtils.Instance;
        LuaFileUtils.Instance = new Scripts { test = "require('main')\n" + code };
        var lua = new LuaState();
        var go = new GameObject("GameLauncher");
        go.SetActive(false);
        GameLauncher launcher = go.AddComponent<GameLauncher>();
        PropertyInfo singleton = typeof(GameLauncher).GetProperty("Singleton");
        object savedLauncher = singleton.GetValue(null);
        typeof(GameLauncher).GetField("luaState", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(launcher, lua);
        singleton.SetValue(null, launcher);
        try
        {
            LuaBinder.Bind(lua);
            lua.OpenLibs(LuaDLL.luaopen_pb);
            lua.Start();
            lua.DoFile("test.lua");
            LuaFileUtils.Instance = savedFiles;
            test(lua);
        }
        finally
        {
            LuaFileUtils.Instance = savedFiles;
            singleton.SetValue(null, savedLauncher);
            lua.Dispose();
        }
    }

    // A binary payload of the server's (as BinaryStreamReader reads it): little-endian, a string an
    // Int16 byte length then UTF-8; the screen lists an Int16 count per kind, in CMapService's order.
    // Each test class's Payload (class Payload : Payload<Payload>) adds the messages it sends.
    public class Payload<T> where T : Payload<T>
    {
        readonly MemoryStream m_stream = new MemoryStream();
        readonly BinaryWriter m_w;

        protected Payload() { m_w = new BinaryWriter(m_stream); }

        public T I16(int v) { m_w.Write((short)v); return (T)this; }
        public T I32(int v) { m_w.Write(v); return (T)this; }
        public T I64(long v) { m_w.Write(v); return (T)this; }
        public T F(float v) { m_w.Write(v); return (T)this; }
        public T B(byte v) { m_w.Write(v); return (T)this; }
        public T S(string v) { byte[] b = Encoding.UTF8.GetBytes(v); m_w.Write((short)b.Length); m_w.Write(b); return (T)this; }
        public T V(Vector3 v) => F(v.x).F(v.y).F(v.z);
        public byte[] Bytes() { m_w.Flush(); return m_stream.ToArray(); }

        // The kinds before the first one given are empty; Empty(n) closes the list.
        public T Empty(int kinds) { for (int i = 0; i < kinds; i++) I16(0); return (T)this; }

        // CEntity: id, state, position, direction, state parameter, an Int32 the client drops.
        public T Entity(int id, CEntity.EEntityState state, Vector3 pos, string param = "") =>
            I32(id).I32((int)state).V(pos).V(new Vector3(0, 0, 1)).S(param).I32(0);
        public T Entity(int id, Vector3 pos) => Entity(id, CEntity.EEntityState.Idle, pos);

        // CDefender: current HP, max HP, level, camp, buffs; CMover: speed, fly time, fly skill,
        // path; CAttacker: skills.
        public T Fighter(float hp, float maxHp, int level, long camp, int speed, params string[] skills)
        {
            F(hp).F(maxHp).I32(level).I64(camp).I16(0).I32(speed).I32(0).I32(0).I16(0).I16(skills.Length);
            foreach (string s in skills) S(s);
            return (T)this;
        }

        // Whole screen-list entries as the stand-in server writes them: a player (ids of their own,
        // no template id; camp 1 as the role's), an idle monster at full HP (1000) and an NPC.
        public T Player(int id, string name, Vector3 pos) =>
            I16(id).Entity(id, pos).Fighter(1000, 1000, 1, 1, 500)
            .I32(1).I32(0).B(0).S("").S(name).I32(0).S("200001").I32(0).I16(0).I16(0).I64(0).S("").I32(-1).I32(0).I32(0).I32(0).I32(0)
            .I32(-1).I32(-1).I32(-1).I32(0).I32(0).S("").I16(0).I16(0);
        public T Monster(int id, Vector3 pos, int template = 2001, long camp = 2) =>
            I16(id).I32(template).Entity(id, pos).Fighter(1000, 1000, 1, camp, 300).I32(0).I32(0).I32(0).S("");
        public T Npc(int id, Vector3 pos, int spawner = 1) =>
            I16(id).I32(3001).Entity(id, pos).S("").I32(spawner).S("").I32(0);
    }

    // The main connection (MessageHandle; SendToGame uses it while the role is not in the world)
    // joined to a listener playing the server, as main.lua joins it; the connect event (1000) and at
    // the end the disconnect (1001), Lua's, are taken here.
    public static void OnServer(Action<Socket> test)
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        // The launcher's teardown (StartTests) stops the network threads without waiting for them.
        Thread.Sleep(150);
        NetworkManager.GetInstance().StartNetworkManager();
        MessageHandle.GetInstance().Clear();
        Socket server = null;
        try
        {
            MessageHandle.GetInstance().BeginConnect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            Task<Socket> accept = listener.AcceptSocketAsync();
            Assert.True(accept.Wait(5000));
            server = accept.Result;
            server.ReceiveTimeout = 7000;
            for (int i = 0; i < 500 && Take() != Connect; i++)
                Thread.Sleep(10);
            test(server);
        }
        finally
        {
            server?.Close();
            listener.Stop();
            for (int i = 0; i < 200 && server != null && Take() != Disconnect; i++)
                Thread.Sleep(10);
            MessageHandle.GetInstance().Clear();
        }
    }

    static int Take()
    {
        MessageHandle.GetInstance().GetMessage(out int id, out int code, out object content, out int len, false);
        return id;
    }

    // The client's next request past pings and, unless asked for, target choices (sent when a target
    // is set), within 7 s: int32 Length (header included), int64 Times, int32 Magic, int32 MsgId
    // (big-endian), payload.
    public static (int id, byte[] payload) NextRequest(Socket s, bool choices = false)
    {
        for (DateTime until = DateTime.UtcNow.AddSeconds(7); ;)
        {
            if (DateTime.UtcNow > until) throw new TimeoutException("no request");
            byte[] head = ReceiveBytes(s, 20);
            int length = BinaryPrimitives.ReadInt32BigEndian(head);
            int id = BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(16));
            byte[] payload = ReceiveBytes(s, length - 20);
            if (id != Ping && (choices || id != ChooseEntityReq)) return (id, payload);
        }
    }

    // The next request, which must be this one, as the server reads it.
    public static T Request<T>(Socket s, int id) where T : IExtensible
    {
        var (got, payload) = NextRequest(s, id == ChooseEntityReq);
        Assert.Equal(id, got);
        return MessageTools.deserialize<T>(payload, payload.Length);
    }

    static byte[] ReceiveBytes(Socket s, int count)
    {
        byte[] data = new byte[count];
        for (int got = 0; got < count;)
        {
            int n = s.Receive(data, got, count - got, SocketFlags.None);
            if (n == 0) throw new EndOfStreamException();
            got += n;
        }
        return data;
    }

    // Server to client: int32 Length (9 + payload), int32 MsgId, byte Type (0: protobuf), payload.
    public static void Reply(Socket s, int id, byte[] payload)
    {
        byte[] frame = new byte[9 + payload.Length];
        BinaryPrimitives.WriteInt32BigEndian(frame, frame.Length);
        BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(4), id);
        payload.CopyTo(frame, 9);
        s.Send(frame);
    }
}
