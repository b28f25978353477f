using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Data.Beans;
using Data.Containers;
using LuaInterface;
using Tower;
using UnityEngine;
using Xunit;
using static World;

// The role's AI: CAIManager's stack of AIs started by the "Input..." events, over the shipped tables
// (t_role_ai, t_map 1001 with t_ai "0+800", t_skill "1001+1", t_monster 2001, t_item 31001) and walk
// grid; the role enters map 1001 at (20, 0, 20) and its entities come in the server's screen lists,
// as in the program. Other maps are rows added to the loaded t_map for one test.
public class AiTests
{
    static readonly Vector3 Start = new Vector3(20, 0, 20);

    // A map like 1001 (its walk grid and settings) with another t_ai.
    static void Map(int id, string ai, int isClone = 0)
    {
        t_mapBean map = AddMap(id);
        map.t_ai = ai;
        map.t_isclone = isClone;
    }

    static void InWorld(Action test) => World.InWorld(() =>
    {
        // As main.lua passes them.
        EntityToLuaTools.SetRoleSkills(new[] { "1001+1" }, new[] { "1001+1" });
        test();
    });

    // PLAYER_ENTER_MAP as the server sends it, then the screen list.
    static void Enter(int mapId, Vector3 pos, Payload screen = null) => World.Enter(mapId, pos, screen?.Bytes());

    // DEL_SCREEN_ENTITY_LIST: an Int32 count, then the ids.
    static void Leave(params int[] ids)
    {
        var list = new Payload().I32(ids.Length);
        foreach (int id in ids) list.I32(id);
        Receive(EEventID.DEL_SCREEN_ENTITY_LIST, list);
    }

    static CRole Role => CRole.GetInstance();

    // The entity the hang-up on top has chosen (-1: none).
    static int Target => (int)typeof(CAIHangUp).GetField("m_targetId", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Top);
    static CAIBase Top => Role.GetAIManager().CurAI;
    static Vector3 WalkGoal => Role.GetWayPoints().Length() > 0 ? Role.GetWayPoints().Last() : Role.GetPosition();

    // The player's choice on the settings screen (CGameSetting HangUpType): 0 keeps the hang-up to
    // its range around its centre, the default 1 takes anything in view.
    static void InRange(Action test)
    {
        CGameSetting.Setting type = CGameSetting.GetInstance().HangUpType;
        object was = type.Value;
        type.Value = 0;
        try { test(); }
        finally { type.Value = was; }
    }

    // What the idle role sends after its countdown (CRoleIdleActivity).
    static void HangUp()
    {
        CNewAIParam p = LuaParam.RoleHangUpParam;
        p.evtId = EEventID.InputHangUpEvent;
        p.boolValue = true;
        Global.g_eventDispatcher.DispatchEvent(EEventID.InputHangUpEvent, p);
    }

    // The screen lists: each kind's entries after its count.
    class Payload : Payload<Payload>
    {
        // Monsters (template 2001, camp 2).
        public Payload Monsters(params (int id, Vector3 pos)[] list)
        {
            I16(list.Length);
            foreach (var m in list)
                Monster(m.id, m.pos);
            return this;
        }

        // Goods (t_item 31001): dropper, animation flag, owners.
        public Payload Goods(params (int id, Vector3 pos, string owner)[] list)
        {
            I16(list.Length);
            foreach (var g in list)
                I16(g.id).I32(31001).Entity(g.id, g.pos).I32(0).I32(0).I16(1).S(g.owner);
            return this;
        }

        // NPCs (template 3001): functions, spawner, extra data, interaction flags.
        public Payload Npcs(params (int id, Vector3 pos, int spawner)[] list)
        {
            I16(list.Length);
            foreach (var n in list)
                Npc(n.id, n.pos, n.spawner);
            return this;
        }

        // Transfer gates (t_transfor_gate 6001: map 1001 to 1002).
        public Payload Gates(params (int id, Vector3 pos)[] list)
        {
            I16(list.Length);
            foreach (var g in list)
                I16(g.id).I32(6001).Entity(g.id, g.pos);
            return this;
        }

        // Collections (t_collection 5001, added by the test): spawner, boss id (-1: none), boss type, camp.
        public Payload Collections(params (int id, Vector3 pos)[] list)
        {
            I16(list.Length);
            foreach (var c in list)
                I16(c.id).I32(5001).Entity(c.id, c.pos).I32(0).I32(-1).I32(0).I64(0);
            return this;
        }
    }

