// The stand-in server's other player on screen: one more character in view when the role enters
// the world. Once the role has killed every monster, it strikes the role (ResUseEffect, as
// UseSkill sends a hit) again and again until the role dies (Death.cs) and leaves the screen a while
// later (DEL_SCREEN_ENTITY_LIST), when the role gets its task (Ai.cs); all are sent from timers.
using System;
using System.IO;
using System.Numerics;
using System.Threading;

public static partial class Server
{
    const int OtherPlayerEntityId = 301;
    const string OtherPlayerName = "路人";
    const string OtherPlayerRoleId = "200001";
    const int OtherPlayerProfession = 1;        // t_job row
    const int OtherPlayerLevel = 1;
    const int HeadFrameSlot = 15;
    const int OtherPlayerStrikeMs = 2000;       // after the last monster's death
    const int OtherPlayerStrikeAgainMs = 500;   // the next strike, while the role lives
    const float OtherPlayerDamage = 50f;
    const int OtherPlayerLeaveMs = 30000;       // after its last strike
    static readonly Vector3 OtherPlayerPos = new Vector3(22f, 0f, 18f);
    // Where it waits in the field map once it has left.
    static readonly Vector3 OtherPlayerFieldPos = new Vector3(16f, 0f, 28f);

    static Timer s_leaveTimer;

    /// <summary>
    /// A player entry of ADD_SCREEN_ENTITY_LIST: an Int16 id (no template id), then what
    /// CPlayer.InitInstance and its bases read.
    /// </summary>
    static void WriteOtherPlayer(BinaryWriter w)
    {
        w.Write((short)OtherPlayerEntityId);
        WriteEntity(w, OtherPlayerEntityId, OtherPlayerPos);
        WriteMover(w, RoleHp, OtherPlayerLevel, RoleCamp, RoleSpeed);
        // CAttacker: skill count.
        w.Write((short)0);
        // CPlayer: profession, mount id, mounted, wings, name, good/evil, role id, attack sign,
        // transfer level, owns a boss, guild id, guild name, title (-1: none), pet id, VIP level,
        // guild job, fight power, magic weapon, holy weapon, activity skin (-1: none shown), beauty
        // id, realm, partner name, equipment count, fashion count.
        w.Write(OtherPlayerProfession);
        w.Write(0);
        w.Write((byte)0);
        WriteString(w, "");
        WriteString(w, OtherPlayerName);
        w.Write(0);
        WriteString(w, OtherPlayerRoleId);
        w.Write(0);
        w.Write((short)0);
        w.Write((short)0);
        w.Write(0L);
        WriteString(w, "");
        w.Write(-1);
        w.Write(0);
        w.Write(0);
        w.Write(0);
        w.Write(0);
        w.Write(-1);
        w.Write(-1);
        w.Write(-1);
        w.Write(0);
        w.Write(0);
        WriteString(w, "");
        w.Write((short)0);
        // One fashion: the head frame (slot 15), -1 for none, as the portrait reads it.
        w.Write((short)1);
        w.Write(HeadFrameSlot);
        w.Write(-1);
    }

    /// <summary>
    /// The other player strikes the role, at full HP, OtherPlayerStrikeMs after the last monster
    /// died, then every OtherPlayerStrikeAgainMs until the role is dead; it leaves the screen
    /// OtherPlayerLeaveMs after its last strike.
    /// </summary>
    static void OtherPlayerStrikes(Stream s)
    {
        s_roleHp = RoleHp;
        Later(OtherPlayerStrikeMs, () => OtherPlayerStrike(s));
    }

    static void OtherPlayerStrike(Stream s)
    {
        SendHit(s, OtherPlayerEntityId, RoleEntityId, RoleHp, OtherPlayerDamage, s_roleHp);
        s_roleHp -= OtherPlayerDamage;
        Console.WriteLine("player " + OtherPlayerEntityId + " strikes the role, HP " + s_roleHp);
        ScheduleOtherPlayerLeave(s);
        if (s_roleHp > 0)
        {
            Later(OtherPlayerStrikeAgainMs, () => OtherPlayerStrike(s));
        }
        else
        {
            RoleDies(s, OtherPlayerEntityId, OtherPlayerName, OtherPlayerRoleId);
        }
    }

    static void ScheduleOtherPlayerLeave(Stream s)
    {
        if (s_leaveTimer != null)
        {
            s_leaveTimer.Dispose();
        }
        s_leaveTimer = new Timer(_ => {
            try
            {
                // DEL_SCREEN_ENTITY_LIST: an Int32 count, then an Int32 id each; a role that has
                // left the main city no longer sees it.
                if (s_mapId == MapId)
                {
                    SendBinary(s, (int)Tower.EEventID.DEL_SCREEN_ENTITY_LIST, w => {
                        w.Write(1);
                        w.Write(OtherPlayerEntityId);
                    });
                }
                Console.WriteLine("player " + OtherPlayerEntityId + " left the screen");
                GiveTask(s);
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException)
            {
                // The client is gone.
            }
        }, null, OtherPlayerLeaveMs, Timeout.Infinite);
    }
}
