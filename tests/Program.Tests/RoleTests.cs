using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Data.Containers;
using LuaInterface;
using Tower;
using UnityEngine;
using Xunit;

// The role's changes, its pet and mount, its escort and its gathering, as the server's messages
// reach them (GameManagerInCS dispatches each by its id: a protobuf one as the CNetworkByte, a binary
// one read from BinaryStreamReader), with main.lua as the launcher's Lua state and the services the
// program starts; over the shipped tables (t_skin 7001 pet, 8001 mount; t_dart 5201, delivered at
// spawner 1; t_collection 5101 of 3 s in a 1.5 range; t_global 16477: gains of properties 2 and 12
// are shown) and views. The role enters map 1001 at (20, 0, 20) as entity 1.
public class RoleTests
{
    const float Frame = 1f / 30;
    static readonly Vector3 Start = new Vector3(20, 0, 20);

    class Scripts : LuaFileUtils
    {
        // main.lua, its prints kept for the test to read.
        public override byte[] ReadFile(string fileName) => fileName == "test.lua"
            ? System.Text.Encoding.UTF8.GetBytes("printed = {}\nprint = function(s) printed[#printed + 1] = s end\nrequire('main')\nfunction Printed() return table.concat(printed, '\\n') end")
            : File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "lua_scripts.bytes", fileName));
    }

    // Made fresh for each test (the frame loop's reset destroys what they hold) and put back after.
    static readonly FieldInfo[] s_singletons = new[] {
        (typeof(WindowManager), "mSingleton"), (typeof(ResManager), "instance"), (typeof(HangPointManager), "m_instance"),
        (typeof(CPlayerInput), "m_instance"), (typeof(CPlayerInput).Assembly.GetType("Tower.CSelectEffectMgr"), "m_instance"),
    }.Select(f => f.Item1.GetField(f.Item2, BindingFlags.NonPublic | BindingFlags.Static)).ToArray();

    static LuaState s_lua;
    static CRole Role => CRole.GetInstance();

    static void InWorld(Action test)
    {
        string run = Path.Combine(Path.GetTempPath(), "role-" + Guid.NewGuid().ToString("N"));
        object[] saved = s_singletons.Select(f => f.GetValue(null)).ToArray();
        Environment.SetEnvironmentVariable("GAME_RUN_DIR", run);
        FrameLoop.Reset();
        Array.ForEach(s_singletons, f => f.SetValue(null, null));
        PathUtil.InitPath();
        ConfigManager.Singleton.LoadBean();
        GameDataManager.Instance.loadAll();
        new Action[] { CMapSetting.Initialize, LuaParam.Initialize, StaticParam.Initialize }.ToList().ForEach(init => init());
        LuaFileUtils savedFiles = LuaFileUtils.Instance;
        LuaFileUtils.Instance = new Scripts();
        // The launcher whose Lua state LuaBrigde calls.
        PropertyInfo singleton = typeof(GameLauncher).GetProperty("Singleton");
        object savedLauncher = singleton.GetValue(null);
        var go = new GameObject("GameLauncher");
        go.SetActive(false);
        singleton.SetValue(null, go.AddComponent<GameLauncher>());
        typeof(GameLauncher).GetField("luaState", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(singleton.GetValue(null), s_lua = new LuaState());
        var services = new (Action init, Action uninit)[] {
            (CMapService.GetInstance().InitService, CMapService.GetInstance().UninitService),
            (CRoleService.GetInstance().InitService, CRoleService.GetInstance().UninitService),
            (CPetAndMountService.GetInstance().InitService, CPetAndMountService.GetInstance().UninitService),
            (CEscortService.GetInstance().InitService, CEscortService.GetInstance().UninitService),
            (CCollectionService.GetInstance().InitService, CCollectionService.GetInstance().UninitService),
        };
        try
        {
            LuaBinder.Bind(s_lua);
            s_lua.OpenLibs(LuaDLL.luaopen_pb);
            s_lua.Start();
            s_lua.DoFile("test.lua");
            LuaFileUtils.Instance = savedFiles;
            Array.ForEach(services, s => s.init());
            // The plates, as GameManagerInCS loads them and GameStateInGame places them; the views
            // main.lua opens with the role's data.
            _ = WindowManager.Singleton;
            HangPointManager.GetInstance().Load();
            for (int i = 0; i < 100 && !ResManager.Singleton.IsLoaded("wnd_hangPoint_yb"); i++) FrameLoop.Step(Frame);
            HangPointManager.GetInstance().Init();
            using (LuaFunction open = s_lua.GetFunction("OpenWindow"))
            {
                open.Call("InGame/ExpAndGoldTips", "wnd_expTips");
                open.Call("InGame/LevelTips", "wnd_levelTips");
            }
            // The role as PLAYER_INFO makes it (CRole reads its data's JSON).
            CTempletFactory.GetInstance().CreateObject<CRole>(CTempletFactory.ETempletType.ROLE, "0+1", new Message.ResPlayerInfo {
                roleId = "100001", prefession = 1, nickname = "player1", level = 1, speed = 500, serverTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                data = @"{""attacker"": {""defender"": {""camp"": 1, ""currentHp"": 1000}}, ""createTime"": ""1700000000123""}" });
            Receive(EEventID.PLAYER_ENTER_MAP, new Message.ResPlayerEnterMap { mapId = 1001, entityId = 1, lineId = 1, worldServeId = 1,
                position = new Message.KVector3 { x = Start.x, z = Start.z }, direction = new Message.KVector3 { z = 1 } });
            test();
        }
        finally
        {
            Array.ForEach(services, s => s.uninit());
            LuaFileUtils.Instance = savedFiles;
            CEntityManager.GetInstance().ClearAllEntity();
            // Unloading the map ends with the launcher's Lua GC, which finds no launcher here.
            try { CMap.GetInstance().UnLoad(); } catch (NullReferenceException) { }
            singleton.SetValue(null, savedLauncher);
            s_lua.Dispose();
            Role.DestoryMe();
            HangPointManager plates = HangPointManager.GetInstance();
            plates.Clear();
            plates.UnLoad();
            if (s_singletons[4].GetValue(null) is IClassCache effects) CClassCacheManager.Delete(effects);
            FrameLoop.Reset();
            Array.ForEach(s_singletons, f => f.SetValue(null, saved[Array.IndexOf(s_singletons, f)]));
            Environment.SetEnvironmentVariable("GAME_RUN_DIR", null);
            PathUtil.InitPath();
            Directory.Delete(run, true);
        }
    }

    // A server message as GameManagerInCS hands it on: a binary one (Payload) in BinaryStreamReader,
    // a protobuf one as the CNetworkByte; then the frames CSeparateManager takes for a screen list.
    static void Receive(EEventID id, object msg)
    {
        var bytes = new MemoryStream();
        if (msg is Payload payload) bytes.Write(payload.Bytes());
        else ProtoBuf.Serializer.NonGeneric.Serialize(bytes, msg);
        (StaticParam.NetowrkByte.m_content, StaticParam.NetowrkByte.m_len) = (bytes.ToArray(), (int)bytes.Length);
        BinaryStreamReader.Singleton.SetBytes(bytes.ToArray(), 0, (int)bytes.Length);
        Global.g_eventDispatcher.DispatchEvent(id, StaticParam.NetowrkByte);
        StaticParam.NetowrkByte.m_content = null;
        for (int frames = 0; frames < 100 && CSeparateManager.GetInstance().IsRunning(); frames++)
            CSeparateManager.GetInstance().Update(Time.fixedDeltaTime);
    }

    // Frames of the in-game state (the frame loop, the entities, the timers) until the time is up
    // or the condition holds.
    static void Run(float seconds, Func<bool> until = null)
    {
        for (float t = 0; t < seconds && !(until?.Invoke() ?? false); t += Frame)
        {
            FrameLoop.Step(Frame);
            CEntityManager.GetInstance().Update(Frame);
            CTimerManager.GetInstance().Update(Frame);
        }
    }

    // What the events of one id raised on a dispatcher carried (taken as they come: most
    // parameters are shared and refilled) while the action runs.
    static List<T> Raised<T>(CEventDispatcher dispatcher, EEventID id, Func<IParam, T> take, Action action)
    {
        var seen = new List<T>();
        object owner = new object();
        dispatcher.AddEventListener(id, p => seen.Add(take(p)), owner);
        try { action(); }
        finally { dispatcher.RemoveEventListenerOfObj(owner); }
        return seen;
    }

    static string Printed()
    {
        using (LuaFunction printed = s_lua.GetFunction("Printed")) return (string)printed.Call()[0];
    }

    // The texts a gain view shows: its clones of WindowContent/ZUIImage in view.
    static string[] Shown(Component view)
    {
        Transform content = view.transform.Find("WindowContent");
        return Enumerable.Range(0, content.childCount).Select(content.GetChild).Where(c => c.gameObject.activeSelf && c.localScale != Vector3.zero)
            .Select(c => c.Find("ZUIText").GetComponent<ZUIText>().text).Where(text => text != "").ToArray();
    }

    // Screen lists (an Int16 count per kind, in CMapService's order) and other binary payloads
    // (little-endian, a string an Int16 byte length then UTF-8).
    class Payload : List<object>
    {
        public Payload I16(int v) => Put((short)v);
        public Payload I32(int v) => Put(v);
        public Payload I64(long v) => Put(v);
        public Payload F(float v) => Put(v);
        public Payload B(byte v) => Put(v);
        public Payload S(string v) => Put(v);
        public Payload V(Vector3 v) => Put(v.x).Put(v.y).Put(v.z);
        Payload Put(object v) { Add(v); return this; }

        public byte[] Bytes()
        {
            var bytes = new MemoryStream();
            using (var w = new BinaryWriter(bytes))
                foreach (object v in this)
                    switch (v)
                    {
                        case short n: w.Write(n); break;
                        case int n: w.Write(n); break;
                        case long n: w.Write(n); break;
                        case float n: w.Write(n); break;
                        case byte n: w.Write(n); break;
                        case string text: byte[] utf8 = System.Text.Encoding.UTF8.GetBytes(text); w.Write((short)utf8.Length); w.Write(utf8); break;
                    }
            return bytes.ToArray();
        }

        public Payload Empty(int kinds) { for (int i = 0; i < kinds; i++) I16(0); return this; }

        // One entry of a kind: its Int16 id and template, then CEntity's fields; a mover adds
        // CDefender's (1000 HP, camp 1) and CMover's (speed 500).
        public Payload One(int id, int template, Vector3 pos, bool mover = true)
        {
            I16(1).I16(id).I32(template).I32(id).I32((int)CEntity.EEntityState.Idle).V(pos).V(new Vector3(0, 0, 1)).S("").I32(0);
            return mover ? F(1000).F(1000).I32(1).I64(1).I16(0).I32(500).I32(0).I32(0).I16(0) : this;
        }

        // A player of the role's camp, no template id.
        public Payload Player(int id, Vector3 pos) =>
            I16(1).I16(id).I32(id).I32((int)CEntity.EEntityState.Idle).V(pos).V(new Vector3(0, 0, 1)).S("").I32(0).F(1000).F(1000).I32(1).I64(1).I16(0)
            .I32(500).I32(0).I32(0).I16(0).I16(0).I32(1).I32(0).B(0).S("").S("路人").I32(0).S("200001").I32(0).I16(0).I16(0).I64(0).S("").I32(-1)
            .I32(0).I32(0).I32(0).I32(0).I32(-1).I32(-1).I32(-1).I32(0).I32(0).S("").I16(0).I16(0);
    }

    [Fact]
    public void TheServersChangesLandInTheRolesStateRaiseItsEventsAndShowItsGains()
    {
        InWorld(() =>
        {
            var types = new[] { CDefender.EPropertyType.DEFENSE, CDefender.EPropertyType.ATTACK, CDefender.EPropertyType.EXP,
                CDefender.EPropertyType.LEVEL, CDefender.EPropertyType.GOODEVIL };
            float[] before = types.Select(Role.GetPropertyWithType).ToArray();
            var changes = Raised(Role.GetEventDispatcher(), EEventID.ChangeProperty_Event, p => ((StaticParam.CChangePropertyEventParam)p).m_propertyType, () =>
            {
                // CHANGE_PROPERTY: entity, change flag, count, then type, part and change each.
                Receive(EEventID.CHANGE_PROPERTY, new Payload().I32(1).I32(0).I16(2)
                    .I32((int)CDefender.EPropertyType.DEFENSE).I32((int)CDefender.EPropertyFlag.BASE).F(50)
                    .I32((int)CDefender.EPropertyType.ATTACK).I32((int)CDefender.EPropertyFlag.BASE).F(20));
                // ADD_EXP: the exp gained, an extra.
                Receive(EEventID.ADD_EXP, new Payload().I64(150).I32(0));
                Receive(EEventID.LEVEL_UP, new Message.ResLevelUp { level = 2, exp = 0 });
                // The server sends the new good/evil, the role keeps it as a gain.
                Receive(EEventID.CHANGE_GOODEVILE, new Message.ResChangeGoodEvil { entityId = 1, goodEvil = 10 });
            });
            // The level-up's exp comes after its level.
            Assert.Equal(types.Take(4).Append(CDefender.EPropertyType.EXP).Append(CDefender.EPropertyType.GOODEVIL), changes);
            Assert.Equal(new float[] { 50, 20, 150, 1, 10 }, types.Select((type, i) => Role.GetPropertyWithType(type) - before[i]));

            var speed = Raised(Role.GetEventDispatcher(), EEventID.EscortingSpeedChange, p => ((FloatParam)p).value,
                () => Receive(EEventID.CHANGE_SPEED, new Message.ResChangeSpeed { entityId = 1, speed = 600 }));
            var camp = Raised(Global.g_eventDispatcher, EEventID.ChangeRelationships_Event, p => p,
                () => Receive(EEventID.CHANGE_CAMPID, new Message.ResChangeCampId { entityId = 1, compId = 3 }));
            Assert.Equal((600f, 600f, 3L, 1), (Role.GetSpeed(), speed.Single(), Role.GetCompId(), camp.Count));

            // Only the listed property's gain is shown; the exp as its glyphs (150: B F A).
            Run(1);
            Assert.Equal(new[] { "+50" }, Shown(CLevelTips.GetInstance()));
            Assert.Equal(new[] { "LKBFA" }, Shown(CExpAndGoldTips.GetInstance()));
        });
    }

    // CDefender's parts of a property: base and attached never below 0 together, the scale (parts
    // per ten thousand) never below -10000; a gain is shown for the role's listed properties only.
    // Lua's call to raise the realm asks the server; its answer reaches the role, whose plate shows
    // the shipped t_realm row's badge.
    [Fact]
    public void LuasCallRaisesTheRealmAndTheAnswerShowsItsBadgeOnTheRolesPlate()
    {
        InWorld(() => World.OnServer(server =>
        {
            using (LuaFunction raise = s_lua.GetFunction("UnityToLuaTools.ReqUpRealm")) raise.Call();
            World.Request<Message.ReqUpAmbit>(server, 1102162);
            Receive(EEventID.UP_AMBIT, new Message.ResAmbitInfo { curId = 1, entityId = 1 });
            Run(0.5f);
            Assert.Equal(1, Role.RealmId);
            ZUIImage badge = GameObject.Find("[GlobalUI_Root]/GlobalCanavs/" + UILayer.Effect).GetComponentsInChildren<HangPointWnd>()
                .Select(p => p.transform.Find("WindowContent/hang/txtRoleName/txtRoleName/imgRealm")).Single(b => b.gameObject.activeInHierarchy).GetComponent<ZUIImage>();
            Assert.Equal("ui_realm_1", badge.sprite.name);
        }));
    }

    [Fact]
    public void APropertyKeepsItsFloorsAndOnlyListedGainsAreShown()
    {
        InWorld(() =>
        {
            float Change(CDefender.EPropertyType type, CDefender.EPropertyFlag part, float value)
            {
                Receive(EEventID.CHANGE_PROPERTY, new Payload().I32(1).I32(0).I16(1).I32((int)type).I32((int)part).F(value));
                return Role.GetPropertyWithType(type);
            }
            var attack = CDefender.EPropertyType.ATTACK;
            Change(attack, CDefender.EPropertyFlag.ATTACH, 20);
            Assert.Equal(0, Change(attack, CDefender.EPropertyFlag.BASE, -1000));
            Assert.Equal(120, Change(attack, CDefender.EPropertyFlag.BASE, 120));
            Assert.Equal(0, Change(attack, CDefender.EPropertyFlag.PROPORTION, -12000));
            Assert.Equal(150, Change(attack, CDefender.EPropertyFlag.PROPORTION, 12500));

            // The listed property falling.
            Change(CDefender.EPropertyType.DEFENSE, CDefender.EPropertyFlag.BASE, -10);
            Run(1);
            Assert.Empty(Shown(CLevelTips.GetInstance()));
        });
    }

    [Fact]
    public void PetMountAndBeautyMessagesReachTheirEntitiesAndThePetAndBeautyHideTogether()
    {
        InWorld(() =>
        {
            // Another player; the role's pet (CAttacker, then active, owner, mount shape); its
            // beauty (CAttacker, then owner, active).
            var other = new Vector3(22, 0, 18);
            Receive(EEventID.ADD_SCREEN_ENTITY_LIST, new Payload().Player(301, other).Empty(2).One(701, 7001, new Vector3(18, 0, 20)).I16(0).B(1).I32(1).I32(0)
                .Empty(6).One(702, 7001, new Vector3(22, 0, 20)).I16(0).I32(1).B(1));
            var pet = (CPet)CEntityManager.GetInstance().GetEntity(701);
            var beauty = (ValkyrieBeauty)CEntityManager.GetInstance().GetEntity(702);

            var forLua = Raised(Global.g_eventDispatcher, EEventID.PetActiveForLua, p => ((BoolParam)p).value,
                () => Receive(EEventID.ResSetPetActive, new Message.ResSetPetActive { entityId = 701, active = false }));
            Receive(EEventID.ResChangeBeautyShape, new Message.ResChangeBeautyShape { entityId = 702, shapeId = 8001 });
            Assert.Equal((false, false, 8001), (pet.IsActive(), forLua.Single(), beauty.GetSkinId()));

            Role.SetShowPetAndBeauty(true);
            Assert.Equal((true, true), (pet.IsActive(), beauty.GetIsShow()));
            Role.SetShowPetAndBeauty(false);
            Assert.Equal((false, false), (pet.IsActive(), beauty.GetIsShow()));

            // The role mounts, which Lua hears with the state; the other player, who has not, stays
            // where it stands.
            using (LuaFunction load = s_lua.GetFunction("load"))
            using (var listen = (LuaFunction)load.Call("Tower.Global.g_eventDispatcher:AddLuaEventListener(Tower.EEventID.MountStateChangeForLua, function(_, p) print('mount ' .. tostring(p.value)) end, nil)")[0])
                listen.Call();
            Receive(EEventID.ResChangeMountShape, new Message.ResChangeMountShape { entityId = 1, shapeId = 8001 });
            Receive(EEventID.ResSetMountState, new Message.ResSetMountState { entityId = 1, isOn = true });
            Run(1);
            Assert.Equal((true, 8001, "mount true"), (Role.GetMountIsOn(), Role.GetMountId(), Printed().Split('\n').Last()));
            Assert.Equal(other, CEntityManager.GetInstance().GetEntity(301).GetShowObj().GetPosition());

            // An activity skin given while mounted waits hidden and shows once the role rides down.
            EntityToLuaTools.ChangeRoleWingsAndGrowthModShow((int)CPlayer.EGrowthSytem.ActivitySkin, "1250");
            CPlayer.PlayerShowIdData skin = Role.GetMagicMap()[(int)CPlayer.EGrowthSytem.ActivitySkin];
            Assert.False(skin.is_show);
            Receive(EEventID.ResSetMountState, new Message.ResSetMountState { entityId = 1, isOn = false });
            Assert.Equal((false, 1250, true), (Role.GetMountIsOn(), skin.showId, skin.is_show));
        });
    }

    // CEscortService follows the role's escort: its start, the positions the server reports, a
    // change of the role's entity that is not this role's, its stop.
    [Fact]
    public void TheEscortsMessagesMoveItsStateTheRoleFollowsItAndItsPlateFollowsTheCart()
    {
        InWorld(() =>
        {
            CEscortService escort = CEscortService.GetInstance();
            var camera = new GameObject("MainCamera") { tag = "MainCamera" };
            camera.AddComponent<Camera>();
            Receive(EEventID.ADD_SCREEN_ENTITY_LIST, new Payload().Empty(6).One(801, 5201, new Vector3(38, 0, 24)).S("player1").I32(1).Empty(4));
            var states = Raised(Global.g_eventDispatcher, EEventID.EscortStateChange, p => ((BoolParam)p).value,
                () => Receive((EEventID)CommandID.CMD_RES_ESCORT_START, new Message.ResStartEscort { entityId = 801, lineId = 1, mapId = 1001 }));
            Assert.Equal((true, true, 801, 1001), (states.Single(), escort.GetEscortState(), escort.GetEntityID(), escort.GetMapID()));
            Assert.Equal((true, false), (escort.GetFlag(), escort.GetFlag()));
            Assert.IsType<CAIFollowEscort>(Role.GetAIManager().CurAI);

            RectTransform plate = GameObject.FindObjectsOfType<EscortHangPoint>().Single(p => p.gameObject.activeSelf).transform.Find("WindowContent") as RectTransform;
            Assert.Equal("player1的镖车", plate.Find("hang/txtRoleName").GetComponent<ZUIText>().text);
            Vector2 was = plate.anchoredPosition;
            Receive(EEventID.START_MOVE_NOTICE, new Payload().I32(801).I32(2).V(new Vector3(38, 0, 24)).V(new Vector3(26, 0, 24)));
            Run(1);
            Assert.InRange(CEntityManager.GetInstance().GetEntity(801).GetPosition().x, 32, 34);
            Assert.NotEqual(was, plate.anchoredPosition);

            Receive((EEventID)CommandID.CMD_RES_ESCORTEDITY_POSITION, new Message.ResEscortPosition { x = 35, z = 24, mapId = 1001 });
            Receive((EEventID)CommandID.CMD_RES_CHANGE_ROLEENTITYID, new Message.ResChangeRoleEntityId { roleEntityId = 5, entityId = 802 });
            Assert.Equal((new Vector3(35, 0, 24), 801), (escort.GetPos(), escort.GetEntityID()));

            var stops = Raised(Global.g_eventDispatcher, EEventID.EscortStop, p => p, () => Receive((EEventID)CommandID.CMD_RES_ESCORT_END,
                new Message.ResStopEscort { stopType = (int)eEscortResult.RESULT_COMPLETE, leftCount = 2, rate = 100, escortId = 5201 }));
            Run(0.1f);
            Assert.Equal((1, false, 0, 0), (stops.Count, escort.GetEscortState(), escort.GetEntityID(), escort.GetMapID()));
            Assert.Null(Role.GetAIManager().CurAI);
            Assert.EndsWith("escort: 5201 delivered, rate 100, 2 left", Printed());
        });
    }

    static bool Gathering() => Role.GetActivityMgr().GetFirstActivity()?.GetActivityType() == CActivity.EActivityType.Collection;

    // A click picks the collection next to the role (CPlayerInput selects it as the player's
    // choice); the server's answers start and end the gathering.
    [Fact]
    public void AClickedCollectionIsGatheredWithTheServersAnswersAndItsDropShown()
    {
        InWorld(() =>
        {
            // CCollection: spawner, boss id (-1: none), boss type, camp.
            Receive(EEventID.ADD_SCREEN_ENTITY_LIST, new Payload().Empty(7).One(901, 5101, new Vector3(21, 0, 20), mover: false).I32(0).I32(-1).I32(0).I64(0).Empty(3));
            CPlayerInput.GetInstance().SetTarget(901, true);
            Run(0.5f, Gathering);
            Assert.IsType<CAICollection>(Role.GetAIManager().CurAI);

            // ResCollection (binary): the gatherer, then time left and total time.
            Receive((EEventID)EServerMsgLowID.ResCollection, new Payload().I32(1).S("3000:3000"));
            Assert.EndsWith("OtherHangPoint/CollectionHangPointWnd wnd_caiji on layer 4", Printed());
            Run(2.9f);
            Assert.True(Gathering());
            Run(0.2f);
            Assert.Null(Role.GetAIManager().CurAI);

            Receive((EEventID)EServerMsgLowID.ResCollectionOver, new Message.ResCollectionOver { collectionID = 5101 });
            Assert.EndsWith("collection: 5101 gathered, its drop shown", Printed());
        });
    }
}
