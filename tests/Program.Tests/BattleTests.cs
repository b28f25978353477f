using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using LuaInterface;
using Message;
using Tower;
using UnityEngine;
using Xunit;
using static World;

// Skills, battle results, buffs and death as the game joins them: the role (PLAYER_INFO, skill
// "1001+1": 1 s cooldown, 0.8 s cast, breakable after 0.6 s, range 3, targets "6+2;1+2") in map 1001
// with monsters (template 2001, camp 2) from the screen list; the role's requests over the main
// connection to a TcpListener on loopback playing the server; the server's binary answers handed to
// the services as GameManagerInCS hands them on. Then the rules the jobs rest on: cooldowns, break
// rules, target selection, hit numbers and each message's layout.
public class BattleTests
{
    static readonly Vector3 Start = new Vector3(20, 0, 20);
    const int UseSkillReq = 1032101, PickupReq = 1032104, ChooseEntityRes = 2181107;
    const int UseSkillRes = 1031101, UseEffectRes = 1031102, DeadRes = 1031105, AddBuffRes = 1041101, RemoveBuffRes = 1041102;

    static CRole Role => CRole.GetInstance();

    static readonly FieldInfo s_windowManager = typeof(WindowManager).GetField("mSingleton", BindingFlags.NonPublic | BindingFlags.Static);
    static readonly FieldInfo s_resManager = typeof(ResManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static);

    // In the world with the battle and buff services listening, the role on map 1001.
    static void InWorld(Action test) => World.InWorld(() =>
    {
        Battle("InitService");
        CBuffService.GetInstance().InitService();
        try
        {
            Enter(1001, Start);
            // The role object is pooled: a frame drops what it left an earlier map doing (LeaveMap
            // only cancels its activities).
            Run(0.1f);
            test();
        }
        finally
        {
            CBuffService.GetInstance().UninitService();
            Battle("UninitService");
        }
    });

    class Payload : Payload<Payload>
    {
        // ADD_SCREEN_ENTITY_LIST: no players, the monsters (template 2001, full HP, the given
        // camp), then an NPC if given and the kinds after it empty.
        public static Payload Screen((int id, Vector3 pos, long camp)[] monsters, (int id, Vector3 pos)? npc = null)
        {
            var p = new Payload().I16(0).I16(monsters.Length);
            foreach (var m in monsters)
                p.Monster(m.id, m.pos, camp: m.camp);
            if (npc == null) p.I16(0);
            else p.I16(1).Npc(npc.Value.id, npc.Value.pos);
            return p.Empty(8);
        }

        // A player entry, camp 1 as the role's.
        public static Payload Player(int id, Vector3 pos) => new Payload().I16(1).Player(id, "路人", pos).Empty(10);

        // The server's answers, in the order the services read them.
        public static Payload UseEffect(int attacker, int defender, float maxHp, float change, float hpBefore, int critical = 0) =>
            new Payload().I32(attacker).I32(1001).I32(defender).F(maxHp).F(change).F(hpBefore).I16(critical).F(0);
        public static Payload Dead(int id, int killer, string name = "player1", string roleId = "100001", int reviveSeconds = 0) =>
            new Payload().I32(id).I32(killer).S(name).S(roleId).I32(0).I32(reviveSeconds);
        public static Payload AddBuff(int buff, int entity, int ms) => new Payload().I32(buff).I32(entity).I32(ms);
        public static Payload RemoveBuff(int buff, int entity) => new Payload().I32(buff).I32(entity);
    }

    static void Receive(int id, Payload payload) => World.Receive((EEventID)id, payload.Bytes());

    static CEntity Entity(int id) => CEntityManager.GetInstance().GetEntity(id);