    [Fact]
    public void TheIdleRoleStartsHangUpAfterItsCountdownAndAttacksTheNearestMonster()
    {
        InWorld(() =>
        {
            Enter(1001, Start, new Payload().Empty(1).Monsters((101, new Vector3(26, 0, 20)), (102, new Vector3(20, 0, 25))).Empty(9));

            Run(2.9f);
            Assert.Null(Top);
            Run(0.2f);
            Assert.IsType<CAIHangUp>(Top);
            Assert.True(Vector3.Distance(WalkGoal, new Vector3(20, 0, 25)) < 0.5f);
            Run(2, () => Role.GetActivityMgr().GetFirstActivity() is CRoleUseSkillActivity);
            Assert.IsType<CRoleUseSkillActivity>(Role.GetActivityMgr().GetFirstActivity());
        });
    }

    // The role's requests, read off the world connection by a listener standing in for the server
    // (as NetworkTests joins it; the role sends there while it is in the world).
    static void WithServer(Action<Func<int, byte[]>> test)
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        OtherMsgHandler handle = OtherMsgHandler.GetInstance();
        Thread.Sleep(150);
        NetworkManager.GetOtherInstance().StartNetworkManager();
        handle.Clear();
        handle.BeginConnect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        Task<Socket> accept = listener.AcceptSocketAsync();
        Assert.True(accept.Wait(5000));
        Socket server = accept.Result;
        server.ReceiveTimeout = 5000;
        Role.setInWorld(true);
        try
        {
            // The payload of the next request with this id.
            test(id =>
            {
                while (true)
                {
                    var (got, payload) = NextRequest(server);
                    if (got == id) return payload;
                }
            });
        }
        finally
        {
            Role.setInWorld(false);
            handle.Clear();
            server.Close();
            listener.Stop();
            for (int i = 0; i < 200; i++)
            {
                handle.GetMessage(out int id, out int code, out object content, out int len, false);
                if (id == 1008) break;
                Thread.Sleep(10);
            }
        }
    }

    [Fact]
    public void TheHangUpWalksToItsDropAndAsksForItWhenNear()
    {
        InWorld(() => WithServer(request =>
        {
            var drop = new Vector3(26, 0, 20);
            Enter(1001, Start, new Payload().Empty(4).Goods((401, drop, "100001")).Empty(6));
            HangUp();
            Run(2, () => Vector3.Distance(Role.GetPosition(), drop) < 1.5f);
            Assert.InRange(Vector3.Distance(Role.GetPosition(), drop), 1, 1.5f);

            byte[] pickUp = request((int)Message.ReqPickupGoods.MsgID.eMsgID);
            Assert.Equal(401, MessageTools.deserialize<Message.ReqPickupGoods>(pickUp, pickUp.Length).entityId);
        }));
    }

    // The server gives the first main task (ResTaskInfo, Lua's): main.lua's task 1, to talk to the
    // NPC of spawner 2 on map 1002 and hand it in there. The idle new role goes to do it instead of
    // hanging up (CRoleIdleActivity asks Lua's AutoGoFirstTaskAI), through the gate.
    [Fact]
    public void TheIdleNewRoleDoesItsMainTaskThroughTheGateToItsNpcOnTheOtherMapAndHandsItIn()
    {
        InWorld(() => WithMainLua("", lua => OnServer(main => WithServer(request =>
        {
            var gate = new Vector3(20, 0, 40);
            Enter(1001, Start, new Payload().Empty(5).Gates((601, gate)).Empty(5));
            HangUp();
            Reply(main, (int)Message.ResTaskInfo.MsgID.eMsgID, MessageTools.Serialize(new Message.ResTaskInfo { data = new Message.KTaskData { taskId = 1, taskType = 1 } }));
            // It comes over the network: main.lua takes it in its Update, within a few real seconds.
            using (LuaFunction update = lua.GetFunction("Update"))
                for (DateTime until = DateTime.UtcNow.AddSeconds(5); !(Top is CAIVisitNPCTask) && DateTime.UtcNow < until; Thread.Sleep(10))
                {
                    update.Call(0f, 0f);
                    Run(0.1f);
                }
            Assert.IsType<CAIVisitNPCTask>(Top);

            Run(6, () => Role.GetPosition() == gate);
            Run(0.2f);
            byte[] use = request((int)Message.ReqUseTransfroGate.MsgID.eMsgID);
            Assert.Equal(601, MessageTools.deserialize<Message.ReqUseTransfroGate>(use, use.Length).gateEntityId);

            // The server's answer: the role leaves the map and enters 1002, where the NPC stands.
            Receive(EEventID.PLAYER_LEAVE_MAP, new Payload());
            var npc = new Vector3(24, 0, 26);
            Enter(1002, new Vector3(12, 0, 20), new Payload().Empty(2).Npcs((202, npc, 2)).Empty(8));
            // Done, and the hang-up it replaced (t_role_ai 104) does not come back.
            Run(5, () => Top == null);
            Assert.Null(Top);
            Assert.InRange(Vector3.Distance(Role.GetPosition(), npc), 0.5f, 1.5f);
            Assert.Equal(202, CPlayerInput.GetInstance().GetCurrentTarget().GetEntityID());
            // Talking to it hands the task in.
            Run(1);
            byte[] submit = request((int)Message.ReqSubmitTask.MsgID.eMsgID);
            Assert.Equal(1, MessageTools.deserialize<Message.ReqSubmitTask>(submit, submit.Length).type);
        }))));
    }

    [Fact]
    public void AHangUpWithNoMonsterInRangeWaitsWhereItStartedUntilOneComes()
    {
        InWorld(() => InRange(() =>
        {
            // 9 from the centre, the range is 8.
            Enter(1001, Start, new Payload().Empty(1).Monsters((101, new Vector3(29, 0, 20))).Empty(9));
            HangUp();
            Run(2);
            Assert.IsType<CAIHangUp>(Top);
            Assert.Equal(-1, Target);
            Assert.Equal((Start, 0), (Role.GetPosition(), Role.GetWayPoints().Length()));

            Receive(EEventID.ADD_SCREEN_ENTITY_LIST, new Payload().Empty(1).Monsters((102, new Vector3(24, 0, 20))).Empty(9));
            Run(0.6f);
            Assert.Equal(102, Target);
            Assert.True(Vector3.Distance(WalkGoal, new Vector3(24, 0, 20)) < 0.5f);
        }));
    }

    // The stack: an event's AI goes on top and the one below waits; it carries on when the top one
    // ends, unless the event's t_role_ai row lists its type (row 101, a move: "1+2+5"). A transfer
    // that needs no teleport or may not have one ends at once.
    [Fact]
    public void AnEventPushesItsAiOverTheTopAndStopsTheTypesItsRowLists()
    {
        InWorld(() =>
        {
            Enter(1001, Start, new Payload().Empty(1).Monsters((101, new Vector3(29, 0, 20))).Empty(9));
            HangUp();
            CAIBase hangUp = Top;

            // A transfer to the map the role is on ends at once; t_role_ai has no row 118.
            CAITMParam transfer = LuaParam.TransforMapParam;
            transfer.evtId = EEventID.InputTransforMap;
            transfer.mapId = 1001;
            Global.g_eventDispatcher.DispatchEvent(EEventID.InputTransforMap, transfer);
            Assert.IsType<CAITransforToMap>(Top);
            Run(0.1f);
            Assert.Same(hangUp, Top);
            // So does one to a map that takes no teleports (tip 105277).
            AddMap(9102).t_use_transmission = 0;
            transfer.mapId = 9102;
            Global.g_eventDispatcher.DispatchEvent(EEventID.InputTransforMap, transfer);
            Run(0.1f);
            Assert.Same(hangUp, Top);

            CAIMoveParam move = LuaParam.RoleMoveParam;
            move.evtId = EEventID.InputMoveEvent;
            move.moveType = 0;
            move.targetPos = new Vector3(22, 0, 20);
            Global.g_eventDispatcher.DispatchEvent(EEventID.InputMoveEvent, move);
            Assert.IsType<CAIMove>(Top);
            Run(2, () => Top == null);
            Assert.Null(Top);
            Assert.True(Vector3.Distance(Role.GetPosition(), new Vector3(22, 0, 20)) < 1);
        });
    }

    [Fact]
    public void PausesNestAndTheStackActsOnlyOnceEachIsResumed()
    {
        InWorld(() =>
        {
            Enter(1001, Start, new Payload().Empty(1).Monsters((101, new Vector3(26, 0, 20))).Empty(9));
            BoolParam pause = LuaParam.TogglePauseAllAIParam;
            foreach (bool value in new[] { true, true, false })
            {
                pause.value = value;
                Global.g_eventDispatcher.DispatchEvent(EEventID.TogglePauseAllAI, pause);
            }
            HangUp();
            Run(1);
            Assert.True(Role.GetAIManager().Paused);
            Assert.Equal((Start, 0), (Role.GetPosition(), Role.GetWayPoints().Length()));

            pause.value = false;
            Global.g_eventDispatcher.DispatchEvent(EEventID.TogglePauseAllAI, pause);
            Run(0.1f);
            Assert.True(Vector3.Distance(WalkGoal, new Vector3(26, 0, 20)) < 0.5f);
        });
    }

    [Fact]
    public void ClearingTheStackLeavesTheAutoDefenderPickingTheNearestEnemy()
    {
        InWorld(() =>
        {
            Enter(1001, Start, new Payload().Empty(1).Monsters((101, new Vector3(26, 0, 20))).Empty(9));
            Run(0.1f);
            HangUp();
            Global.g_eventDispatcher.DispatchEvent(EEventID.ClearAI, null);
            Assert.Null(Top);

            Receive(EEventID.ADD_SCREEN_ENTITY_LIST, new Payload().Empty(1).Monsters((102, new Vector3(21, 0, 20))).Empty(9));
            Run(0.6f);
            Assert.Null(Top);
            Assert.Equal(102, CPlayerInput.GetInstance().GetCurrentTarget().GetEntityID());
        });
    }

    // Target choice of each hang-up kind, the first field of the map's t_ai; the second is the
    // range (hundredths) around the hang-up's centre.

    [Fact]
    public void TheHangUpTakesItsOwnDropBeforeTheNearestMonsterAndLeavesOthersDrops()
    {
        InWorld(() =>
        {
            Enter(1001, Start, new Payload().Empty(1).Monsters((101, new Vector3(26, 0, 20)), (102, new Vector3(20, 0, 25)))
                .Empty(2).Goods((401, new Vector3(20, 0, 14), "100002"), (402, new Vector3(13, 0, 20), "100001")).Empty(6));
            HangUp();
            Assert.Equal(402, Target);

            Leave(402);
            HangUp();
            Assert.Equal(102, Target);
        });
    }

    [Fact]
    public void ThePointHangUpOfACloneMapCentresOnItsNearestSpawnPoint()
    {
        InWorld(() => InRange(() =>
        {
            Map(9101, "1+800", isClone: 1);
            foreach (var (id, point) in new[] { (91011, "40,0,20"), (91012, "40,0,35") })
                AddRow(GameDataManager.Instance.t_spawerContainer, id, new t_spawerBean { t_id = id, t_map_id = 9101, t_spawer_type = 0, t_spaw_point = point });
            Enter(9101, Start, new Payload().Empty(1).Monsters((101, new Vector3(23, 0, 20)), (102, new Vector3(42, 0, 20)), (103, new Vector3(40, 0, 33))).Empty(9));
            HangUp();
            Assert.IsType<CAIPointHangUp>(Top);
            Assert.Equal(102, Target);
        }));
    }

    [Fact]
    public void ThePlayerHangUpFightsTheNearestMonsterAndLeavesDropsAlone()
    {
        InWorld(() =>
        {
            Map(9102, "2+800");
            Enter(9102, Start, new Payload().Empty(1).Monsters((101, new Vector3(26, 0, 20)), (102, new Vector3(20, 0, 25)))
                .Empty(2).Goods((401, new Vector3(21, 0, 20), "100001")).Empty(6));
            HangUp();
            Assert.IsType<CAIPlayerHangUp>(Top);
            Assert.Equal(102, Target);
        });
    }

    [Fact]
    public void ThePathHangUpCentresOnItsFirstPatrolPoint()
    {
        InWorld(() => InRange(() =>
        {
            Map(9103, "3+800+40,0,20+40,0,35");
            Enter(9103, Start, new Payload().Empty(1).Monsters((101, new Vector3(23, 0, 20)), (102, new Vector3(42, 0, 20)), (103, new Vector3(40, 0, 33))).Empty(9));
            HangUp();
            Assert.IsType<CAIPathHangUp>(Top);
            Assert.Equal(102, Target);
        }));
    }

    static void Collection() =>
        AddRow(GameDataManager.Instance.t_collectionContainer, 5001, new t_collectionBean { t_id = 5001, t_name = "草药", t_range = 150, t_power_time = 2000 });

    [Fact]
    public void TheCollectionAndHangUpTakesTheNearestCollectionInRangeAndNoMonster()
    {
        InWorld(() =>
        {
            Collection();
            Map(9104, "4+800");
            // 10 from the centre; a monster nearer.
            Enter(9104, Start, new Payload().Empty(1).Monsters((101, new Vector3(22, 0, 20)))
                .Empty(5).Collections((501, new Vector3(30, 0, 20))).Empty(3));
            HangUp();
            Assert.IsType<AICollectionAndHangUp>(Top);
            Assert.Equal(-1, Target);

            Receive(EEventID.ADD_SCREEN_ENTITY_LIST, new Payload().Empty(7).Collections((502, new Vector3(26, 0, 20)), (503, new Vector3(20, 0, 25))).Empty(3));
            HangUp();
            Assert.Equal(503, Target);
        });
    }

    [Fact]
    public void TheCollectionHangUpTakesTheNearestCollectionAtAnyRange()
    {
        InWorld(() =>
        {
            Collection();
            Map(9105, "5+800");
            Enter(9105, Start, new Payload().Empty(1).Monsters((101, new Vector3(22, 0, 20)))
                .Empty(5).Collections((501, new Vector3(30, 0, 20)), (502, new Vector3(20, 0, 32))).Empty(3));
            HangUp();
            Assert.IsType<CAICollectionHangUp>(Top);
            Assert.Equal(501, Target);
        });
    }

    // CollectionNear (t_role_ai 113): the role walks to the nearest collection and, once it stands
    // idle within a tile of it, selects it and the AI ends.
    [Fact]
    public void TheNearCollectionAiWalksToTheNearestCollectionAndSelectsItOnceTheRoleStands()
    {
        InWorld(() =>
        {
            Collection();
            Enter(1001, Start, new Payload().Empty(7).Collections((501, new Vector3(23, 0, 20)), (502, new Vector3(20, 0, 26))).Empty(3));
            CNewAIParam p = LuaParam.RoleHangUpParam;
            p.evtId = EEventID.CollectionNear;
            Global.g_eventDispatcher.DispatchEvent(EEventID.CollectionNear, p);
            Assert.Equal(EAIType.CollectionNear, Top.GetAIType());

            Run(5, () => Top == null);
            Assert.Null(Top);
            Assert.Equal(501, CPlayerInput.GetInstance().GetCurrentTarget().GetEntityID());
        });
    }

    [Fact]
    public void TheFirstHangUpTakesTheKindItsMapRanksHighestThenTheNext()
    {
        InWorld(() =>
        {
            Collection();
            // Ranks of players, monsters, collections, goods.
            Map(9110, "10+800+0+2+3+1");
            Enter(9110, Start, new Payload().Empty(1).Monsters((101, new Vector3(21, 0, 20)))
                .Empty(2).Goods((401, new Vector3(22, 0, 20), "100001")).Empty(2).Collections((501, new Vector3(26, 0, 20))).Empty(3));
            HangUp();
            Assert.IsType<AIFirstHangUp>(Top);
            Assert.Equal(501, Target);

            Leave(501);
            HangUp();
            Assert.Equal(101, Target);

            Leave(101);
            HangUp();
            Assert.Equal(401, Target);
        });
    }

    // Goods ranked below zero: a drop alone in view is not taken.
    [Fact]
    public void TheFirstHangUpLeavesAKindItsMapRanksBelowZero()
    {
        InWorld(() =>
        {
            Map(9111, "10+800+0+2+3+-1");
            Enter(9111, Start, new Payload().Empty(4).Goods((401, new Vector3(22, 0, 20), "100001")).Empty(6));
            HangUp();
            Assert.IsType<AIFirstHangUp>(Top);
            Assert.Equal(-1, Target);
        });
    }

    // Lua's order to use an item at a spot on this map: the role walks there and uses it once near.
    [Fact]
    public void TheRoleWalksToTheSpotGivenAndUsesTheItemThere()
    {
        InWorld(() => WithMainLua("", lua => OnServer(main =>
        {
            Enter(1001, Start);
            var spot = new Vector3(26, 0, 20);
            var p = new CAIGoToMapUseItemParam { evtId = EEventID.GoToMapUseItem, mapId = 1001, pos = spot, strPos = "26,0,20", itemId = 31001, itemNum = 1 };
            Global.g_eventDispatcher.DispatchEvent(EEventID.GoToMapUseItem, p);
            Run(4, () => Top == null);

            Assert.Null(Top);
            Assert.InRange(Vector3.Distance(Role.GetPosition(), spot), 0, 1);
            // The moves' requests come first.
            var (id, payload) = NextRequest(main);
            while (id != (int)Message.ReqUseItem.MsgID.eMsgID) (id, payload) = NextRequest(main);
            Message.ReqUseItem use = MessageTools.deserialize<Message.ReqUseItem>(payload, payload.Length);
            Assert.Equal((31001, 1), (use.itemId, use.num));
        })));
    }
}
