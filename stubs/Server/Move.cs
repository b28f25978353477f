// Stands in for the game server's moves (see Server.cs): it logs the role's start and stop
// requests and keeps its position from them (the end of the path while it moves, the stop
// position once it stops); with one client nobody else sees the role, so nothing is relayed
// (START/STOP_MOVE_NOTICE are for the other clients in view), but its pet follows it (Role.cs). A
// monster walks a short way a few seconds after each entry into the world: START_MOVE_NOTICE, then
// STOP_MOVE_NOTICE when it arrives, sent from a timer in the layout CMapService reads them.
using System;
using System.IO;
using System.Numerics;
using System.Threading;
using Message;

public static partial class Server
{
    const int WalkingMonsterId = 102;
    const int MonsterWalkMs = 3000;             // after entering the world
    static readonly Vector3 MonsterWalkTo = new Vector3(17f, 0f, 24f);

    static readonly bool moveRegistered = On((int)ReqStartMove.MsgID.eMsgID, StartMove)
        && On((int)ReqStopMove.MsgID.eMsgID, StopMove);

    static Timer s_monsterWalkTimer;

    static void StartMove(Stream s, byte[] payload)
    {
        ReqStartMove start = Read<ReqStartMove>(payload);
        if (s_role == null || start.paths.Count == 0)
        {
            return;
        }
        Console.WriteLine("role starts moving along " + string.Join(" ", start.paths.ConvertAll(p => ToVector(p).ToString())));
        s_role.Pos = ToVector(start.paths[start.paths.Count - 1]);
        PetFollows(s, start.paths.ConvertAll(ToVector));
    }

    static void StopMove(Stream s, byte[] payload)
    {
        ReqStopMove stop = Read<ReqStopMove>(payload);
        if (s_role == null || stop.stopPos == null)
        {
            return;
        }
        s_role.Pos = ToVector(stop.stopPos);
        Console.WriteLine("role stops at " + s_role.Pos);
        PetStops(s, s_role.Pos);
    }

    /// <summary>
    /// WalkingMonsterId walks from its place to MonsterWalkTo MonsterWalkMs after each entry, at
    /// MonsterSpeed, unless it is dead by then. START_MOVE_NOTICE: the entity id, an Int32 point
    /// count, three floats a point; STOP_MOVE_NOTICE: the entity id, the stop position, the
    /// facing.
    /// </summary>
    static void ScheduleMonsterWalk(Stream s)
    {
        if (s_monsterWalkTimer != null)
        {
            s_monsterWalkTimer.Dispose();
        }
        Vector3 from = Array.Find(Monsters, m => m.Id == WalkingMonsterId).Pos;
        int walkMs = (int)(Vector3.Distance(from, MonsterWalkTo) / (MonsterSpeed / 100f) * 1000);
        bool walking = false;
        s_monsterWalkTimer = new Timer(_ => {
            try
            {
                if (!walking)
                {
                    if (!s_monsterHp.ContainsKey(WalkingMonsterId))
                    {
                        return;
                    }
                    SendBinary(s, (int)Tower.EEventID.START_MOVE_NOTICE, w => {
                        w.Write(WalkingMonsterId);
                        w.Write(2);
                        WriteVector(w, from);
                        WriteVector(w, MonsterWalkTo);
                    });
                    Console.WriteLine("monster " + WalkingMonsterId + " walks from " + from + " to " + MonsterWalkTo);
                    walking = true;
                    s_monsterWalkTimer.Change(walkMs, Timeout.Infinite);
                }
                else
                {
                    SendBinary(s, (int)Tower.EEventID.STOP_MOVE_NOTICE, w => {
                        w.Write(WalkingMonsterId);
                        WriteVector(w, MonsterWalkTo);
                        WriteVector(w, Vector3.Normalize(MonsterWalkTo - from));
                    });
                    Console.WriteLine("monster " + WalkingMonsterId + " stops at " + MonsterWalkTo);
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException)
            {
                // The client is gone.
            }
        }, null, MonsterWalkMs, Timeout.Infinite);
    }
}
