// Stands in for the game server's battle results (see Server.cs): a monster brought to 0 HP dies
// (ResDead, as CBattleService.ResDead reads it) and its body leaves the screen when the client's
// corpse time is over; the role's skill hits give the role a buff (ResAddBuff, as
// CBuffService._ResAddBuff reads it) that the server takes off again a few seconds later
// (ResRemoveBuff). Both later messages are sent from timers. A monster or the other player chosen
// as the role's target is answered with its HP (ResChooseEntity).
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Message;

public static partial class Server
{
    const int CorpseMs = 3000;                  // t_monster's t_corpse_disappear_time
    const int HitBuffId = 1001;                 // t_buff row
    const int HitBuffMs = 3000;

    static readonly object s_battleLock = new object();
    static readonly HashSet<Timer> s_battleTimers = new HashSet<Timer>();
    static bool s_hitBuffOn;

    static readonly bool battleRegistered = On((int)ReqChooseEntity.MsgID.eMsgID, ChooseEntity);

    /// <summary>
    /// ResChooseEntity: the entity, a property count, then type, flag and value of each (its HP,
    /// then its current HP) as the server holds them; the other player is never hit.
    /// </summary>
    static void ChooseEntity(Stream s, byte[] payload)
    {
        int id = Read<ReqChooseEntity>(payload).entityId;
        float hp = RoleHp, maxHp = RoleHp;
        if (id != OtherPlayerEntityId)
        {
            if (!s_monsterHp.TryGetValue(id, out hp))
            {
                Console.WriteLine("target " + id + ": no such monster or player");
                return;
            }
            maxHp = MonsterHp;
        }
        SendBinary(s, (int)ResChooseEntity.MsgID.eMsgID, w => {
            w.Write(id);
            w.Write(2);
            w.Write((int)Tower.CDefender.EPropertyType.HP);
            w.Write((int)Tower.CDefender.EPropertyFlag.BASE);
            w.Write(maxHp);
            w.Write((int)Tower.CDefender.EPropertyType.CURRENT_HP);
            w.Write((int)Tower.CDefender.EPropertyFlag.BASE);
            w.Write(hp);
        });
        Console.WriteLine("target " + id + ": HP " + hp + " of " + maxHp);
    }

    /// <summary>
    /// ResDead (killed by the role); DEL_SCREEN_ENTITY_LIST (an Int32 count, then an Int32 id each)
    /// after the corpse time.
    /// </summary>
    static void Die(Stream s, int target)
    {
        SendDead(s, target, RoleEntityId, s_role.Info.characterName, s_role.Info.characterId, 0);
        Console.WriteLine("monster " + target + " died");
        Later(CorpseMs, () => {
            SendBinary(s, (int)Tower.EEventID.DEL_SCREEN_ENTITY_LIST, w => {
                w.Write(1);
                w.Write(target);
            });
            Console.WriteLine("monster " + target + " left the screen");
        });
    }

    /// <summary>
    /// ResDead: dead entity, killer entity, killer name, killer role id, death flag (0), revive time
    /// in seconds.
    /// </summary>
    static void SendDead(Stream s, int target, int killer, string killerName, string killerRoleId, int reviveSeconds)
    {
        SendBinary(s, (int)ResDead.MsgID.eMsgID, w => {
            w.Write(target);
            w.Write(killer);
            WriteString(w, killerName);
            WriteString(w, killerRoleId);
            w.Write(0);
            w.Write(reviveSeconds);
        });
    }

    /// <summary>
    /// ResAddBuff (buff, entity, milliseconds) on the role unless it has the buff already;
    /// ResRemoveBuff (buff, entity) HitBuffMs later.
    /// </summary>
    static void HitBuff(Stream s)
    {
        lock (s_battleLock)
        {
            if (s_hitBuffOn)
            {
                return;
            }
            s_hitBuffOn = true;
        }
        SendBinary(s, (int)ResAddBuff.MsgID.eMsgID, w => {
            w.Write(HitBuffId);
            w.Write(RoleEntityId);
            w.Write(HitBuffMs);
        });
        Console.WriteLine("buff " + HitBuffId + " on " + RoleEntityId);
        Later(HitBuffMs, () => {
            lock (s_battleLock)
            {
                s_hitBuffOn = false;
            }
            SendBinary(s, (int)ResRemoveBuff.MsgID.eMsgID, w => {
                w.Write(HitBuffId);
                w.Write(RoleEntityId);
            });
            Console.WriteLine("buff " + HitBuffId + " off " + RoleEntityId);
        });
    }

    /// <summary>
    /// Runs send once, ms from now, on a timer thread; the timer is kept until then (an
    /// unreferenced one may be collected before it fires).
    /// </summary>
    static void Later(int ms, Action send)
    {
        Timer timer = null;
        timer = new Timer(_ => {
            lock (s_battleLock)
            {
                s_battleTimers.Remove(timer);
            }
            timer.Dispose();
            try
            {
                send();
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException)
            {
                // The client is gone.
            }
        }, null, Timeout.Infinite, Timeout.Infinite);
        lock (s_battleLock)
        {
            s_battleTimers.Add(timer);
        }
        timer.Change(ms, Timeout.Infinite);
    }
}
