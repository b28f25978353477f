// Stands in for the game server's updates of the role and of what goes with it (see Server.cs).
// The role's pet comes on screen with it and follows its moves (a START/STOP_MOVE_NOTICE of the pet
// after each of the role's own move requests, Move.cs); a collection stands near the start. A few
// seconds after each entry into the world the role mounts its mount (ResChangeMountShape,
// ResSetMountState), its properties change (CHANGE_PROPERTY), it gains exp (ADD_EXP) and a level
// (ResLevelUp), and its speed, camp and good/evil change. Then an escort cart of the role's comes on
// screen and walks to the main city's NPC (ResStartEscort, its path, ResEscortPosition each second,
// ResStopEscort when it is there) and leaves. The role's request to gather the collection
// (ReqStartCollection) is answered with ResCollection; the gathering done, ResCollectionOver follows
// and the collection leaves the screen. Later messages are sent from timers (Later, Battle.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using Message;

public static partial class Server
{
    const int PetEntityId = 701;
    const int PetSkinId = 7001;                 // t_skin row of the pet
    const float PetBehind = 1.5f;               // how far behind the role the pet stops
    const int MountSkinId = 8001;               // t_skin row of the mount
    const int MountMs = 1000;                   // after entering the world
    const int RoleChangeMs = 2000;
    const float DefenseGain = 50f;              // CHANGE_PROPERTY: base defense, armor and attack
    const float ArmorGain = 30f;
    const float AttackGain = 20f;
    const long ExpGain = 150;
    const int NewLevel = 2;
    const int NewSpeed = 600;
    const long NewCamp = 3;                     // still not the monsters' camp
    const int NewGoodEvil = 10;

    const int EscortEntityId = 801;
    const int EscortTemplateId = 5201;          // t_dart row: delivered at spawner 1, the NPC at NpcPos
    const int EscortSpeed = 300;
    const int EscortMs = 6000;
    const int EscortLeaveMs = 1000;             // after it has arrived
    // Its way from the east of the main city round the blocked patch to the NPC; it stops two units
    // short of the NPC's spawn point.
    static readonly Vector3[] EscortPath = {
        new Vector3(38f, 0f, 24f), new Vector3(26f, 0f, 24f), new Vector3(22f, 0f, 14f),
    };

    const int CollectionEntityId = 901;
    const int CollectionTemplateId = 5101;      // t_collection row
    const int CollectionMs = 3000;              // its t_power_time
    static readonly Vector3 CollectionPos = new Vector3(16f, 0f, 26f);

    static readonly bool roleRegistered = On((int)ReqStartCollection.MsgID.eMsgID, StartCollection);

    static Vector3 s_petPos;
    static bool s_collectionThere;

    /// <summary>
    /// The pet and the collection on screen with the role (an ADD_SCREEN_ENTITY_LIST of their own),
    /// and the role's later updates.
    /// </summary>
    static void EnterWithPet(Stream s)
    {
        s_petPos = s_role.Pos - new Vector3(PetBehind, 0f, 0f);
        s_collectionThere = true;
        SendBinary(s, (int)Tower.EEventID.ADD_SCREEN_ENTITY_LIST, w => {
            // No players, monsters or NPCs; the pet.
            OneEntry(w, 3, PetEntityId, PetSkinId, s_petPos);
            WriteMover(w, RoleHp, 1, RoleCamp, RoleSpeed);
            // CAttacker: skill count; CPet: active, owner, mount shape (0: none).
            w.Write((short)0);
            w.Write((byte)1);
            w.Write(RoleEntityId);
            w.Write(0);
            // No goods, gates or escorts; the collection.
            OneEntry(w, 3, CollectionEntityId, CollectionTemplateId, CollectionPos);
            // CCollection: spawner, boss id (-1: none), boss type, camp.
            w.Write(0);
            w.Write(-1);
            w.Write(0);
            w.Write(0L);
            NoEntries(w, 3);
        });
        Later(MountMs, () => Mount(s));
        Later(RoleChangeMs, () => ChangeRole(s));
        Later(EscortMs, () => StartEscort(s));
    }

    static void Mount(Stream s)
    {
        SendProto(s, (int)ResChangeMountShape.MsgID.eMsgID, new ResChangeMountShape { entityId = RoleEntityId, shapeId = MountSkinId });
        SendProto(s, (int)ResSetMountState.MsgID.eMsgID, new ResSetMountState { entityId = RoleEntityId, isOn = true });
        Console.WriteLine("role mounts mount " + MountSkinId);
    }

