using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Data.Containers;
using Tower;
using UnityEngine;
using Xunit;
using static World;

// The world as the server's messages build it: the screen lists (ADD/DEL_SCREEN_ENTITY_LIST, binary,
// read field by field by each kind's InitInstance chain), the role's JSON blob (PLAYER_INFO) and
// the map's walk grid. Uses the shipped tables (t_player "0+1", t_job 1, t_monster 2001, t_npc 3001,
// t_skill "1001+1").
public class WorldTests
{
    class Payload : Payload<Payload> { }

    static void OnScreen(Action test)
    {
        InRun(() =>
        {
            CMapService.GetInstance().InitService();
            try
            {
                test();
            }
            finally
            {
                CEntityManager.GetInstance().ClearAllEntity();
                CMapService.GetInstance().UninitService();
            }
        });
    }

    [Fact]
    public void TheScreenListAddsAPlayerMonstersAndAnNpcAndTheRemovalListTakesOneOff()
    {
        OnScreen(() =>
        {
            var list = new Payload().I16(1).Player(301, "路人", new Vector3(22, 0, 18)).I16(2);
            foreach (int id in new[] { 101, 102 })
                list.Monster(id, new Vector3(24, 0, id - 80));
            list.I16(1).Npc(201, new Vector3(20, 0, 16));
            for (int i = 0; i < 8; i++) list.I16(0);

            Receive(EEventID.ADD_SCREEN_ENTITY_LIST, list);
            var kinds = new List<(int, CEntity.EEntityType)>();
            CEntityManager.GetInstance().VisitEntity((e, p) => { kinds.Add((e.GetEntityID(), e.GetEntityType())); return false; }, null);
            kinds.Sort();
            Assert.Equal(new[] { (101, CEntity.EEntityType.Monster), (102, CEntity.EEntityType.Monster), (201, CEntity.EEntityType.Npc), (301, CEntity.EEntityType.Player) }, kinds);
            Assert.Equal("路人", ((CPlayer)CEntityManager.GetInstance().GetEntity(301)).GetNickname());
            Assert.Equal(new Vector3(24, 0, 22), CEntityManager.GetInstance().GetEntity(102).GetPosition());

            Receive(EEventID.DEL_SCREEN_ENTITY_LIST, new Payload().I32(1).I32(301));
            Assert.Null(CEntityManager.GetInstance().GetEntity(301));
            Assert.NotNull(CEntityManager.GetInstance().GetEntity(101));
        });
    }

    // An entry of each kind read by CTempletFactory and the kind's InitInstance chain, as
    // CMapService's _AddPlayer/_AddMonster/_AddNpc read it (after the Int16 id and the template
    // id); the Int32 written after the entry must be the next thing left to read.
    static T Read<T>(CTempletFactory.ETempletType type, object templateId, Payload entry) where T : CEntity
    {
        byte[] bytes = entry.I32(0x5EA1).Bytes();
        BinaryStreamReader.Singleton.SetBytes(bytes, 0, bytes.Length);
        T entity = CTempletFactory.GetInstance().CreateObject<T>(type, templateId);
        Assert.Equal(0x5EA1, BinaryStreamReader.Singleton.ReadInt32());
        CEntityManager.GetInstance().AddEntity(entity);
        return entity;
    }

