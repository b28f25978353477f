using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Data.Containers;
using LuaInterface;
using Tower;
using UnityEngine;
using Xunit;
using static World;

// Name plates and head-top views: HangPointManager's pools of plates for the entities of the
// server's screen lists, the target portrait's boss layers, the floating combat numbers and the
// ping; on the shipped tables (t_monster 2001, boss 2002 with 5 layers, t_npc 3001, t_global 10263,
// t_language 100036) and prefabs. The role enters map 1001 at (20, 0, 20) as entity 1; windows
// open through main.lua's OpenWindow, as the program opens them.
public class PlateTests
{
    // Made fresh for each test (the frame loop's reset destroys what they hold) and put back after.
    static readonly FieldInfo[] s_singletons = {
        typeof(WindowManager).GetField("mSingleton", BindingFlags.NonPublic | BindingFlags.Static),
        typeof(ResManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static),
        typeof(HangPointManager).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static),
        typeof(CPlayerInput).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static),
        typeof(CPlayerInput).Assembly.GetType("Tower.CSelectEffectMgr").GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static),
    };

    static readonly string[] s_plates = { "wnd_hangPoint", "Wnd_hangPoint_pet", "wnd_hangPoint_collection", "wnd_hangPoint_npc",
        "Wnd_hangPoint_good", "wnd_hangPoint_yb", "wnd_hangPoint_transfor", "wnd_hangPoint_tombstone" };

    // The tables, main.lua as the launcher's Lua state, the UI root and the plate pools (GameManagerInCS
    // loads them, GameStateInGame places them), the services, then the role in map 1001.
    static void InWorld(Action test) => InRun(() => WithMainLua("", lua =>
    {
        s_lua = lua;
        CMapService.GetInstance().InitService();
        Battle("InitService");
        try
        {
            _ = WindowManager.Singleton;
            HangPointManager.GetInstance().Load();
            for (int i = 0; i < 100 && !s_plates.All(ResManager.Singleton.IsLoaded); i++) FrameLoop.Step(Frame);
            HangPointManager.GetInstance().Init();

            CreateRole();
            Enter(1001, new Vector3(20, 0, 20));
            test();
        }
        finally
        {
            CEntityManager.GetInstance().ClearAllEntity();
            // Its last step, the launcher's Lua GC, has no launcher here; the map is unloaded by then.
            try { CMap.GetInstance().UnLoad(); } catch (NullReferenceException) { }
            CRole.GetInstance().DestoryMe();
            HangPointManager.GetInstance().Clear();
            HangPointManager.GetInstance().UnLoad();
            Battle("UninitService");
            CMapService.GetInstance().UninitService();
            if (s_singletons[4].GetValue(null) is IClassCache effects) CClassCacheManager.Delete(effects);
        }
    }), s_singletons);

    const float Frame = 1f / 30;

    static LuaState s_lua;

    // A window that main.lua opens itself, as it opens it (no parameter).
    static double Open(string script, string prefab)
    {
        using (LuaFunction open = s_lua.GetFunction("OpenWindow"))
            return (double)open.Call(script, prefab)[0];
    }

    // Frames of the in-game state: the frame loop and the timers.
    static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += Frame)
        {
            FrameLoop.Step(Frame);
            CTimerManager.GetInstance().Update(Frame);
        }
    }

    // The screen lists: each kind's entries after its count.
    class Payload : Payload<Payload>
    {
        public Payload Players(params (int id, string name, Vector3 pos)[] list)
        {
            I16(list.Length);
            foreach (var p in list)
                Player(p.id, p.name, p.pos);
            return this;
        }

        // Monsters of camp 2 (the role's enemies), 1000 HP.
        public Payload Monsters(int template, params (int id, Vector3 pos)[] list)
        {
            I16(list.Length);
            foreach (var m in list)
                Monster(m.id, m.pos, template);
            return this;
        }

        public Payload Npcs(params int[] ids)
        {
            I16(ids.Length);
            foreach (int id in ids)
                Npc(id, new Vector3(20, 0, 16));
            return this;
        }
    }

    static void Leave(params int[] ids)
    {
        var list = new Payload().I32(ids.Length);
        foreach (int id in ids) list.I32(id);
        Receive(EEventID.DEL_SCREEN_ENTITY_LIST, list);
    }

    // ResUseEffect (1031102) as the server sends a hit of the role on a monster: max HP, the change,
    // the HP before it.
    static void Hit(int target, float hpBefore, float hpAfter) =>
        Receive((EEventID)1031102, new Payload().I32(1).I32(1001).I32(target).F(1000).F(hpAfter - hpBefore).F(hpBefore).I16(0).F(0));

    static Transform Layer(UILayer layer) => GameObject.Find("[GlobalUI_Root]/GlobalCanavs/" + layer).transform;

    // The plates of a kind in the pool (its template too), and those taken.
    static T[] Pooled<T>() where T : Component => Layer(UILayer.Effect).GetComponentsInChildren<T>(true);
    static T[] Taken<T>() where T : Component => Pooled<T>().Where(p => p.gameObject.activeSelf).ToArray();

    static string PlayerName(HangPointWnd plate) => plate.transform.Find("WindowContent/hang/txtRoleName/txtRoleName/txtRoleName").GetComponent<ZUIText>().text;

    [Fact]
    public void EachEntityOfTheScreenListTakesAPlateOfItsKindFromThePoolAndGivesItBackWhenItLeaves()
    {
        InWorld(() =>
        {
            Receive(EEventID.ADD_SCREEN_ENTITY_LIST, new Payload().Players((301, "路人", new Vector3(22, 0, 18)))
                .Monsters(2001, (101, new Vector3(24, 0, 20))).Npcs(201).Empty(8));

            // The role's and the other player's plates from the player pool (20 made up front, and
            // the template), the NPC's from the NPC pool.
            Assert.Equal(21, Pooled<HangPointWnd>().Length);
            HangPointWnd[] players = Taken<HangPointWnd>();
            Assert.Equal(2, players.Length);
            HangPointWnd other = players.Single(p => PlayerName(p).Contains("路人"));
            Assert.Contains("player1", PlayerName(players.Single(p => p != other)));
            NPCHangPoint npc = Assert.Single(Taken<NPCHangPoint>());

            Leave(301);
            Assert.False(other.gameObject.activeSelf);
            Assert.Single(Taken<HangPointWnd>());
            Assert.True(npc.gameObject.activeSelf);

            // The next player takes the plate given back.
            Receive(EEventID.ADD_SCREEN_ENTITY_LIST, new Payload().Players((302, "过客", new Vector3(18, 0, 18))).Empty(10));
            Assert.True(other.gameObject.activeSelf);
            Assert.Contains("过客", PlayerName(other));
            Assert.Equal(21, Pooled<HangPointWnd>().Length);
        });
    }

    [Fact]
    public void ASelectedMonsterShowsItsLabelUntilItLeaves()
    {
        InWorld(() =>
        {
            Receive(EEventID.ADD_SCREEN_ENTITY_LIST, new Payload().Empty(1).Monsters(2001, (101, new Vector3(24, 0, 20))).Empty(9));
            // CPlayerInput opens the monster's label through Lua the first time one is selected.
            CPlayerInput.GetInstance().SetTarget(101);
            MonsterHangPointWnd label = Assert.Single(Pooled<MonsterHangPointWnd>());
            Assert.Equal("野狼(1)", label.transform.Find("WindowContent/hang/txtRoleName").GetComponent<ZUIText>().text);

            // Given back, it is parked off screen.
            Leave(101);
            Assert.Equal(new Vector2(float.MinValue, float.MinValue), ((RectTransform)label.transform.Find("WindowContent")).anchoredPosition);
        });
    }

    [Fact]
    public void APoolGrowsWhenEveryPlateIsTakenAndResetTrimsOnlyIdlePlatesAboveItsSize()
    {
        InWorld(() =>
        {
            // Ten NPC plates are made up front: twelve NPCs clone two more.
            int[] ids = Enumerable.Range(201, 12).ToArray();
            Receive(EEventID.ADD_SCREEN_ENTITY_LIST, new Payload().Empty(2).Npcs(ids).Empty(8));
            Assert.Equal(12, Taken<NPCHangPoint>().Length);
            Assert.Equal(13, Pooled<NPCHangPoint>().Length);

            // One idle above the size: it goes; the eleven taken stay, above the size.
            Leave(201);
            HangPointManager.GetInstance().Reset();
            FrameLoop.Step(Frame);
            Assert.Equal(11, Taken<NPCHangPoint>().Length);
            Assert.Equal(12, Pooled<NPCHangPoint>().Length);

            // Three idle, one above the size: two stay for the next NPCs.
            Leave(202, 203, 204);
            HangPointManager.GetInstance().Reset();
            FrameLoop.Step(Frame);
            Assert.Equal(8, Taken<NPCHangPoint>().Length);
            Assert.Equal(11, Pooled<NPCHangPoint>().Length);
        });
    }

    // What the program does when the role picks a target: CPlayerInput opens the portrait through
    // Lua the first time.
    static Transform SelectBoss()
    {
        Receive(EEventID.ADD_SCREEN_ENTITY_LIST, new Payload().Empty(1).Monsters(2002, (103, new Vector3(16, 0, 20))).Empty(9));
        CPlayerInput.GetInstance().SetTarget(103);
        return Layer(UILayer.HUD).GetComponentInChildren<EntityTopHeadWnd>().transform;
    }

    static string Blood(Transform wnd) => wnd.Find("WindowContent/Boss/RoleTouXiang/TouXiang/txtBlood").GetComponent<ZUIText>().text;
    static ZUIDoubleProgressBar Bar(Transform wnd) => wnd.Find("WindowContent/Boss/RoleTouXiang/TouXiang/BloodBar").GetComponent<ZUIDoubleProgressBar>();

    // The layer fills shown, back to front.
    static string[] Shown(Transform wnd)
    {
        Transform bar = Bar(wnd).transform;
        var shown = new List<string>();
        for (int i = 0; i < bar.childCount; i++)
            if (bar.GetChild(i).name.StartsWith("FillImage") && bar.GetChild(i).localScale == Vector3.one) shown.Add(bar.GetChild(i).name);
        return shown.ToArray();
    }

    [Fact]
    public void ASelectedBossShowsItsLayeredBarAndAHitTakesItDownALayer()
    {
        InWorld(() =>
        {
            Transform wnd = SelectBoss();
            Assert.Equal((Vector3.one, Vector3.zero), (wnd.Find("WindowContent/Boss").localScale, wnd.Find("WindowContent/otherPlayer").localScale));
            Assert.Equal("狼王", wnd.Find("WindowContent/Boss/RoleTouXiang/TouXiang/txtName").GetComponent<ZUIText>().text);
            Assert.Equal("X5", Blood(wnd));

            // 1000 HP in five layers of 200: 700 is the fourth layer, half full, over the third.
            Hit(103, 1000, 700);
            Assert.Equal("X4", Blood(wnd));
            Assert.Equal(new[] { "FillImage3", "FillImage4" }, Shown(wnd));
            Assert.Equal(("FillImage4", 0.5f), (Bar(wnd).Foreground.name, Bar(wnd).Value));

            // 400, on a layer's boundary: the second layer, full.
            Hit(103, 700, 400);
            Assert.Equal(("X2", 1f), (Blood(wnd), Bar(wnd).Value));
        });
    }

    [Fact]
    public void BossLayersCycleFiveFillsTheTrailingBarRestartsFullOnANewLayerAndTheLastHasNothingBehind()
    {
        InWorld(() =>
        {
            // Full HP: five layers, the fifth (fill 0) full over fill 4.
            Transform wnd = SelectBoss();
            Assert.Equal(new[] { "FillImage4", "FillImage0" }, Shown(wnd));
            Assert.InRange(Bar(wnd).Value, 0.999f, 1f);

            // 450: layer three a quarter full; the trailing bar runs down to it.
            Hit(103, 1000, 450);
            Run(0.6f);
            Assert.Equal(("X3", 0.25f, 0.25f), (Blood(wnd), Bar(wnd).Value, Bar(wnd).PreValue));

            // 390: into layer two at 0.95, above the trailing bar: that starts again from full.
            Hit(103, 450, 390);
            Assert.Equal(("X2", 1f), (Blood(wnd), Bar(wnd).PreValue));
            Assert.Equal(new[] { "FillImage1", "FillImage2" }, Shown(wnd));

            // The last layer shows alone; at 0 HP a sliver of it stays.
            Hit(103, 390, 100);
            Assert.Equal("X1", Blood(wnd));
            Assert.Equal(new[] { "FillImage1" }, Shown(wnd));
            Hit(103, 100, 0);
            Assert.Equal(("X1", 0.005f), (Blood(wnd), Bar(wnd).Value));
        });
    }

    // The popups of NumberAniWnd's root: its template "Ani" first, then its clones.
    static Transform[] Popups(Transform wnd) => Enumerable.Range(1, wnd.childCount - 1).Select(wnd.GetChild).ToArray();

    [Fact]
    public void AHitOfTheRoleShowsItsNumberOverTheMonster()
    {
        InWorld(() =>
        {
            Open("InGame/NumberAni", "wnd_numberAni");
            Transform wnd = NumberAniWnd.GetInstance().transform;
            Receive(EEventID.ADD_SCREEN_ENTITY_LIST, new Payload().Empty(1).Monsters(2001, (101, new Vector3(24, 0, 20))).Empty(9));

            // A normal hit on a monster (type 21) in its glyphs; the monster is right of the role.
            Hit(101, 1000, 700);
            Transform shown = Assert.Single(Popups(wnd), p => p.gameObject.activeSelf);
            Transform text = Assert.Single(Enumerable.Range(0, shown.childCount).Select(shown.GetChild), c => c.gameObject.activeSelf);
            Assert.Equal(("Numberyou", "=::"), (text.name, text.GetComponent<ZUIText>().text));
        });
    }

    [Fact]
    public void NumberPopupsAreClonedOnlyWhenAllSixAreShowingAndReusedOnceHidden()
    {
        InWorld(() =>
        {
            Open("InGame/NumberAni", "wnd_numberAni");
            Transform wnd = NumberAniWnd.GetInstance().transform;
            Receive(EEventID.ADD_SCREEN_ENTITY_LIST, new Payload().Empty(1).Monsters(2001, (101, new Vector3(24, 0, 20))).Empty(9));
            Assert.Equal(6, Popups(wnd).Length);

            for (int i = 0; i < 7; i++) Hit(101, 1000 - 10 * i, 990 - 10 * i);
            Assert.Equal((7, 7), (Popups(wnd).Length, Popups(wnd).Count(p => p.gameObject.activeSelf)));

            // Each hides 0.95 s after it shows.
            Run(1f);
            Assert.DoesNotContain(Popups(wnd), p => p.gameObject.activeSelf);
            Hit(101, 930, 920);
            Assert.Equal((7, 1), (Popups(wnd).Length, Popups(wnd).Count(p => p.gameObject.activeSelf)));
        });
    }

    [Fact]
    public void ThePingShowsTheRoundTripInTheColourOfItsRangeAndAValueOutsideEveryRangeChangesNothing()
    {
        InWorld(() =>
        {
            double id = Open("InGame/PingWnd", "wnd_ping");
            ZUIText text = Layer(UILayer.HUD).GetComponentInChildren<PingWnd>().transform.Find("WindowContent/txtping").GetComponent<ZUIText>();

            // What GameManagerInCS dispatches for a ping reply: the round trip in ms, 4 bytes.
            void Reply(int ms)
            {
                StaticParam.NetowrkByte.m_content = BitConverter.GetBytes(ms);
                StaticParam.NetowrkByte.m_len = 4;
                Global.g_eventDispatcher.DispatchEvent(EEventID.eEventNetWorkResponse, StaticParam.NetowrkByte);
                StaticParam.NetowrkByte.m_content = null;
            }

            // t_global 10263: 0-100 green, 101-300 yellow, 301-99999 red; bounds included.
            Reply(100);
            Assert.Equal("<color=#00FF00>100ms</color>", text.text);
            Reply(101);
            Assert.Equal("<color=#FFFF00>101ms</color>", text.text);
            Reply(-1);
            Assert.Equal("<color=#FFFF00>101ms</color>", text.text);

            // Closed, it listens no more.
            LuaBrigde.GetInstance().CloseWindw(id);
            Reply(42);
            Assert.Equal("<color=#FFFF00>101ms</color>", text.text);
        });
    }
}
