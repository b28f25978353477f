// Stands in for the game server's drops and gates (see Server.cs). A monster that dies leaves one
// item on the ground where it stood, owned by the character that killed it (a goods entry of
// ADD_SCREEN_ENTITY_LIST, as CGoods reads it). The client asks for it once its role comes near
// (ReqPickupGoods, sent by CGoods); the answer is ResPickupItem (PICKUPITEM) and the drop leaves
// the screen. A gate in the main city (t_transfor_gate GateTemplateId) leads to the field map
// FieldMapId, where one NPC stands (spawner FieldNpcSpawnerId): the client asks to go through it
// once its role stands in it (ReqUseTransfroGate, sent by CTransforGate) and the role is moved
// there: the old map left, the new one entered, its entities. Once the other player has left, the
// role gets its first main task (ResTaskInfo, to Lua): to talk to that NPC, where it is handed in
// (ReqSubmitTask). A drop picked up puts the item in the role's bag and gold in its purse.
using System;
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using Message;

public static partial class Server
{
    const int DropItemId = 31001;               // t_item row
    const int DropIdBase = 300;                 // a drop's entity id: the monster's id plus this
    const int DropGold = 100;                   // gold that comes with each drop picked up

    const int GateEntityId = 601;
    const int GateTemplateId = 6001;            // t_transfor_gate row: from MapId to FieldMapId
    static readonly Vector3 GatePos = new Vector3(20f, 0f, 40f);
    const int FieldMapId = 1002;                // t_map row
    static readonly Vector3 FieldArrival = new Vector3(12f, 0f, 20f);
    const int FieldNpcEntityId = 202;
    const int FieldNpcSpawnerId = 2;            // t_spawer row
    static readonly Vector3 FieldNpcPos = new Vector3(24f, 0f, 26f);

    const int MainTaskId = 1;                   // main.lua's task row: talk to the NPC of FieldNpcSpawnerId
    const int MainTaskType = 1;                 // EAITask.MAIN_TASK

    static readonly bool aiRegistered = On((int)ReqPickupGoods.MsgID.eMsgID, PickupGoods)
        && On((int)ReqUseTransfroGate.MsgID.eMsgID, UseGate)
        && On((int)ReqSubmitTask.MsgID.eMsgID, SubmitTask);

    static int s_mapId;

    static readonly Dictionary<int, Vector3> s_drops = new Dictionary<int, Vector3>();

    /// <summary>
    /// The drop of a monster that has just died, at the monster's place.
    /// </summary>
    static void Drop(Stream s, int monsterId)
    {
        Vector3 pos = Array.Find(Monsters, m => m.Id == monsterId).Pos;
        int dropId = monsterId + DropIdBase;
        s_drops[dropId] = pos;
        SendBinary(s, (int)Tower.EEventID.ADD_SCREEN_ENTITY_LIST, w => {
            // No players, monsters, NPCs or pets; the goods.
            OneEntry(w, 4, dropId, DropItemId, pos);
            // CGoods: dropper, drop animation (1: play), owner count, owners' role ids.
            w.Write(monsterId);
            w.Write(1);
            w.Write((short)1);
            WriteString(w, s_role.Info.characterId);
            NoEntries(w, 6);
        });
        Console.WriteLine("monster " + monsterId + " dropped item " + DropItemId + " as " + dropId + " at " + pos);
    }