    /// <summary>
    /// CHANGE_PROPERTY (entity, change flag, count, then type, part and change each), ADD_EXP (the
    /// exp gained as an Int64, an extra Int32), ResLevelUp, ResChangeSpeed, ResChangeCampId and
    /// ResChangeGoodEvil for the role.
    /// </summary>
    static void ChangeRole(Stream s)
    {
        SendBinary(s, (int)Tower.EEventID.CHANGE_PROPERTY, w => {
            w.Write(RoleEntityId);
            w.Write(0);
            w.Write((short)3);
            w.Write((int)Tower.CDefender.EPropertyType.DEFENSE);
            w.Write((int)Tower.CDefender.EPropertyFlag.BASE);
            w.Write(DefenseGain);
            w.Write((int)Tower.CDefender.EPropertyType.ARMOR);
            w.Write((int)Tower.CDefender.EPropertyFlag.BASE);
            w.Write(ArmorGain);
            w.Write((int)Tower.CDefender.EPropertyType.ATTACK);
            w.Write((int)Tower.CDefender.EPropertyFlag.BASE);
            w.Write(AttackGain);
        });
        SendBinary(s, (int)Tower.EEventID.ADD_EXP, w => {
            w.Write(ExpGain);
            w.Write(0);
        });
        SendProto(s, (int)ResLevelUp.MsgID.eMsgID, new ResLevelUp { level = NewLevel, exp = 0 });
        s_role.Info.characterLevel = NewLevel;
        SendProto(s, (int)ResChangeSpeed.MsgID.eMsgID, new ResChangeSpeed { entityId = RoleEntityId, speed = NewSpeed });
        SendProto(s, (int)ResChangeCampId.MsgID.eMsgID, new ResChangeCampId { entityId = RoleEntityId, compId = NewCamp });
        SendProto(s, (int)ResChangeGoodEvil.MsgID.eMsgID, new ResChangeGoodEvil { entityId = RoleEntityId, goodEvil = NewGoodEvil });
        Console.WriteLine("role: defense +" + DefenseGain + ", armor +" + ArmorGain + ", attack +" + AttackGain + ", exp +" + ExpGain + ", level " + NewLevel
            + ", speed " + NewSpeed + ", camp " + NewCamp + ", good/evil " + NewGoodEvil);
    }

    /// <summary>
    /// The pet walks the role's path after it and stops PetBehind short of its end (the client
    /// walks it from where it is, the path's first point is not used).
    /// </summary>
    static void PetFollows(Stream s, List<Vector3> rolePath)
    {
        if (s_mapId != MapId || rolePath.Count < 2)
        {
            return;
        }
        List<Vector3> path = new List<Vector3>(rolePath);
        path[0] = s_petPos;
        path[path.Count - 1] = Behind(path[path.Count - 1], path[path.Count - 2]);
        s_petPos = path[path.Count - 1];
        SendBinary(s, (int)Tower.EEventID.START_MOVE_NOTICE, w => {
            w.Write(PetEntityId);
            w.Write(path.Count);
            foreach (Vector3 p in path)
            {
                WriteVector(w, p);
            }
        });
    }

    static void PetStops(Stream s, Vector3 roleStop)
    {
        if (s_mapId != MapId)
        {
            return;
        }
        Vector3 stop = Behind(roleStop, s_petPos);
        Vector3 facing = roleStop - stop;
        s_petPos = stop;
        SendBinary(s, (int)Tower.EEventID.STOP_MOVE_NOTICE, w => {
            w.Write(PetEntityId);
            WriteVector(w, stop);
            WriteVector(w, facing == Vector3.Zero ? Facing : Vector3.Normalize(facing));
        });
    }

    // PetBehind from target, towards from (at target when from is nearer than that).
    static Vector3 Behind(Vector3 target, Vector3 from)
    {
        Vector3 back = from - target;
        return back.Length() <= PetBehind ? from : target + Vector3.Normalize(back) * PetBehind;
    }

