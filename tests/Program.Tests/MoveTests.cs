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
using Message;
using Tower;
using UnityEngine;
using Xunit;

// Moving as the game joins it: the role (speed 5) enters map 1001 at (20, 0, 20), whose walk grid
// (128 x 128 cells of 0.5) is blocked at x 30-34, z 18-22; a move order is InputMoveEvent with
// LuaParam.RoleMoveParam, as a click on the ground gives it, and the role's requests go over the main
// connection to a TcpListener on loopback playing the server; monsters (template 2001, speed 3) come
// in the screen list and move by the server's notices. Then the rules the jobs rest on: the path
// seeker, the role's path rules, merging paths, and commands becoming activities.
public class MoveTests
{
    static readonly Vector3 Start = new Vector3(20, 0, 20);
    const int StartMoveReq = 101201, StopMoveReq = 101202, ChooseEntityReq = 2182107, Ping = 998198;

    static CRole Role => CRole.GetInstance();

    // Rows added to the loaded tables for one test, taken out again after it.
    static readonly List<Action> s_undo = new List<Action>();

    // Made fresh for each test (the frame loop's reset destroys the effects they hold) and put back
    // after.
    static readonly FieldInfo[] s_singletons = {
        typeof(ResManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static),
        typeof(CPlayerInput).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static),
        typeof(CPlayerInput).Assembly.GetType("Tower.CSelectEffectMgr").GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static),
    };

    static void InWorld(Action test)
    {
        string run = Path.Combine(Path.GetTempPath(), "move-" + Guid.NewGuid().ToString("N"));
        object[] saved = s_singletons.Select(f => f.GetValue(null)).ToArray();
        Environment.SetEnvironmentVariable("GAME_RUN_DIR", run);
        FrameLoop.Reset();
        foreach (var f in s_singletons) f.SetValue(null, null);
        PathUtil.InitPath();
        ConfigManager.Singleton.LoadBean();
        GameDataManager.Instance.loadAll();
        CMapSetting.Initialize();
        LuaParam.Initialize();
        StaticParam.Initialize();
        CMapService.GetInstance().InitService();
        try
        {
            var info = new ResPlayerInfo { roleId = "100001", prefession = 1, nickname = "player1", level = 1, speed = 500,
                serverTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), data = @"{""attacker"": {""skillMgr"": {""skillManager"": [{""key"": ""1001+1""}]},
                    ""defender"": {""camp"": 1, ""currentHp"": 1000, ""Entity"": {}}}, ""createTime"": ""1700000000123""}" };
            CTempletFactory.GetInstance().CreateObject<CRole>(CTempletFactory.ETempletType.ROLE, "0+1", info);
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
            FrameLoop.Reset();
            for (int i = 0; i < s_singletons.Length; i++) s_singletons[i].SetValue(null, saved[i]);
            Environment.SetEnvironmentVariable("GAME_RUN_DIR", null);
            PathUtil.InitPath();
            Directory.Delete(run, true);
        }
    }

    // PLAYER_ENTER_MAP as the server sends it (protobuf), then the screen list if any.
    static void Enter(int mapId, Payload screen = null)
    {
        byte[] bytes = MessageTools.Serialize(new ResPlayerEnterMap { mapId = mapId, entityId = 1, lineId = 1, worldServeId = 1,
            position = new KVector3 { x = Start.x, y = Start.y, z = Start.z }, direction = new KVector3 { z = 1 } });
        StaticParam.NetowrkByte.m_content = bytes;
        StaticParam.NetowrkByte.m_len = bytes.Length;
        Global.g_eventDispatcher.DispatchEvent(EEventID.PLAYER_ENTER_MAP, StaticParam.NetowrkByte);
        StaticParam.NetowrkByte.m_content = null;
        if (screen != null) Receive(EEventID.ADD_SCREEN_ENTITY_LIST, screen);
    }

    // A map like 1001 whose walk grid is cell(x, y) (true: open), written where the game reads it
    // and dropped from the grid cache after the test.
    static void Map(int id, Func<int, int, bool> open)
    {
        t_mapBean map = new t_mapBean();
        foreach (var p in typeof(t_mapBean).GetProperties())
            if (p.CanWrite) p.SetValue(map, p.GetValue(ConfigBean.getBean<t_mapBean, int>(1001)));
        map.t_id = id;
        map.t_mapId = id;
        map.t_bundleFile = "movetest" + id;
        BaseContainer table = GameDataManager.Instance.t_mapContainer;
        table.getMap()[id] = map;
        table.getList().Add(map);
        using (var w = new BinaryWriter(File.Create(PathUtil.GetBackABPath("client_movetest" + id))))
        {
            w.Write(128); w.Write(128); w.Write(0.5f); w.Write(0.5f);
            for (int y = 0; y < 128; y++)
                for (int x = 0; x < 128; x++)
                {
                    w.Write(open(x, y) ? 1 : 2); w.Write(false); w.Write(false); w.Write(false);
                }
        }
        var grids = (System.Collections.IDictionary)typeof(CMapTileManager).GetField("m_mapIdTMapGrid", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(CMapTileManager.GetInstance());
        s_undo.Add(() => { table.getMap().Remove(id); table.getList().Remove(map); grids.Remove(id); });
    }

    // The binary layout of the server's payloads (BinaryStreamReader): little-endian, a string an
    // Int16 byte length then UTF-8.
    class Payload
    {
        readonly MemoryStream m_stream = new MemoryStream();
        readonly BinaryWriter m_w;

        public Payload() { m_w = new BinaryWriter(m_stream); }

        public Payload I16(int v) { m_w.Write((short)v); return this; }
        public Payload I32(int v) { m_w.Write(v); return this; }
        public Payload I64(long v) { m_w.Write(v); return this; }
        public Payload F(float v) { m_w.Write(v); return this; }
        public Payload S(string v) { byte[] b = Encoding.UTF8.GetBytes(v); m_w.Write((short)b.Length); m_w.Write(b); return this; }
        public Payload V(Vector3 v) => F(v.x).F(v.y).F(v.z);
        public byte[] Bytes() { m_w.Flush(); return m_stream.ToArray(); }

        // ADD_SCREEN_ENTITY_LIST: no players, one idle monster (template 2001, camp 2, speed 300),
        // the other kinds empty.
        public static Payload Monster(int id, Vector3 pos)
        {
            var p = new Payload().I16(0).I16(1).I16(id).I32(2001).I32(id).I32((int)CEntity.EEntityState.Idle).V(pos).V(new Vector3(0, 0, 1))
                .S("").I32(0).F(1000).F(1000).I32(1).I64(2).I16(0).I32(300).I32(0).I32(0).I16(0).I16(0).I32(0).I32(0).I32(0).S("");
            for (int i = 0; i < 9; i++) p.I16(0);
            return p;
        }

        // START_MOVE_NOTICE: the entity, an Int32 point count, the points; STOP_MOVE_NOTICE: the
        // entity, where it stops, its facing.
        public static Payload StartMove(int id, params Vector3[] path)
        {
            var p = new Payload().I32(id).I32(path.Length);
            foreach (Vector3 v in path) p.V(v);
            return p;
        }
        public static Payload StopMove(int id, Vector3 pos, Vector3 facing) => new Payload().I32(id).V(pos).V(facing);
    }

    // A binary message as GameManagerInCS hands it on, and the frames CSeparateManager takes.
    static void Receive(EEventID id, Payload payload)
    {
        byte[] bytes = payload.Bytes();
        BinaryStreamReader.Singleton.SetBytes(bytes, 0, bytes.Length);
        Global.g_eventDispatcher.DispatchEvent(id, StaticParam.NetowrkByte);
        for (int i = 0; i < 100 && CSeparateManager.GetInstance().IsRunning(); i++)
            CSeparateManager.GetInstance().Update(Time.fixedDeltaTime);
    }

    // Frames of the in-game state: entities (the role's AI with them), then timers.
    static void Run(float seconds, Func<bool> until = null)
    {
        const float dt = 1f / 30;
        for (float t = 0; t < seconds && (until == null || !until()); t += dt)
        {
            FrameLoop.Step(dt);
            CEntityManager.GetInstance().Update(dt);
            CTimerManager.GetInstance().Update(dt);
        }
    }

    // What CPlayerInput sends for a click on the ground.
    static void Click(Vector3 ground)
    {
        CAIMoveParam param = LuaParam.RoleMoveParam;
        param.evtId = EEventID.InputMoveEvent;
        param.moveType = (int)EActivityDistanceType.DISTANCE_0;
        param.stopMoveWhenEnd = false;
        param.targetPos = ground;
        Global.g_eventDispatcher.DispatchEvent(EEventID.InputMoveEvent, param);
    }

    // The main connection (the role is not in the world: SendToGame uses it) to a listener playing
    // the server.
    static void OnServer(Action<Socket> test)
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
            for (int i = 0; i < 500 && Take() != 1000; i++)
                Thread.Sleep(10);
            test(server);
        }
        finally
        {
            server?.Close();
            listener.Stop();
            for (int i = 0; i < 200 && server != null && Take() != 1001; i++)
                Thread.Sleep(10);
            MessageHandle.GetInstance().Clear();
        }
    }

    static int Take()
    {
        MessageHandle.GetInstance().GetMessage(out int id, out int code, out object content, out int len, false);
        return id;
    }

    // The client's next request past pings and target choices, within 7 s: int32 Length (header
    // included), int64 Times, int32 Magic, int32 MsgId (big-endian), payload.
    static (int id, byte[] payload) NextRequest(Socket s)
    {
        for (DateTime until = DateTime.UtcNow.AddSeconds(7); ;)
        {
            if (DateTime.UtcNow > until) throw new TimeoutException("no request");
            byte[] head = ReceiveBytes(s, 20);
            int length = BinaryPrimitives.ReadInt32BigEndian(head);
            int id = BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(16));
            byte[] payload = ReceiveBytes(s, length - 20);
            if (id != Ping && id != ChooseEntityReq) return (id, payload);
        }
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

    static List<Vector3> NextStart(Socket s)
    {
        var (id, payload) = NextRequest(s);
        Assert.Equal(StartMoveReq, id);
        return MessageTools.deserialize<ReqStartMove>(payload, payload.Length).paths.ConvertAll(p => new Vector3(p.x, p.y, p.z));
    }

    static Vector3 NextStop(Socket s)
    {
        var (id, payload) = NextRequest(s);
        Assert.Equal(StopMoveReq, id);
        KVector3 p = MessageTools.deserialize<ReqStopMove>(payload, payload.Length).stopPos;
        return new Vector3(p.x, p.y, p.z);
    }

    static bool Near(Vector3 a, Vector3 b, float by = 0.01f) => Vector3.Distance(a, b) < by;

    // Every point of a straight walk from a to b lies on an open tile (sampled every 0.1).
    static bool Clear(Vector3 a, Vector3 b)
    {
        for (float t = 0; t <= 1; t += 0.1f / Math.Max(Vector3.Distance(a, b), 0.1f))
            if (!CMap.GetInstance().IsTileWalkAble(Vector3.Lerp(a, b, t))) return false;
        return true;
    }

    static CMover Entity(int id) => (CMover)CEntityManager.GetInstance().GetEntity(id);

    [Fact]
    public void AGroundClickWalksTheRoleAlongAFoundPathRoundTheBlockedPatchAndTheServerGetsItsStartAndStop()
    {
        InWorld(() => OnServer(server =>
        {
            Enter(1001);
            Vector3 target = new Vector3(40, 0, 20);
            Click(target);
            // The idle role starts walking on its next frame.
            Run(0.1f);

            List<Vector3> path = NextStart(server);
            Assert.True(Near(path[0], Start) && Near(path[path.Count - 1], target));
            Assert.False(Clear(Start, target));
            for (int i = 1; i < path.Count; i++)
                Assert.True(Clear(path[i - 1], path[i]), "leg " + i + " crosses a blocked tile");

            Run(6, () => !(Role.GetActivityMgr().GetFirstActivity() is CMoveActivity));
            Assert.True(Near(Role.GetPosition(), target));
            Assert.True(Near(NextStop(server), target));
        }));
    }

    [Fact]
    public void AMonstersMoveNoticeWalksItAndItsStopNoticeStopsItWhereTheServerSays()
    {
        InWorld(() =>
        {
            Enter(1001, Payload.Monster(101, new Vector3(24, 0, 20)));
            CMover monster = Entity(101);

            Receive(EEventID.START_MOVE_NOTICE, Payload.StartMove(101, new Vector3(24, 0, 20), new Vector3(24, 0, 26)));
            Run(1);
            // 3 a second.
            Assert.True(Near(monster.GetPosition(), new Vector3(24, 0, 23), 0.15f));
            Assert.Equal(CEntity.EEntityState.Move, monster.GetState());

            Receive(EEventID.STOP_MOVE_NOTICE, Payload.StopMove(101, new Vector3(24, 0, 23.5f), new Vector3(1, 0, 0)));
            Run(1);
            Assert.True(Near(monster.GetPosition(), new Vector3(24, 0, 23.5f)));
            Assert.True(Near(monster.GetDirection(), new Vector3(1, 0, 0)));
            Assert.Equal(CActivity.EActivityType.Idle, monster.GetActivityMgr().GetFirstActivity().GetActivityType());
        });
    }

    // Map 1001's grid: the blocked cells are x 60-67, y 36-43.
    [Fact]
    public void TheSeekerKeepsOnlyTheTurnsCutsNoBlockedCornerAndHasNoPathToABlockedCell()
    {
        InWorld(() =>
        {
            Enter(1001);
            CMap map = CMap.GetInstance();

            List<Vector3> path = map.SeekPath(40, 40, 80, 40);
            Assert.Equal((new Vector3(20.25f, 0, 20.25f), new Vector3(40.25f, 0, 20.25f)), (path[0], path[path.Count - 1]));
            float length = 0;
            for (int i = 1; i < path.Count; i++)
            {
                Assert.True(Clear(path[i - 1], path[i]), "leg " + i + " crosses a blocked tile");
                length += Vector3.Distance(path[i - 1], path[i]);
            }
            for (int i = 2; i < path.Count; i++)
                Assert.NotEqual(0f, Vector3.Cross(path[i - 1] - path[i - 2], path[i] - path[i - 1]).magnitude, 3);
            // The shortest way on the grid: 4 diagonal steps up to z 22.25, 32 straight, 4 down.
            Assert.Equal(32 * 0.5f + 8 * 0.5f * Mathf.Sqrt(2), length, 3);

            // Diagonally past the patch's corner cell (60, 43) the step goes round it.
            Assert.Equal(new List<Vector3> { new Vector3(29.75f, 0, 21.75f), new Vector3(29.75f, 0, 22.25f), new Vector3(30.25f, 0, 22.25f) },
                map.SeekPath(59, 43, 60, 44));

            Assert.Null(map.SeekPath(40, 40, 62, 40));
        });
    }

    // Map 9101: open but for a one-cell wall round x 81-89, y 31-49 (cells), world x 40-45, z 15-25.
    // Map 9101: open but for a one-cell wall round x 81-89, y 31-49 (cells), world x 40-45, z 15-25.
    [Fact]
    public void AnOrderOntoABlockedTileWalksToTheLastOpenPointBeforeItOneNoPathReachesSendsNothingAndANewOneTakesOverTheWalk()
    {
        InWorld(() => OnServer(server =>
        {
            Map(9101, (x, y) => !((x == 80 || x == 90) && y >= 30 && y <= 50 || (y == 30 || y == 50) && x >= 80 && x <= 90));
            Enter(9101);
            CPlayerInput input = CPlayerInput.GetInstance();

            input.CalculatePath(new Vector3(40.25f, 0, 20.25f));
            Run(0.5f);
            List<Vector3> path = NextStart(server);
            Assert.Equal(2, path.Count);
            Assert.InRange(path[1].x, 39.75f, 40f);
            CActivity walk = Role.GetActivityMgr().GetFirstActivity();

            // Inside the wall: a straight line is blocked and the seeker finds no way in.
            input.CalculatePath(new Vector3(42.5f, 0, 20f));
            Assert.Equal(path[1], Role.GetWayPoints().Last());

            Vector3 pos = Role.GetPosition();
            input.CalculatePath(new Vector3(20, 0, 30));
            Run(0.1f);
            Assert.Same(walk, Role.GetActivityMgr().GetFirstActivity());
            path = NextStart(server);
            Assert.True(Vector3.Distance(path[0], pos) < 0.6f && Near(path[path.Count - 1], new Vector3(20, 0, 30)));
        }));
    }

    [Fact]
    public void AJoinedPathRunsOnFromTheOldSegmentTheNewOneStartsOnElseTheNewOneReplacesIt()
    {
        Vector3 cur = new Vector3(0, 0, 0), a = new Vector3(10, 0, 0), b = new Vector3(10, 0, 10);
        CWayPoints points = new CWayPoints();

        // An empty path starts at the current point; the new path's own first point is dropped.
        points.Join(new List<Vector3> { new Vector3(1, 0, 1), a, b }, cur);
        Assert.Equal(new List<Vector3> { cur, a, b }, points.GetWayPos());
        // The walk drops each point it reaches.
        points.Shift();

        // (10, 0, 4) lies on the old leg a-b: the old points up to it, then the whole new path.
        points.Join(new List<Vector3> { new Vector3(10, 0, 4), new Vector3(20, 0, 4) }, new Vector3(5, 0, 0));
        Assert.Equal(new List<Vector3> { new Vector3(5, 0, 0), a, new Vector3(10, 0, 4), new Vector3(20, 0, 4) }, points.GetWayPos());

        points.Shift();
        // On no old leg: the new path from the current point.
        points.Join(new List<Vector3> { new Vector3(3, 0, 3), new Vector3(3, 0, 9) }, new Vector3(6, 0, 0));
        Assert.Equal(new List<Vector3> { new Vector3(6, 0, 0), new Vector3(3, 0, 9) }, points.GetWayPos());

        // Starting at the current point: the new path as it is.
        points.Join(new List<Vector3> { new Vector3(6, 0, 0), new Vector3(6, 0, 5) }, new Vector3(6, 0, 0));
        Assert.Equal(new List<Vector3> { new Vector3(6, 0, 0), new Vector3(6, 0, 5) }, points.GetWayPos());
    }

    [Fact]
    public void AStopPointOnThePathEndsItThereAndOneOffItOrFarAwayClearsIt()
    {
        Vector3 cur = new Vector3(0, 0, 0), a = new Vector3(2, 0, 0), b = new Vector3(2, 0, 10);
        CWayPoints points = new CWayPoints();
        points.Join(new List<Vector3> { cur, a, b }, cur);
        points.Shift();

        Assert.True(points.Stop(new Vector3(2, 0, 1), cur));
        Assert.Equal(new List<Vector3> { a, new Vector3(2, 0, 1) }, points.GetWayPos());

        Assert.False(points.Stop(new Vector3(1, 0, 1), cur));
        Assert.Equal(0, points.Length());

        points.Join(new List<Vector3> { cur, a, b }, cur);
        Assert.False(points.Stop(new Vector3(2, 0, 8), cur));
        Assert.Equal(0, points.Length());
    }

    // CActivityCmdMgr: a command runs once the entity's first activity is one it runs over; a
    // move runs over idle and over a move, whose path it joins; a stop runs over anything.
    [Fact]
    public void AMoveCommandTakesOverIdleAndJoinsARunningMoveAndAStopIsWalkedToOnThePathOrJumpedToOffIt()
    {
        InWorld(() =>
        {
            Enter(1001, Payload.Monster(101, new Vector3(24, 0, 20)));
            CMover monster = Entity(101);

            Receive(EEventID.START_MOVE_NOTICE, Payload.StartMove(101, new Vector3(24, 0, 20), new Vector3(24, 0, 26)));
            CActivity move = monster.GetActivityMgr().GetFirstActivity();
            Assert.IsType<CMoveActivity>(move);
            Run(0.5f);
            // From (24, 0, 21.5), on the leg it walks: it turns there.
            Receive(EEventID.START_MOVE_NOTICE, Payload.StartMove(101, new Vector3(24, 0, 22), new Vector3(27, 0, 22)));
            Assert.Same(move, monster.GetActivityMgr().GetFirstActivity());
            Run(1.5f);
            Assert.True(Near(monster.GetPosition(), new Vector3(27, 0, 22)));

            Receive(EEventID.START_MOVE_NOTICE, Payload.StartMove(101, new Vector3(27, 0, 22), new Vector3(27, 0, 28)));
            Run(0.5f);
            Receive(EEventID.STOP_MOVE_NOTICE, Payload.StopMove(101, new Vector3(27, 0, 24), new Vector3(-1, 0, 0)));
            Assert.True(monster.GetPosition().z < 24);
            Run(0.5f);
            Assert.True(Near(monster.GetPosition(), new Vector3(27, 0, 24)));
            Assert.True(Near(monster.GetDirection(), new Vector3(-1, 0, 0)));

            Receive(EEventID.START_MOVE_NOTICE, Payload.StartMove(101, new Vector3(27, 0, 24), new Vector3(27, 0, 30)));
            Run(0.5f);
            Receive(EEventID.STOP_MOVE_NOTICE, Payload.StopMove(101, new Vector3(30, 0, 25), new Vector3(1, 0, 0)));
            Assert.True(Near(monster.GetPosition(), new Vector3(30, 0, 25)));
            Run(0.1f);
            Assert.Equal(CActivity.EActivityType.Idle, monster.GetActivityMgr().GetFirstActivity().GetActivityType());
        });
    }

    // A knock-back (JITUI_Notice) runs only over no activity: it hurries the walk in front of it
    // (the rest of the path at its length times the speed) and runs when that is over.
    [Fact]
    public void ACommandThatCannotRunYetHurriesTheWalkInFrontOfItAndRunsWhenItEnds()
    {
        InWorld(() =>
        {
            Enter(1001, Payload.Monster(101, new Vector3(24, 0, 20)));
            CMover monster = Entity(101);

            Receive(EEventID.START_MOVE_NOTICE, Payload.StartMove(101, new Vector3(24, 0, 20), new Vector3(24, 0, 26)));
            Receive(EEventID.JITUI_Notice, new Payload().I32(101).S("1+5+300+0+Jitui+0+25,0,26"));
            Run(0.2f);
            // 6 units: 3 x 6 a second.
            Assert.True(monster.GetPosition().z > 22.5f);
            Assert.IsType<CMoveActivity>(monster.GetActivityMgr().GetFirstActivity());
            Run(0.3f);
            Assert.Equal(CEntity.EEntityState.Jitui, monster.GetState());
        });
    }
}
