// Stands in for the game server, which is not part of the project: a plain TCP server on loopback,
// one client at a time, state in memory. It reads the client's frames, answers pings, logs in,
// lists, creates and selects characters, enters the world with a few monsters, one NPC and another
// player on screen (World.cs; the player leaves a few seconds later), keeps the role's position,
// walks a monster (Move.cs) and answers skill use with hits. Replies are built from the client's
// own Message contracts (protobuf) or, for the ids the client reads field by field, in the order
// its handlers read them. Any other request is logged and ignored.
//
// Run: dotnet run --project stubs/Server -- <port> [<world port>]   (the world port is port + 1 if not given)
//
// Frames (see src/AsyncSocket.cs and src/SendPackageProcessor.cs; all header ints big-endian):
//   client to server: int32 Length (header included), int64 Times, int32 Magic, int32 MsgId, payload
//   server to client: int32 Length (9 + payload), int32 MsgId, byte Type, payload
//   Type 0 = protobuf-net payload, 1 = binary payload read by BinaryStreamReader (little-endian,
//   a string is an Int16 byte length then UTF-8).
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using Message;

public static partial class Server
{
    // What the world holds. The client's config tables need rows for these ids: t_map MapId,
    // t_player "0+1" (role level 1), t_job for the profession the player picks, t_skill RoleSkill,
    // t_monster MonsterTemplateId and BossTemplateId, t_npc NpcTemplateId, t_realm 1 to LastRealm.
    const int MapId = 1001;                     // every character's main city
    const int LineId = 1;
    const int WorldServerId = 1;
    const int RoleEntityId = 1;
    const int RoleSpeed = 500;                  // hundredths of a unit a second
    const float RoleHp = 1000f;
    const long RoleCamp = 1;
    const string RoleSkill = "1001+1";          // skill id "name+level", as t_skill keys it
    static readonly Vector3 RoleStart = new Vector3(20f, 0f, 20f);
    const int MonsterTemplateId = 2001;
    const int BossMonsterId = 103;              // this one of the monsters is a boss (t_type 3)
    const int BossTemplateId = 2002;
    const int MonsterLevel = 1;
    const int MonsterSpeed = 300;
    const float MonsterHp = 1000f;
    const long MonsterCamp = 2;                 // not the role's camp: the role may hit them
    static readonly (int Id, Vector3 Pos)[] Monsters = {
        (101, new Vector3(24f, 0f, 20f)), (102, new Vector3(20f, 0f, 24f)), (103, new Vector3(16f, 0f, 20f)),
    };
    const int NpcTemplateId = 3001;
    const int NpcEntityId = 201;
    const int NpcSpawnerId = 1;
    static readonly Vector3 NpcPos = new Vector3(20f, 0f, 16f);
    static readonly Vector3 Facing = new Vector3(0f, 0f, 1f);
    const float SkillDamage = 300f;             // every skill takes this much HP off its target
    const int SkillEffectId = 1001;             // t_skill_effect id sent with a hit

    class Role
    {
        public KCharacterInfo Info;
        public Vector3 Pos;
        public long CreateTime;
        public long Gold;
        public int Realm;                       // t_realm id, 0: none
        public Dictionary<int, int> Bag = new Dictionary<int, int>();   // item id, count
    }

    class Account
    {
        public string Name;
        public string Uid;
        public List<Role> Roles = new List<Role>();
    }

    static readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
    static int s_nextCharacterId = 100001;
    static Account s_account;
    static Role s_role;
    static readonly Dictionary<int, float> s_monsterHp = new Dictionary<int, float>();