    [Fact]
    public void APlayerEntryFillsEveryFieldInTheOrderCPlayerReadsIt()
    {
        OnScreen(() =>
        {
            CPlayer player = Read<CPlayer>(CTempletFactory.ETempletType.PLAYER, "0+1", new Payload()
                .Entity(301, CEntity.EEntityState.Idle, new Vector3(22, 0, 18)).Fighter(600, 900, 7, 3, 450, "1001+1")
                // profession, mount, mounted, wings, name, good/evil, role id, attack sign, transfer
                // level, owns a boss, guild id and name, title, pet, VIP, guild job, fight power,
                // three growth ids, beauty, realm, partner name
                .I32(1).I32(12).B(0).S("w1").S("路人").I32(0).S("200001").I32(1).I16(2).I16(1).I64(55).S("g").I32(9)
                .I32(13).I32(4).I32(2).I32(12345).I32(5).I32(-1).I32(6).I32(8).I32(3).S("p")
                // equipment (slot, id) and fashions (slot, id)
                .I16(2).I32(0).I32(1100).I32(11).I32(1111).I16(1).I32(15).I32(77));

            Assert.Equal((301, new Vector3(22, 0, 18), 600f, 900f, 7, 3L, 450f), (player.GetEntityID(), player.GetPosition(),
                player.GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP), player.GetPropertyWithType(CDefender.EPropertyType.HP),
                player.GetLevel(), player.GetCompId(), player.GetSpeed()));
            Assert.Equal(new List<string> { "1001+1" }, player.GetSkillMgr().GetAllSkills());
            Assert.Equal((1, 12, false, "w1", "路人", "200001"), (player.GetProfession(), player.GetMountId(), player.GetMountIsOn(),
                player.GetWingsId(), player.GetNickname(), player.GetRoleId()));
            // The attack sign decides good/evil; the value before it is dropped.
            Assert.Equal((true, CPlayer.EGoodEvilState.BEELZEBUB), (player.GetAttackSign(), player.GetGoodEvilState()));
            Assert.Equal((true, "55", "g", 9, 13, 4, 2, 8, 3, "p"), (player.GetHasOwnBoss(), player.GetPlayerGuildId(), player.GetGuildName(),
                player.GetCurrentTitiel(), player.GetPetId(), player.GetVipLevel(), player.GetGuildJob(), player.GetBeautyID(), player.RealmId, player.GetPartName()));
            Assert.Equal((12345f, 5, 6), (player.GetPropertyWithType(CDefender.EPropertyType.FIGHTPOWER),
                player.GetMagicMap()[(int)CPlayer.EGrowthSytem.SORCERY_WEAPON].showId, player.GetMagicMap()[(int)CPlayer.EGrowthSytem.ActivitySkin].showId));
            Assert.Equal((1100, 1111, 77), (player.GetOutLineEquips()[0], player.GetOutLineEquips()[11], player.GetOutLineFashions()[15]));
        });
    }

    static object Get(object o, string getter) => o.GetType().GetMethod(getter, Type.EmptyTypes).Invoke(o, null);

    [Fact]
    public void AMonsterEntryReadsItsOwnerOnlyWhenFlaggedAndADashingOneItsDashData()
    {
        OnScreen(() =>
        {
            // CMonster is internal: read through its base and its public getters.
            CAttacker owned = Read<CAttacker>(CTempletFactory.ETempletType.MONSTER, 2001, new Payload()
                .Entity(101, CEntity.EEntityState.Idle, new Vector3(24, 0, 20)).Fighter(500, 1000, 3, 2, 300)
                .I32(1).I32(1).I32(40).S("player1"));
            Assert.Equal((101, 2001, 500f, 3, 2L, 300f), (owned.GetEntityID(), owned.GetTemplateID<int>(),
                owned.GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP), owned.GetLevel(), owned.GetCompId(), owned.GetSpeed()));
            Assert.Equal(((object)1, (object)40, (object)"player1"), (Get(owned, "GetOwner"), Get(owned, "GetBossNuQiValue"), Get(owned, "GetExclusiveRoleName")));

            // Not owned: the owner slot is read and dropped. Dashing: a dash string follows the
            // entity's Int32, read even when it does not parse.
            CAttacker free = Read<CAttacker>(CTempletFactory.ETempletType.MONSTER, 2001, new Payload()
                .Entity(102, CEntity.EEntityState.Dash, new Vector3(20, 0, 24)).S("x").Fighter(1000, 1000, 1, 2, 300)
                .I32(0).I32(7).I32(0).S(""));
            Assert.Equal(((object)-1, (object)0), (Get(free, "GetOwner"), Get(free, "GetBossNuQiValue")));
        });
    }

    [Fact]
    public void AnNpcEntryReadsItsFunctionsSpawnerExtraDataAndInteraction()
    {
        OnScreen(() =>
        {
            CNPC npc = Read<CNPC>(CTempletFactory.ETempletType.NPC, 3001, new Payload()
                .Entity(201, CEntity.EEntityState.Idle, new Vector3(20, 0, 16)).S("1+3").I32(4).S("extra").I32(2));

            Assert.Equal((201, 3001, new Vector3(20, 0, 16)), (npc.GetEntityID(), npc.GetNPCID(), npc.GetPosition()));
            Assert.Equal(new[] { 1, 3 }, npc.GetFunctionID());
            Assert.Equal((4, "extra", 2), (npc.GetSpawerId(), npc.GetExtraData(), npc.GetInteractionFlag()));
        });
    }

    [Fact]
    public void TheRoleBlobFillsTheRolesProgressModeSkillsCampAndHp()
    {
        InRun(() =>
        {
            var info = new Message.ResPlayerInfo { roleId = "100001", prefession = 1, nickname = "player1", level = 1, speed = 500,
                serverTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), data = @"{""exp"": 1234, ""goodEvil"": 5, ""cultivation"": 6,
                    ""expToCultivationTimes"": 2, ""pkMode"": 1, ""partName"": ""p"", ""attackSign"": 1,
                    ""attacker"": {""skillMgr"": {""skillManager"": [{""key"": ""1001+1""}], ""skillExp"": 30},
                        ""defender"": {""camp"": 3, ""currentHp"": 640, ""Entity"": {}}},
                    ""guildId"": ""77"", ""createTime"": ""1700000000123""}" };
            try
            {
                CRole role = CTempletFactory.GetInstance().CreateObject<CRole>(CTempletFactory.ETempletType.ROLE, "0+1", info);

                Assert.Same(CRole.GetInstance(), role);
                Assert.Equal(("100001", "player1", 1, 1), (role.GetRoleId(), role.GetNickname(), role.GetLevel(), role.GetProfession()));
                Assert.Equal((1234f, 5f, 6f, 2, 30f), (role.GetPropertyWithType(CDefender.EPropertyType.EXP), role.GetPropertyWithType(CDefender.EPropertyType.GOODEVIL),
                    role.GetPropertyWithType(CDefender.EPropertyType.CULTIVATION), role.GetExpToCultivationTimes(), role.GetPropertyWithType(CDefender.EPropertyType.SKILLEXP)));
                Assert.Equal(((CPlayer.EPKMode)1, "p", CPlayer.EGoodEvilState.BEELZEBUB), (role.GetPKMode(), role.GetPartName(), role.GetGoodEvilState()));
                Assert.Equal(new List<string> { "1001+1" }, role.GetSkillMgr().GetAllSkills());
                Assert.Equal((3L, 640f), (role.GetCompId(), role.GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP)));
                // Milliseconds to whole seconds.
                Assert.Equal(("77", "1700000000"), (role.GetPlayerGuildId(), role.GetRoleCreateTime()));
            }
            finally
            {
                CRole.GetInstance().DestoryMe();
            }
        });
    }

    // A walk grid in CMapTileManager's layout: xNum, yNum, cell width and height, then per cell
    // (rows of x) an Int32 pass value and three bools: transparent, safe, bubble point.
    static void WithGrid(int mapId, int xNum, int yNum, Func<int, int, (int pass, bool lucency, bool safety)> cell, Action test)
    {
        InRun(() =>
        {
            var w = new BinaryWriter(File.Create(PathUtil.GetBackABPath("client_worldtest")));
            w.Write(xNum); w.Write(yNum); w.Write(0.5f); w.Write(0.5f);
            for (int y = 0; y < yNum; y++)
                for (int x = 0; x < xNum; x++)
                {
                    var c = cell(x, y);
                    w.Write(c.pass); w.Write(c.lucency); w.Write(c.safety); w.Write(false);
                }
            w.Close();
            var grids = (System.Collections.IDictionary)typeof(CMapTileManager).GetField("m_mapIdTMapGrid", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(CMapTileManager.GetInstance());
            CMapTileManager.GetInstance().LoadMapGridData(mapId, "worldtest");
            try
            {
                test();
            }
            finally
            {
                grids.Remove(mapId);
            }
        });
    }

    [Fact]
    public void TileLookupsAtTheGridsFarEdgesAreOutsideNotTheNextRowsCells()
    {
        // 4 x 3 cells of 0.5: x from 0 to 2, z from 0 to 1.5. Every cell passes but (2, 1); only
        // the last cell is safe and transparent.
        WithGrid(9001, 4, 3, (x, y) => (x == 2 && y == 1 ? 2 : 1, x == 3 && y == 2, x == 3 && y == 2), () =>
        {
            CMapTileManager tiles = CMapTileManager.GetInstance();
            Assert.True(tiles.IsPassByGridPosition(9001, 3, 0));
            // x == xNum would be cell (0, 1) of the next row.
            Assert.False(tiles.IsPassByGridPosition(9001, 4, 0));
            Assert.True(tiles.IsPassByMapPosition(9001, 1.99f, 0.2f));
            Assert.False(tiles.IsPassByMapPosition(9001, 2f, 0.2f));
            Assert.False(tiles.IsPassByMapPosition(9001, 1.2f, 0.7f));
            Assert.True(tiles.IsSafetyByMapPosition(9001, 1.9f, 1.4f));
            Assert.True(tiles.IsLucencyByMapPosition(9001, 1.9f, 1.4f));
            // y == yNum is past the last row.
            Assert.False(tiles.IsSafetyByMapPosition(9001, 1.9f, 1.5f));
            Assert.False(tiles.IsLucencyByMapPosition(9001, 1.9f, 1.5f));
            Assert.False(tiles.IsBubblePointByMapPosition(9001, 0.2f, 1.5f));
        });
    }
}
