using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Data.Containers;
using Tower;
using UnityEngine;
using Xunit;

// The world as the server's messages build it: the screen lists (ADD/DEL_SCREEN_ENTITY_LIST, binary,
// read field by field by each kind's InitInstance chain), the role's JSON blob (PLAYER_INFO) and
// the map's walk grid. Uses the shipped tables (map 1001, t_player "0+1", t_job 1, t_monster 2001,
// t_npc 3001, t_skill "1001+1").
public class WorldTests
{
    static void InRun(Action test)
    {
        string run = Path.Combine(Path.GetTempPath(), "world-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_RUN_DIR", run);
        FrameLoop.Reset();
        PathUtil.InitPath();
        ConfigManager.Singleton.LoadBean();
        GameDataManager.Instance.loadAll();
        CMapSetting.Initialize();
        LuaParam.Initialize();
        StaticParam.Initialize();
        try
        {
            test();
        }
        finally
        {
            FrameLoop.Reset();
            Environment.SetEnvironmentVariable("GAME_RUN_DIR", null);
            PathUtil.InitPath();
            Directory.Delete(run, true);
        }
    }

    // The binary layout of the server to client payloads (BinaryStreamReader): little-endian, a
    // string an Int16 byte length then UTF-8.
    class Payload
    {
        readonly MemoryStream m_stream = new MemoryStream();
        readonly BinaryWriter m_w;

        public Payload() { m_w = new BinaryWriter(m_stream); }

        public Payload I16(int v) { m_w.Write((short)v); return this; }
        public Payload I32(int v) { m_w.Write(v); return this; }
        public Payload I64(long v) { m_w.Write(v); return this; }
        public Payload F(float v) { m_w.Write(v); return this; }
        public Payload B(byte v) { m_w.Write(v); return this; }
        public Payload S(string v) { byte[] b = Encoding.UTF8.GetBytes(v); m_w.Write((short)b.Length); m_w.Write(b); return this; }
        public Payload V(Vector3 v) => F(v.x).F(v.y).F(v.z);

        // CEntity: id, state, position, direction, state parameter, an Int32 the client drops.
        public Payload Entity(int id, CEntity.EEntityState state, Vector3 pos, string param = "") =>
            I32(id).I32((int)state).V(pos).V(new Vector3(0, 0, 1)).S(param).I32(0);

        // CDefender: current HP, max HP, level, camp, buffs; CMover: speed, fly time, fly skill,
        // path; CAttacker: skills.
        public Payload Fighter(float hp, float maxHp, int level, long camp, int speed, params string[] skills)
        {
            F(hp).F(maxHp).I32(level).I64(camp).I16(0).I32(speed).I32(0).I32(0).I16(0).I16(skills.Length);
            foreach (string s in skills) S(s);
            return this;
        }

        public byte[] Bytes() { m_w.Flush(); return m_stream.ToArray(); }
    }

    // What GameManagerInCS does with a binary message: the payload into BinaryStreamReader, the id
    // dispatched; then the frames CSeparateManager takes to run the queued commands.
    static void Receive(EEventID id, Payload payload)
    {
        byte[] bytes = payload.Bytes();
        BinaryStreamReader.Singleton.SetBytes(bytes, 0, bytes.Length);
        StaticParam.NetowrkByte.m_content = null;
        Global.g_eventDispatcher.DispatchEvent(id, StaticParam.NetowrkByte);
        for (int i = 0; i < 100 && CSeparateManager.GetInstance().IsRunning(); i++)
            CSeparateManager.GetInstance().Update(Time.fixedDeltaTime);
    }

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
            var list = new Payload().I16(1).I16(301).Entity(301, CEntity.EEntityState.Idle, new Vector3(22, 0, 18)).Fighter(1000, 1000, 1, 1, 500)
                .I32(1).I32(0).B(0).S("").S("路人").I32(0).S("200001").I32(0).I16(0).I16(0).I64(0).S("").I32(-1).I32(0).I32(0).I32(0).I32(0)
                .I32(-1).I32(-1).I32(-1).I32(0).I32(0).S("").I16(0).I16(0)
                .I16(2);
            foreach (int id in new[] { 101, 102 })
                list.I16(id).I32(2001).Entity(id, CEntity.EEntityState.Idle, new Vector3(24, 0, id - 80)).Fighter(1000, 1000, 1, 2, 300).I32(0).I32(0).I32(0).S("");
            list.I16(1).I16(201).I32(3001).Entity(201, CEntity.EEntityState.Idle, new Vector3(20, 0, 16)).S("").I32(1).S("").I32(0);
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
}