    public static int Main(string[] args)
    {
        int port;
        if (args.Length < 1 || !int.TryParse(args[0], out port))
        {
            Console.Error.WriteLine("usage: Server <port> [<world port>]");
            return 1;
        }
        StartWorldServer(args.Length > 1 ? int.Parse(args[1]) : port + 1);
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("listening on 127.0.0.1:" + port);
        while (true)
        {
            using (TcpClient client = listener.AcceptTcpClient())
            {
                Console.WriteLine("client connected");
                s_account = null;
                s_role = null;
                try
                {
                    Serve(client.GetStream());
                }
                catch (Exception e)
                {
                    Console.WriteLine("connection error: " + e.Message);
                }
                Console.WriteLine("client gone");
            }
        }
    }

    static void Serve(Stream s)
    {
        byte[] head = new byte[20];
        while (s.ReadAtLeast(head, head.Length, false) == head.Length)
        {
            // Times and Magic are not checked.
            int length = BinaryPrimitives.ReadInt32BigEndian(head);
            int msgId = BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(16));
            if (length < head.Length)
            {
                throw new InvalidDataException("frame length " + length);
            }
            byte[] payload = new byte[length - head.Length];
            if (s.ReadAtLeast(payload, payload.Length, false) < payload.Length)
            {
                return;
            }
            Handle(s, msgId, payload);
        }
    }

    static void Handle(Stream s, int msgId, byte[] payload)
    {
        switch (msgId)
        {
            case (int)Tower.EEventID.eEventNetWorkResponse:
                // Ping: the same 8 bytes go back; the client's socket turns them into the round trip.
                Send(s, msgId, 0, payload);
                break;
            case (int)ReqLogin.MsgID.eMsgID:
                Login(s, Read<ReqLogin>(payload));
                break;
            case (int)ReqCharacterList.MsgID.eMsgID:
                if (s_account != null)
                {
                    ResCharacterList list = new ResCharacterList();
                    foreach (Role r in s_account.Roles)
                    {
                        list.characters.Add(r.Info);
                    }
                    SendProto(s, (int)ResCharacterList.MsgID.eMsgID, list);
                }
                break;
            case (int)ReqCreateCharacter.MsgID.eMsgID:
                CreateCharacter(s, Read<ReqCreateCharacter>(payload));
                break;
            case (int)ReqSelectCharacter.MsgID.eMsgID:
                SelectCharacter(s, Read<ReqSelectCharacter>(payload));
                break;
            case (int)ReqUseSkill.MsgID.eMsgID:
                UseSkill(s, Read<ReqUseSkill>(payload));
                break;
            default:
                Action<Stream, byte[]> handler = null;
                if (s_handlers != null && s_handlers.TryGetValue(msgId, out handler)) handler(s, payload);
                else Console.WriteLine("ignored request " + msgId + " (" + payload.Length + " bytes)");
                break;
        }
    }

    // The server's other files add the handlers of their requests through On, from a static field
    // initializer: static readonly bool registered = On(id, handler);
    static Dictionary<int, Action<Stream, byte[]>> s_handlers;

    static bool On(int msgId, Action<Stream, byte[]> handler)
    {
        if (s_handlers == null) s_handlers = new Dictionary<int, Action<Stream, byte[]>>();
        s_handlers.Add(msgId, handler);
        return true;
    }

    static void Login(Stream s, ReqLogin req)
    {
        string name = req.UserName ?? "";
        if (name == "")
        {
            // loginResult 1 with failedReason 1: no account name.
            Console.WriteLine("login refused: empty account name");
            SendProto(s, (int)ResLogin.MsgID.eMsgID, new ResLogin { loginResult = 1, failedReason = 1, username = name, uid = "" });
            return;
        }
        if (!Accounts.TryGetValue(name, out s_account))
        {
            s_account = new Account { Name = name, Uid = (10000 + Accounts.Count + 1).ToString() };
            Accounts.Add(name, s_account);
        }
        Console.WriteLine("login " + name + " (uid " + s_account.Uid + ")");
        // loginResult 0 is success.
        SendProto(s, (int)ResLogin.MsgID.eMsgID, new ResLogin { loginResult = 0, failedReason = 0, username = name, uid = s_account.Uid });
    }

    static void CreateCharacter(Stream s, ReqCreateCharacter req)
    {
        if (s_account == null)
        {
            return;
        }
        Role role = new Role { Pos = RoleStart, CreateTime = Now() };
        role.Info = new KCharacterInfo {
            characterId = (s_nextCharacterId++).ToString(), characterPrefession = req.prefession,
            characterName = req.characterName, characterLevel = 1, curMainCityId = MapId,
        };
        s_account.Roles.Add(role);
        Console.WriteLine("created character " + role.Info.characterId + " " + role.Info.characterName);
        SendProto(s, (int)ResCreateRoleInfo.MsgID.eMsgID, new ResCreateRoleInfo { time = role.CreateTime.ToString(), roleID = role.Info.characterId });
        EnterWorld(s, role);
    }

    static void SelectCharacter(Stream s, ReqSelectCharacter req)
    {
        Role role = s_account == null ? null : s_account.Roles.Find(r => r.Info.characterId == req.characterId);
        if (role == null)
        {
            Console.WriteLine("no character " + req.characterId);
            return;
        }
        EnterWorld(s, role);
    }

    /// <summary>
    /// The role (its data for Lua, then the role read by CMapService._ResPlayerInfo and
    /// CRole.InitInstance), its map and position, then the monsters, the NPC and the other player
    /// around it, and its friend list (Friends.cs). Monsters come back at full HP on every entry.
    /// A role last in the field map comes back there, to its NPC (Ai.cs).
    /// </summary>
    static void EnterWorld(Stream s, Role role)
    {
        s_role = role;
        s_monsterHp.Clear();
        bool field = role.Info.curMainCityId == FieldMapId;
        foreach (var m in Monsters)
        {
            if (!field) s_monsterHp[m.Id] = MonsterHp;
        }
        SendProto(s, (int)ResPlayerInfoToLua.MsgID.eMsgID, new ResPlayerInfoToLua { reconnectToken = role.Info.characterId + ":" + Now(), data = RoleData(role) });
        SendProto(s, (int)Tower.EEventID.PLAYER_INFO, new ResPlayerInfo {
            roleId = role.Info.characterId, prefession = role.Info.characterPrefession, nickname = role.Info.characterName,
            level = role.Info.characterLevel, transferLevel = 0, fightPower = 0, diamond = 0, bindDiamond = 0, gold = role.Gold,
            speed = RoleSpeed, serverTime = Now(), data = RoleData(role),
        });
        SendProto(s, (int)Tower.EEventID.PLAYER_ENTER_MAP, new ResPlayerEnterMap {
            mapId = role.Info.curMainCityId, position = ToKVector(role.Pos), entityId = RoleEntityId,
            direction = ToKVector(Facing), lineId = LineId, worldServeId = WorldServerId,
        });
        if (role.Realm > 0)
        {
            // The role's data carries no realm: it comes as the answer to a raise does (LuaRequests.cs).
            SendProto(s, (int)ResAmbitInfo.MsgID.eMsgID, new ResAmbitInfo { curId = role.Realm, entityId = RoleEntityId });
        }
        if (field)
        {
            ShowField(s);
        }
        else
        {
            SendBinary(s, (int)Tower.EEventID.ADD_SCREEN_ENTITY_LIST, WriteScreenEntities);
            ShowGate(s);
        }
        SendFriendList(s);
        if (!field)
        {
            ScheduleMonsterWalk(s);
            EnterWithPet(s);
        }
        ScheduleWorldServerInfo(s);
        OtherPlayerWhispers(s, role);
        ApplicantAsks(s, role);
        Console.WriteLine("character " + role.Info.characterId + " entered map " + role.Info.curMainCityId + " at " + role.Pos);
    }

    /// <summary>
    /// The JSON CRole.InitInstance reads. It reads buffs, titles, VIP, activity states, guild and
    /// chat quota only when present; they are left out. main.lua reads the skills, the pets (t_skin
    /// ids), the bag and the warehouse (item id and count each); the warehouse is empty.
    /// </summary>
    static string RoleData(Role role)
    {
        return JsonSerializer.Serialize(new {
            exp = 0, goodEvil = 0, cultivation = 0, expToCultivationTimes = 0, pkMode = 0, partName = "", attackSign = 0,
            attacker = new {
                skillMgr = new { skillManager = new[] { new { key = RoleSkill } }, skillExp = 0 },
                defender = new { camp = RoleCamp, currentHp = RoleHp, Entity = new { } },
            },
            createTime = role.CreateTime.ToString(),
            pets = new[] { new { skin = PetSkinId } },
            bag = role.Bag.Select(i => new { item = i.Key, num = i.Value }),
            warehouse = new object[0],
        }, RoleDataOptions);
    }

    // Characters as they are ('+' in skill ids, names), not \u escapes.
    static readonly JsonSerializerOptions RoleDataOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    /// <summary>
    /// Zero counts for kinds of the screen list with no entry.
    /// </summary>
    static void NoEntries(BinaryWriter w, int kinds)
    {
        for (int i = 0; i < kinds; i++)
        {
            w.Write((short)0);
        }
    }

    /// <summary>
    /// After kindsBefore empty kinds, one entry: its Int16 id, template id and CEntity's fields.
    /// </summary>
    static void OneEntry(BinaryWriter w, int kindsBefore, int id, int templateId, Vector3 pos)
    {
        NoEntries(w, kindsBefore);
        w.Write((short)1);
        w.Write((short)id);
        w.Write(templateId);
        WriteEntity(w, id, pos);
    }

    /// <summary>
    /// CDefender (current HP, max HP, level, camp, buff count) and CMover (speed, fly time, fly
    /// skill id, path point count) of a player, monster, pet or escort at full HP.
    /// </summary>
    static void WriteMover(BinaryWriter w, float hp, int level, long camp, int speed)
    {
        w.Write(hp);
        w.Write(hp);
        w.Write(level);
        w.Write(camp);
        w.Write((short)0);
        w.Write(speed);
        w.Write(0);
        w.Write(0);
        w.Write((short)0);
    }

    /// <summary>
    /// ADD_SCREEN_ENTITY_LIST: an Int16 count per kind, in the order CMapService's constructor
    /// queues them (player, monster, NPC, pet, goods, transfer gate, escort, collection, statue,
    /// fly board, beauty); each entry is an Int16 id, an Int32 template id, then what the kind's
    /// InitInstance chain reads.
    /// </summary>
    static void WriteScreenEntities(BinaryWriter w)
    {
        w.Write((short)1);
        WriteOtherPlayer(w);
        w.Write((short)Monsters.Length);
        foreach (var m in Monsters)
        {
            w.Write((short)m.Id);
            w.Write(m.Id == BossMonsterId ? BossTemplateId : MonsterTemplateId);
            WriteEntity(w, m.Id, m.Pos);
            WriteMover(w, MonsterHp, MonsterLevel, MonsterCamp, MonsterSpeed);
            // CAttacker: skill count.
            w.Write((short)0);
            // CMonster: has an owner, owner id, fury, exclusive role name.
            w.Write(0);
            w.Write(0);
            w.Write(0);
            WriteString(w, "");
        }
        OneEntry(w, 0, NpcEntityId, NpcTemplateId, NpcPos);
        // CNPC: function ids, spawner id, extra data, interaction flags.
        WriteString(w, "");
        w.Write(NpcSpawnerId);
        WriteString(w, "");
        w.Write(0);
        NoEntries(w, 8);
    }

    /// <summary>
    /// CEntity: id, state, position, direction, state parameter, an Int32 the client drops.
    /// </summary>
    static void WriteEntity(BinaryWriter w, int id, Vector3 pos)
    {
        w.Write(id);
        w.Write((int)CEntity.EEntityState.Idle);
        WriteVector(w, pos);
        WriteVector(w, Facing);
        WriteString(w, "");
        w.Write(0);
    }

    /// <summary>
    /// The role casts its skill on its own screen as it sends the request
    /// (CRoleUseSkillActivity), so no ResUseSkill goes back to it: that one is for the other
    /// clients in view, and queued on the role it would cut the cast short. The hit is answered
    /// with ResUseEffect as CBattleService.ResUseEffect reads it and gives the role a buff; a
    /// monster at 0 HP dies (Battle.cs).
    /// </summary>
    static void UseSkill(Stream s, ReqUseSkill req)
    {
        int target = req.selectTarget;
        float hp;
        if (!s_monsterHp.TryGetValue(target, out hp))
        {
            Console.WriteLine("skill " + req.skillID + " on " + target + ": no such monster");
            return;
        }
        float damage = Math.Min(hp, SkillDamage);
        hp -= damage;
        s_monsterHp[target] = hp;
        Console.WriteLine("skill " + req.skillID + " hits " + target + ", HP " + hp);
        SendHit(s, RoleEntityId, target, MonsterHp, damage, hp + damage);
        HitBuff(s);
        if (hp <= 0)
        {
            s_monsterHp.Remove(target);
            Die(s, target);
            Drop(s, target);
            if (s_monsterHp.Count == 0)
            {
                OtherPlayerStrikes(s);
            }
        }
    }

    /// <summary>
    /// ResUseEffect: attacker, effect id, defender, max HP, HP change, HP before the hit (the client
    /// sets it, then applies the change), critical, attacker HP change.
    /// </summary>
    static void SendHit(Stream s, int attacker, int target, float maxHp, float damage, float hpBefore)
    {
        SendBinary(s, (int)ResUseEffect.MsgID.eMsgID, w => {
            w.Write(attacker);
            w.Write(SkillEffectId);
            w.Write(target);
            w.Write(maxHp);
            w.Write(-damage);
            w.Write(hpBefore);
            w.Write((short)0);
            w.Write(0f);
        });
    }

    static T Read<T>(byte[] payload) where T : ProtoBuf.IExtensible
    {
        // Its own stream, as SendProto: the game and world connections read on their own threads.
        return ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(payload));
    }

    static void SendProto<T>(Stream s, int msgId, T msg) where T : ProtoBuf.IExtensible
    {
        // Its own stream: timers send from other threads, and MessageTools' one static stream would
        // mix two messages sent at once.
        MemoryStream body = new MemoryStream();
        ProtoBuf.Serializer.Serialize(body, msg);
        Send(s, msgId, 0, body.ToArray());
    }

    static void SendBinary(Stream s, int msgId, Action<BinaryWriter> write)
    {
        MemoryStream body = new MemoryStream();
        using (BinaryWriter w = new BinaryWriter(body))
        {
            write(w);
        }
        Send(s, msgId, 1, body.ToArray());
    }

    static void Send(Stream s, int msgId, byte type, byte[] payload)
    {
        byte[] frame = new byte[9 + payload.Length];
        BinaryPrimitives.WriteInt32BigEndian(frame, frame.Length);
        BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(4), msgId);
        frame[8] = type;
        payload.CopyTo(frame, 9);
        // The other player's leave timer writes from another thread.
        lock (s)
        {
            s.Write(frame, 0, frame.Length);
        }
    }

    static void WriteString(BinaryWriter w, string value)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(value);
        w.Write((short)bytes.Length);
        w.Write(bytes);
    }

    static void WriteVector(BinaryWriter w, Vector3 v)
    {
        w.Write(v.X);
        w.Write(v.Y);
        w.Write(v.Z);
    }

    static KVector3 ToKVector(Vector3 v)
    {
        return new KVector3 { x = v.X, y = v.Y, z = v.Z };
    }

    static Vector3 ToVector(KVector3 v)
    {
        return new Vector3(v.x, v.y, v.z);
    }

    static long Now()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }
}