    static float Hp(int id) => ((CDefender)Entity(id)).GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP);

    static List<T> Listen<T>(CEntity entity, EEventID id, Func<IParam, T> take)
    {
        var got = new List<T>();
        entity.GetEventDispatcher().AddEventListener(id, p => got.Add(take(p)), got);
        return got;
    }

    [Fact]
    public void TheRolesSkillOnAMonsterReachesTheServerAndAUseStillCoolingDownSendsNothing()
    {
        InWorld(() => OnServer(server =>
        {
            Receive((int)EEventID.ADD_SCREEN_ENTITY_LIST, Payload.Screen(new[] { (101, new Vector3(22, 0, 20), 2L) }));
            CPlayerInput.GetInstance().SetTarget(101, false);

            Role.UseSkill("1001+1");
            Run(0.1f);
            var (id, payload) = NextRequest(server);
            // A move an earlier test left the role in may still be stopping: its requests go first.
            while (id == 101201 || id == 101202) (id, payload) = NextRequest(server);
            Assert.Equal(UseSkillReq, id);
            ReqUseSkill req = MessageTools.deserialize<ReqUseSkill>(payload, payload.Length);
            Assert.Equal(("1001+1", 101), (req.skillID, req.selectTarget));

            // The cast may be broken from 0.6 s; the cooldown (1 s) is not over: refused, nothing
            // goes out before the next request.
            Run(0.6f);
            Role.UseSkill("1001+1");
            Run(0.1f);
            NetworkManager.GetInstance().SendToGame(PickupReq, new byte[0]);
            Assert.Equal(PickupReq, NextRequest(server).id);

            Run(0.3f);
            Role.UseSkill("1001+1");
            Run(0.1f);
            Assert.Equal(UseSkillReq, NextRequest(server).id);
        }));
    }

    // A monster chosen as the target is asked for, and the answer (its HP, then its current HP, as
    // the server holds them) sets them on it and tells its HP bar.
    [Fact]
    public void AChosenTargetIsAskedForAndTheAnswerSetsItsHp()
    {
        InWorld(() => OnServer(server =>
        {
            Receive((int)EEventID.ADD_SCREEN_ENTITY_LIST, Payload.Screen(new[] { (101, new Vector3(22, 0, 20), 2L) }));
            CPlayerInput.GetInstance().SetTarget(101, false);
            Assert.Equal(101, Request<ReqChooseEntity>(server, ChooseEntityReq).entityId);

            var bars = Listen(Entity(101), EEventID.ChangeHp_Event, p => (((StaticParam.CChangeHpParam)p).m_Hp, ((StaticParam.CChangeHpParam)p).m_MaxHp));
            Receive(ChooseEntityRes, new Payload().I32(101).I32(2).I32((int)CDefender.EPropertyType.HP).I32(1).F(1200)
                .I32((int)CDefender.EPropertyType.CURRENT_HP).I32(1).F(700));
            Assert.Equal(700, Hp(101));
            Assert.Equal(new[] { (1000, 1200), (700, 1200) }, bars);
        }));
    }

    [Fact]
    public void TheServersHitsLowerTheMonstersHpWithAHitNumberAndItsDeathKillsIt()
    {
        InWorld(() =>
        {
            Receive((int)EEventID.ADD_SCREEN_ENTITY_LIST, Payload.Screen(new[] { (101, new Vector3(22, 0, 20), 2L) }));
            CEntity monster = Entity(101);
            var hits = Listen(monster, EEventID.BeAttackedEvent, p => ((StaticParam.CBeAttackedEventParam)p).m_deltaHP);
            var deaths = Listen(monster, EEventID.EntityDead_Event, p => ((StaticParam.CDeadEventParam)p).m_entityId);

            // The HP sent is the one before the hit; the change is applied to it.
            Receive(UseEffectRes, Payload.UseEffect(1, 101, 1000, -300, 1000));
            Assert.Equal(700f, Hp(101));
            Assert.Equal(new[] { -300f }, hits);
            Assert.Equal((21, 300), (StaticParam.BattleNumberAniParam.m_showType, StaticParam.BattleNumberAniParam.m_deltaHP));

            Receive(UseEffectRes, Payload.UseEffect(1, 101, 1000, -700, 700));
            Assert.Equal(0f, Hp(101));
            Assert.Empty(deaths);
            Assert.True(Role.DebuffAble(monster));

            Receive(DeadRes, Payload.Dead(101, 1));
            Run(0.1f);
            Assert.Equal(new[] { 101 }, deaths);
            Assert.Equal(CEntity.EEntityState.Dead, monster.GetState());
            Assert.IsType<CDeadActivity>(monster.GetActivityMgr().GetFirstActivity());
            Assert.False(Role.DebuffAble(monster));
        });
    }

    // The role's skill shows its name banner (the shipped skill-name view, t_skill_btn's images)
    // for 1.5 s; the role's hits shake the camera as t_skill_effect gives it (size 200: the view
    // narrows by up to 2 degrees, 6 steps, a step every 2 frames), a hit on the role does not.
    [Fact]
    public void TheRolesSkillShowsItsNameAndItsHitsShakeTheCamera()
    {
        InWorld(() => OnServer(server =>
        {
            GameObject view = (GameObject)ResManager.Singleton.LoadObjSync("wnd_skillName");
            CGameCameraCtl camera = CGameCameraCtl.GetInstance();
            camera.Init();
            try
            {
                Receive((int)EEventID.ADD_SCREEN_ENTITY_LIST, Payload.Screen(new[] { (101, new Vector3(22, 0, 20), 2L) }));
                CPlayerInput.GetInstance().SetTarget(101, false);
                Role.UseSkill("1001+1");
                Run(0.2f);
                int Banners() => view.transform.Find("WindowContent").Cast<Transform>().Count(b => b.gameObject.activeSelf);
                Assert.Equal(1, Banners());
                Run(1.8f);
                Assert.Equal(0, Banners());

                Global.g_eventDispatcher.DispatchEvent(EEventID.ChangeMap_Event);
                Role.SetViewPosition(Start);
                Camera lens = camera.GetCamera().GetComponent<Camera>();
                List<float> Views()
                {
                    var seen = new List<float>();
                    for (int i = 0; i < 12; i++)
                    {
                        camera.Update(1f / 30);
                        seen.Add(lens.fieldOfView);
                    }
                    return seen;
                }
                Receive(UseEffectRes, Payload.UseEffect(101, 1, 1000, -50, 1000));
                Assert.All(Views(), v => Assert.Equal(CMapSetting.CameraFieldOfView, v));
                Receive(UseEffectRes, Payload.UseEffect(1, 101, 1000, -300, 1000));
                List<float> shaken = Views();
                Assert.All(shaken, v => Assert.InRange(v, CMapSetting.CameraFieldOfView - 2, CMapSetting.CameraFieldOfView));
                Assert.Contains(shaken, v => v < CMapSetting.CameraFieldOfView);
                Assert.Equal(CMapSetting.CameraFieldOfView, shaken[shaken.Count - 1]);
            }
            finally
            {
                camera.Uninit();
                UnityEngine.Object.Destroy(view);
            }
        }));
    }

    [Fact]
    public void TheServersBuffIsAddedToTheRoleAndTakenOffAgain()
    {
        InWorld(() =>
        {
            var added = Listen(Role, EEventID.AddBuff_Event, p => ((StaticParam.CBuffEventParam)p).m_buffId);
            var removed = Listen(Role, EEventID.RemoveBuff_Event, p => ((StaticParam.CBuffEventParam)p).m_buffId);

            Receive(AddBuffRes, Payload.AddBuff(1001, 1, 3000));
            Assert.Equal(new[] { 1001 }, Role.GetBuffMgr().GetBuffList());
            Assert.Equal(3, Role.GetBuffMgr().GetBuffTime(1001));
            Assert.Equal(new[] { 1001 }, added);

            Receive(RemoveBuffRes, Payload.RemoveBuff(1001, 1));
            Assert.Null(Role.GetBuffMgr().GetBuffList());
            Assert.Equal(new[] { 1001 }, removed);
        });
    }

    [Fact]
    public void ACooldownRefusesTheSkillUntilItsTimeHasPassedAndAnotherUseStartsItAgain()
    {
        InWorld(() =>
        {
            CSkill skill = Role.GetSkillMgr().GetSkill("1001+1");
            Assert.True(skill.Usable());
            skill.SkillUsed();
            Assert.False(skill.Usable());
            CTimerManager.GetInstance().Update(0.95f);
            Assert.False(skill.Usable());
            CTimerManager.GetInstance().Update(0.1f);
            Assert.True(skill.Usable());

            // A use before the end restarts the whole cooldown; the first one's end does not count.
            skill.SkillUsed();
            CTimerManager.GetInstance().Update(0.6f);
            skill.SkillUsed();
            CTimerManager.GetInstance().Update(0.6f);
            Assert.False(skill.Usable());
            CTimerManager.GetInstance().Update(0.45f);
            Assert.True(skill.Usable());
        });
    }

    [Fact]
    public void ACastMayBeBrokenOnlyFromItsBreakTimeAndSaysSoOncePerCast()
    {
        InWorld(() =>
        {
            Receive((int)EEventID.ADD_SCREEN_ENTITY_LIST, Payload.Screen(new[] { (101, new Vector3(22, 0, 20), 2L) }));
            CPlayerInput.GetInstance().SetTarget(101, false);
            var breaks = Listen(Role, EEventID.HasBreakSkill, p => 0);
            CSkill skill = Role.GetSkillMgr().GetSkill("1001+1");

            Role.UseSkill("1001+1");
            Run(0.4f);
            var cast = (CUseSkillActivity)Role.GetActivityMgr().GetFirstActivity();
            Assert.False(skill.CanBreakMe("1001", cast.GetTotalPassedTime()));
            Assert.Empty(breaks);
            Run(0.3f);
            Assert.True(skill.CanBreakMe("1001", cast.GetTotalPassedTime()));
            Assert.Single(breaks);

            Run(0.5f);
            Role.UseSkill("1001+1");
            Run(0.8f);
            Assert.Equal(2, breaks.Count);
        });
    }

    [Fact]
    public void TheSkillsTargetsAreWhatTakesTheAttackersDebuffAndTypeTwoKeepsPlayers()
    {
        InWorld(() =>
        {
            Receive((int)EEventID.ADD_SCREEN_ENTITY_LIST, Payload.Screen(
                new[] { (101, new Vector3(22, 0, 20), 2L), (102, new Vector3(20, 0, 22), 1L) }));
            Receive((int)EEventID.ADD_SCREEN_ENTITY_LIST, Payload.Player(301, new Vector3(21, 0, 21)));
            Run(0.1f);
            CTargetSelectorManager selectors = CTargetSelectorManager.GetInstance();
            List<CEntity> Select(string rule, int target) => new List<CEntity>(selectors.SelectTarget(Role, rule, Entity(target)));

            // "6+2;1+2": the target, kept when it takes the role's debuff: a monster of either
            // camp, not another player.
            Assert.Equal(new[] { Entity(101) }, Select("6+2;1+2", 101));
            Assert.Equal(new[] { Entity(102) }, Select("6+2;1+2", 102));
            Assert.Empty(Select("6+2;1+2", 301));
            // "1+1": what takes its buff: itself, not a monster.
            Assert.Empty(Select("6+2;1+1", 102));
            Assert.Equal(new CEntity[] { Role }, Select("6+1;1+1", 101));
            // Type 2, code 1: players only.
            Assert.Equal(new[] { Entity(301) }, Select("6+2;2+1", 301));
            Assert.Empty(Select("6+2;2+1", 101));
        });
    }

    [Fact]
    public void HitNumbersTellTheRolesOwnHitsCriticalsMissesAndHealsApart()
    {
        InWorld(() =>
        {
            Receive((int)EEventID.ADD_SCREEN_ENTITY_LIST, Payload.Screen(new[] { (101, new Vector3(22, 0, 20), 2L), (102, new Vector3(20, 0, 22), 2L) }));
            StaticParam.CBattleNumberAniParam number = StaticParam.BattleNumberAniParam;
            (int, int, int) Shown() => (number.m_showType, number.numberType, number.m_deltaHP);

            // The role hit: its own max HP is not taken from the message.
            Receive(UseEffectRes, Payload.UseEffect(101, 1, 5000, -100, 1000));
            Assert.Equal((11, 1, 100), Shown());
            Assert.Equal((900f, 1000f), (Hp(1), Role.GetPropertyWithType(CDefender.EPropertyType.HP)));

            Receive(UseEffectRes, Payload.UseEffect(1, 101, 1000, -200, 1000, critical: 1));
            Assert.Equal((22, 3, 200), Shown());
            Receive(UseEffectRes, Payload.UseEffect(1, 101, 1000, -200, 800, critical: 2));
            Assert.Equal((23, 3, 200), Shown());
            Receive(UseEffectRes, Payload.UseEffect(1, 101, 1000, 0, 600));
            Assert.Equal((24, 0, 0), Shown());
            Receive(UseEffectRes, Payload.UseEffect(1, 101, 1000, 50, 600));
            Assert.Equal((15, 1, 50), Shown());
            Assert.Equal(650f, Hp(101));

            // Between two others: the HP changes, no number.
            number.m_showType = 0;
            Receive(UseEffectRes, Payload.UseEffect(101, 102, 1000, -100, 1000));
            Assert.Equal((900f, 0), (Hp(102), number.m_showType));
        });
    }

    // The role killed by the other player (ResDead: killer, 5 s to revive) on map 1001, where
    // t_can_revenge is 1: the dead activity opens main.lua's revival window with the killer and asks
    // the server to make the killer an enemy (ReqAddEnemy; the answer fills the enemy list). The
    // window takes the normal revive once the 5 s are over (ReqReviveNormal); the server's full HP
    // (ResSetProperty) and ResRevive stand the role again, and the window closes.
    [Fact]
    public void TheKilledRoleMakesItsKillerAnEnemyAndRevivesFromTheRevivalWindowWithItsHpBack()
    {
        World.InWorld(() => WithMainLua("", lua => OnServer(server =>
        {
            Battle("InitService");
            FriendsService.GetInstance().UninitService();
            FriendsService.GetInstance().InitService();
            var asked = new List<(int, int)>();
            Global.g_eventDispatcher.AddEventListener(EEventID.OnClickRevival_Event, p => asked.Add((((StaticParam.CReqReviveParam)p).value1, ((StaticParam.CReqReviveParam)p).value2)), asked);
            try
            {
                Enter(1001, Start, Payload.Player(301, new Vector3(22, 0, 20)).Bytes());
                Run(0.1f);
                Receive(UseEffectRes, Payload.UseEffect(301, 1, 1000, -50, 50));
                Receive(DeadRes, Payload.Dead(1, 301, "路人", "200001", 5));
                Run(0.1f);
                Assert.Equal(CEntity.EEntityState.Dead, Role.GetState());
                Assert.IsType<CRoleDeadActivity>(Role.GetActivityMgr().GetFirstActivity());
                Assert.True(LuaBrigde.GetInstance().CallLua<bool>("IsWindowShowingByPrefab", "wnd_Sgp_battleResults"));

                Assert.Equal("200001", Request<ReqAddEnemy>(server, (int)ReqAddEnemy.MsgID.eMsgID).roleId);
                World.Receive(EEventID.ResAddEnemy, new ResAddEnemy { enemy = new FriendData { roleId = "200001", roleName = "路人", onlineState = 1, profession = 1, level = 1, offlineTime = "0" } });
                Assert.Equal(new[] { "200001" }, FriendsService.GetInstance().GetEnemyList().ConvertAll(f => f.m_friendData.roleId));

                // main.lua's frames count the revive time down.
                using (LuaFunction update = lua.GetFunction("Update"))
                {
                    void Frames(float seconds)
                    {
                        for (float t = 0; t < seconds; t += 1f / 30)
                        {
                            update.Call(1f / 30, 1f / 30);
                            Run(1f / 30);
                        }
                    }
                    Frames(4.8f);
                    Assert.Empty(asked);
                    Frames(0.4f);
                }
                Assert.Equal(new[] { (1, 0) }, asked);
                // The dead role's ride down (MountUpDown) goes first.
                var (id, payload) = NextRequest(server);
                while (id == (int)ReqSetMountState.MsgID.eMsgID) (id, payload) = NextRequest(server);
                Assert.Equal(1032103, id);
                Assert.Equal(1, MessageTools.deserialize<ReqReviveNormal>(payload, payload.Length).entityId);

                var hp = new ResSetProperty();
                hp.properties.Add(new Property { type = (int)CDefender.EPropertyType.CURRENT_HP, valueType = (int)CDefender.EPropertyFlag.BASE, value = 1000 });
                World.Receive(EEventID.SET_PROPERTY, hp);
                Receive(1031106, new Payload().I32(1));
                Run(0.2f);
                Assert.False(Role.IsDead());
                Assert.Equal(1000f, Hp(1));
                Assert.False(LuaBrigde.GetInstance().CallLua<bool>("IsWindowShowingByPrefab", "wnd_Sgp_battleResults"));
            }
            finally
            {
                Global.g_eventDispatcher.RemoveEventListenerOfObj(asked);
                FriendsService.GetInstance().UninitService();
                Battle("UninitService");
            }
        })), s_windowManager, s_resManager);
    }

    // Each message followed by a marker: the handler must leave exactly the marker unread.
    static void ReceiveWhole(int id, Payload payload)
    {
        Receive(id, payload.I32(0x5EA1));
        Assert.Equal(0x5EA1, BinaryStreamReader.Singleton.ReadInt32());
    }

    [Fact]
    public void EachBattleMessageIsReadInItsOwnLayout()
    {
        InWorld(() =>
        {
            Receive((int)EEventID.ADD_SCREEN_ENTITY_LIST, Payload.Screen(new[] { (101, new Vector3(22, 0, 20), 2L), (102, new Vector3(20, 0, 22), 2L) }));

            // ResUseSkill: caster, target, position, direction, skill: the monster casts at the role.
            ReceiveWhole(UseSkillRes, new Payload().I32(101).I32(1).V(new Vector3(22, 0, 20)).V(new Vector3(-1, 0, 0)).S("1001+1"));
            Run(0.1f);
            var cast = Assert.IsType<CUseSkillActivity>(Entity(101).GetActivityMgr().GetFirstActivity());
            Assert.Equal(("1001+1", new Vector3(-1, 0, 0)), (cast.GetSkillID(), Entity(101).GetDirection()));

            ReceiveWhole(UseEffectRes, Payload.UseEffect(1, 102, 1000, -300, 1000));
            Assert.Equal(700f, Hp(102));
            ReceiveWhole(DeadRes, Payload.Dead(102, 1));
            Run(0.1f);
            Assert.Equal(CEntity.EEntityState.Dead, Entity(102).GetState());
            ReceiveWhole(AddBuffRes, Payload.AddBuff(1001, 101, 3000));
            Assert.NotNull(((CDefender)Entity(101)).GetBuffMgr().GetBuff(1001));
            ReceiveWhole(RemoveBuffRes, Payload.RemoveBuff(1001, 101));
            Assert.Null(((CDefender)Entity(101)).GetBuffMgr().GetBuff(1001));
        });
    }
}
