// Stands in for the game server's answers to the requests the game's Lua sends for the C# (see
// Server.cs and main.lua): the role rides down or mounts (ReqSetMountState, answered with
// ResSetMountState), is carried to the field map (ReqTransforWithProp: ADD_TRANSFOR starts the
// transfer, the map change as through the gate, TRANSFOR_RESULT ends it), puts a role on its enemy
// list (ReqAddEnemy, answered with ResAddEnemy; kept with its friends, Friends.cs) and raises its
// realm (ReqUpAmbit, answered with ResAmbitInfo; kept with the character). Joining a guild, grabbing a
// red envelope, entering a task dungeon, using an item and buying from the trading hall are logged.
using System;
using System.Collections.Generic;
using System.IO;
using Message;

public static partial class Server
{
    static readonly bool luaRequestsRegistered = On((int)ReqSetMountState.MsgID.eMsgID, SetMountState)
        && On((int)ReqTransforWithProp.MsgID.eMsgID, Transfor)
        && On((int)ReqAddEnemy.MsgID.eMsgID, AddEnemy)
        && On((int)ReqUpAmbit.MsgID.eMsgID, UpRealm)
        && On((int)ReqApplyJoin.MsgID.eMsgID, (s, p) => Console.WriteLine("guild join request for " + Read<ReqApplyJoin>(p).guildId))
        && On((int)ReqGrabRedEnvelope.MsgID.eMsgID, (s, p) => Console.WriteLine("red envelope grab " + Read<ReqGrabRedEnvelope>(p).envelopeId))
        && On((int)ReqEnterTaskDungeon.MsgID.eMsgID, (s, p) => Console.WriteLine("task dungeon request, task type " + Read<ReqEnterTaskDungeon>(p).type))
        && On((int)ReqUseItem.MsgID.eMsgID, (s, p) => Console.WriteLine("use item " + Read<ReqUseItem>(p).itemId + " x" + Read<ReqUseItem>(p).num))
        && On((int)ReqBuyItem.MsgID.eMsgID, (s, p) => Console.WriteLine("buy item " + Read<ReqBuyItem>(p).itemId + " x" + Read<ReqBuyItem>(p).num));

    const int LastRealm = 3;                    // the last t_realm row that ships (t_next 0)

    /// <summary>
    /// ResAmbitInfo: the role's realm one up, to LastRealm at most, and the role's entity id.
    /// </summary>
    static void UpRealm(Stream s, byte[] payload)
    {
        if (s_role == null)
        {
            return;
        }
        s_role.Realm = Math.Min(s_role.Realm + 1, LastRealm);
        SendProto(s, (int)ResAmbitInfo.MsgID.eMsgID, new ResAmbitInfo { curId = s_role.Realm, entityId = RoleEntityId });
        Console.WriteLine("character " + s_role.Info.characterId + " realm " + s_role.Realm);
    }

    static void SetMountState(Stream s, byte[] payload)
    {
        bool on = Read<ReqSetMountState>(payload).isOn;
        if (s_role == null)
        {
            return;
        }
        SendProto(s, (int)ResSetMountState.MsgID.eMsgID, new ResSetMountState { entityId = RoleEntityId, isOn = on });
        Console.WriteLine(on ? "role mounts" : "role rides down");
    }

    /// <summary>
    /// ADD_TRANSFOR (binary: the entity, 0: no transfer effect), the role to the field map, then
    /// TRANSFOR_RESULT (success). Only the field map is reached this way, from the main city.
    /// </summary>
    static void Transfor(Stream s, byte[] payload)
    {
        int mapId = Read<ReqTransforWithProp>(payload).targetMapId;
        if (s_role == null)
        {
            return;
        }
        if (mapId != FieldMapId || s_mapId != MapId)
        {
            Console.WriteLine("transfer to map " + mapId + ": no way there from map " + s_mapId);
            SendProto(s, (int)ResTransforResult.MsgID.eMsgID, new ResTransforResult { entityId = RoleEntityId, transforResult = false });
            return;
        }
        SendBinary(s, (int)Tower.EEventID.ADD_TRANSFOR, w => {
            w.Write(RoleEntityId);
            w.Write(0);
        });
        GoToField(s);
        SendProto(s, (int)ResTransforResult.MsgID.eMsgID, new ResTransforResult { entityId = RoleEntityId, transforResult = true });
        Console.WriteLine("character " + s_role.Info.characterId + " transferred to map " + FieldMapId + " at " + FieldArrival);
    }

    static void AddEnemy(Stream s, byte[] payload)
    {
        string id = Read<ReqAddEnemy>(payload).roleId;
        if (s_role == null)
        {
            return;
        }
        FriendData d = FindRole(id, null);
        if (d == null)
        {
            Console.WriteLine("enemy " + id + ": no such role, ignored");
            return;
        }
        List<string> enemies = RelationsOf(s_role.Info.characterId).Enemies;
        if (!enemies.Contains(id))
        {
            enemies.Add(id);
            SendProto(s, (int)ResAddEnemy.MsgID.eMsgID, new ResAddEnemy { enemy = d });
        }
        Console.WriteLine(s_role.Info.characterId + " adds enemy " + id + " " + d.roleName);
    }
}