    static void PickupGoods(Stream s, byte[] payload)
    {
        int dropId = Read<ReqPickupGoods>(payload).entityId;
        if (!s_drops.Remove(dropId))
        {
            Console.WriteLine("pick-up of " + dropId + ": nothing there");
            return;
        }
        Console.WriteLine("picked up " + dropId);
        SendProto(s, (int)ResPickupItem.MsgID.eMsgID, new ResPickupItem { entityId = dropId });
        // The item goes into the role's bag (its count to Lua, which keeps the bag) and its gold
        // into the role's purse (the new amount, ResCurrencyChanged).
        int count;
        s_role.Bag.TryGetValue(DropItemId, out count);
        s_role.Bag[DropItemId] = count + 1;
        s_role.Gold += DropGold;
        SendProto(s, (int)ResAddItem.MsgID.eMsgID, new ResAddItem { itemId = DropItemId, num = 1 });
        SendProto(s, (int)ResCurrencyChanged.MsgID.eMsgID, new ResCurrencyChanged { Currency = (int)Tower.CRole.EToken.Gold, value = s_role.Gold });
        Console.WriteLine("role: item " + DropItemId + " x" + (count + 1) + ", gold " + s_role.Gold);
        // DEL_SCREEN_ENTITY_LIST: an Int32 count, then an Int32 id each.
        SendBinary(s, (int)Tower.EEventID.DEL_SCREEN_ENTITY_LIST, w => {
            w.Write(1);
            w.Write(dropId);
        });
    }

    /// <summary>
    /// The gate on screen with the main city's entities (a transfer gate entry of
    /// ADD_SCREEN_ENTITY_LIST: an Int16 id, an Int32 template id, then CEntity's fields).
    /// </summary>
    static void ShowGate(Stream s)
    {
        s_mapId = MapId;
        SendBinary(s, (int)Tower.EEventID.ADD_SCREEN_ENTITY_LIST, w => {
            // No players, monsters, NPCs, pets or goods; the gate.
            OneEntry(w, 5, GateEntityId, GateTemplateId, GatePos);
            NoEntries(w, 5);
        });
    }

    static void UseGate(Stream s, byte[] payload)
    {
        int gateId = Read<ReqUseTransfroGate>(payload).gateEntityId;
        if (gateId != GateEntityId || s_mapId != MapId)
        {
            Console.WriteLine("gate " + gateId + ": no such gate here");
            return;
        }
        GoToField(s);
        Console.WriteLine("character " + s_role.Info.characterId + " went through gate " + gateId + " to map " + FieldMapId + " at " + FieldArrival);
    }

    /// <summary>
    /// The role leaves its map and enters the field map at FieldArrival, which its character
    /// keeps.
    /// </summary>
    static void GoToField(Stream s)
    {
        SendBinary(s, (int)Tower.EEventID.PLAYER_LEAVE_MAP, w => { });
        s_role.Info.curMainCityId = FieldMapId;
        s_role.Pos = FieldArrival;
        SendProto(s, (int)Tower.EEventID.PLAYER_ENTER_MAP, new ResPlayerEnterMap {
            mapId = FieldMapId, position = ToKVector(FieldArrival), entityId = RoleEntityId,
            direction = ToKVector(Facing), lineId = LineId, worldServeId = WorldServerId,
        });
        ShowField(s);
    }

    /// <summary>
    /// The field map's NPC on screen.
    /// </summary>
    static void ShowField(Stream s)
    {
        s_mapId = FieldMapId;
        SendBinary(s, (int)Tower.EEventID.ADD_SCREEN_ENTITY_LIST, w => {
            // No players or monsters; the NPC.
            OneEntry(w, 2, FieldNpcEntityId, NpcTemplateId, FieldNpcPos);
            // CNPC: function ids, spawner id, extra data, interaction flags.
            WriteString(w, "");
            w.Write(FieldNpcSpawnerId);
            WriteString(w, "");
            w.Write(0);
            NoEntries(w, 8);
        });
    }

    static void GiveTask(Stream s)
    {
        SendProto(s, (int)ResTaskInfo.MsgID.eMsgID, new ResTaskInfo { data = new KTaskData { taskId = MainTaskId, taskType = MainTaskType } });
        Console.WriteLine("task " + MainTaskId + " given");
    }

    static void SubmitTask(Stream s, byte[] payload)
    {
        Console.WriteLine("task of type " + Read<ReqSubmitTask>(payload).type + " handed in");
    }
}