    /// <summary>
    /// The role's escort cart on screen (an escort entry of ADD_SCREEN_ENTITY_LIST: CEntity, CDefender,
    /// CMover, then the owner's name and id), ResStartEscort, then its walk: START_MOVE_NOTICE,
    /// ResEscortPosition (x, z, map) each second, and on arrival STOP_MOVE_NOTICE and ResStopEscort
    /// (complete: stop type 1, escorts left, reward rate, escort); it leaves the screen after that.
    /// </summary>
    static void StartEscort(Stream s)
    {
        SendBinary(s, (int)Tower.EEventID.ADD_SCREEN_ENTITY_LIST, w => {
            // No players, monsters, NPCs, pets, goods or gates; the escort.
            OneEntry(w, 6, EscortEntityId, EscortTemplateId, EscortPath[0]);
            WriteMover(w, RoleHp, 1, RoleCamp, EscortSpeed);
            WriteString(w, s_role.Info.characterName);
            w.Write(RoleEntityId);
            NoEntries(w, 4);
        });
        SendProto(s, (int)ResStartEscort.MsgID.eMsgID, new ResStartEscort { entityId = EscortEntityId, lineId = LineId, mapId = MapId });
        SendBinary(s, (int)Tower.EEventID.START_MOVE_NOTICE, w => {
            w.Write(EscortEntityId);
            w.Write(EscortPath.Length);
            foreach (Vector3 p in EscortPath)
            {
                WriteVector(w, p);
            }
        });
        Console.WriteLine("escort " + EscortEntityId + " starts from " + EscortPath[0]);
        float length = 0f;
        for (int i = 1; i < EscortPath.Length; i++)
        {
            length += Vector3.Distance(EscortPath[i - 1], EscortPath[i]);
        }
        int walkMs = (int)(length / (EscortSpeed / 100f) * 1000);
        for (int ms = 1000; ms < walkMs; ms += 1000)
        {
            Vector3 at = AlongEscortPath(ms / 1000f * EscortSpeed / 100f);
            Later(ms, () => {
                SendProto(s, (int)ResEscortPosition.MsgID.eMsgID, new ResEscortPosition { x = at.X, z = at.Z, mapId = MapId });
                Console.WriteLine("escort at " + at);
            });
        }
        Vector3 end = EscortPath[EscortPath.Length - 1];
        Later(walkMs, () => {
            SendBinary(s, (int)Tower.EEventID.STOP_MOVE_NOTICE, w => {
                w.Write(EscortEntityId);
                WriteVector(w, end);
                WriteVector(w, Vector3.Normalize(end - EscortPath[EscortPath.Length - 2]));
            });
            SendProto(s, (int)ResStopEscort.MsgID.eMsgID, new ResStopEscort { stopType = 1, leftCount = 0, rate = 100, escortId = EscortTemplateId });
            Console.WriteLine("escort " + EscortEntityId + " delivered at " + end);
        });
        Later(walkMs + EscortLeaveMs, () => {
            SendBinary(s, (int)Tower.EEventID.DEL_SCREEN_ENTITY_LIST, w => {
                w.Write(1);
                w.Write(EscortEntityId);
            });
            Console.WriteLine("escort " + EscortEntityId + " left the screen");
        });
    }

    static Vector3 AlongEscortPath(float distance)
    {
        for (int i = 1; i < EscortPath.Length; i++)
        {
            float leg = Vector3.Distance(EscortPath[i - 1], EscortPath[i]);
            if (distance <= leg)
            {
                return Vector3.Lerp(EscortPath[i - 1], EscortPath[i], distance / leg);
            }
            distance -= leg;
        }
        return EscortPath[EscortPath.Length - 1];
    }

    /// <summary>
    /// ResCollection (binary: the gatherer, then "time left:total time" in ms), CollectionMs later
    /// ResCollectionOver (the collection's template id) and the collection leaves the screen.
    /// </summary>
    static void StartCollection(Stream s, byte[] payload)
    {
        int id = Read<ReqStartCollection>(payload).entityId;
        if (id != CollectionEntityId || !s_collectionThere)
        {
            Console.WriteLine("collection " + id + ": nothing there");
            return;
        }
        s_collectionThere = false;
        SendBinary(s, (int)EServerMsgLowID.ResCollection, w => {
            w.Write(RoleEntityId);
            WriteString(w, CollectionMs + ":" + CollectionMs);
        });
        Console.WriteLine("role gathers collection " + id);
        Later(CollectionMs, () => {
            SendProto(s, (int)ResCollectionOver.MsgID.eMsgID, new ResCollectionOver { collectionID = CollectionTemplateId });
            SendBinary(s, (int)Tower.EEventID.DEL_SCREEN_ENTITY_LIST, w => {
                w.Write(1);
                w.Write(CollectionEntityId);
            });
            Console.WriteLine("collection " + id + " gathered");
        });
    }
}
