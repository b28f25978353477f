using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using Message;
using Tower;
using UnityEngine;
using Xunit;
using static World;

// Moving as the game joins it: the role (speed 5) enters map 1001 at (20, 0, 20), whose walk grid
// (128 x 128 cells of 0.5) is blocked at x 30-34, z 18-22; a move order is InputMoveEvent with
// LuaParam.RoleMoveParam, as a click on the ground gives it, and the role's requests go over the main
// connection to a TcpListener on loopback playing the server; monsters (template 2001, speed 3) come
// in the screen list and move by the server's notices. Then the rules the jobs rest on: the path
// seeker, the role's path rules, merging paths, and commands becoming activities.
public class MoveTests
{
    static readonly Vector3 Start = new Vector3(20, 0, 20);
    const int StartMoveReq = 101201, StopMoveReq = 101202;

    static CRole Role => CRole.GetInstance();

    // PLAYER_ENTER_MAP as the server sends it, then the screen list if any.
    static void Enter(int mapId, Payload screen = null) => World.Enter(mapId, Start, screen?.Bytes());

    // A map like 1001 whose walk grid is cell(x, y) (true: open), written where the game reads it
    // and dropped from the grid cache after the test.
    static void Map(int id, Func<int, int, bool> open)
    {
        AddMap(id).t_bundleFile = "movetest" + id;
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
        Undo(() => grids.Remove(id));
    }

    class Payload : Payload<Payload>
    {
        // ADD_SCREEN_ENTITY_LIST: no players, one idle monster (template 2001, camp 2, speed 300),
        // the other kinds empty.
        public static Payload Monster(int id, Vector3 pos)
        {
            return new Payload().I16(0).I16(1).Monster(id, pos, template: 2001).Empty(9);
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

    // What CJoystick sends while the stick is held: a joystick move, then the stick's direction.
    static void Stick(Vector3 direction)
    {
        CAIMoveParam param = LuaParam.RoleMoveParam;
        param.evtId = EEventID.InputMoveEvent;
        param.stopMoveWhenEnd = false;
        param.moveType = (int)EMoveType.MT_Joystick;
        Global.g_eventDispatcher.DispatchEvent(EEventID.InputMoveEvent, param);
        StaticParam.DirectionChangeParam.m_direction = direction;
        Global.g_eventDispatcher.DispatchEvent(EEventID.InputMove_Event, StaticParam.DirectionChangeParam);
    }

    // Held diagonally at the blocked patch's corner, the stick's walk slides along the patch's
    // side and goes on diagonally past it, every leg on open tiles.
    [Fact]
    public void AStickHeldDiagonallyIntoTheBlockedPatchSlidesAlongItsSideAndGoesOnPastIt()
    {
        InWorld(() =>
        {
            World.Enter(1001, new Vector3(28.25f, 0, 16.25f));
            // The stick is pushed once the role stands idle.
            Run(0.1f);
            Stick(new Vector3(1, 0, 1));
            Run(0.1f);

            List<Vector3> path = Role.GetWayPoints().GetWayPos();
            Assert.True(path.Last().x > 30 && path.Last().z > 22);
            for (int i = 1; i < path.Count; i++)
                Assert.True(Clear(path[i - 1], path[i]), "leg " + i + " crosses a blocked tile");
        });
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
