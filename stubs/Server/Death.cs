// Stands in for the game server's death and revival of the role (see Server.cs): the role brought to
// 0 HP dies (ResDead, as CBattleService.ResDead reads it, with its killer and its revive time); a
// revive request, normal (ReqReviveNormal) or with a prop (ReqReviveUseProp), gives it its full HP
// again (ResSetProperty) and stands it up (ResRevive, as CBattleService._ResRevive reads it: the
// entity id). The killer made an enemy (main.lua's ReqAddEnemy) is answered with ResAddEnemy.
using System;
using System.IO;
using Message;

public static partial class Server
{
    const int ReviveSeconds = 5;                // how long the revival window waits
    const int ReqAddEnemyId = 1242112;          // main.lua's ReqAddEnemy (ReqRemoveEnemy's body)

    static readonly bool deathRegistered =
        On((int)ReqReviveNormal.MsgID.eMsgID, (s, p) => Revive(s, Read<ReqReviveNormal>(p).entityId, "normal"))
        && On((int)ReqReviveUseProp.MsgID.eMsgID, (s, p) => Revive(s, Read<ReqReviveUseProp>(p).entityId, "with a prop"))
        && On(ReqAddEnemyId, AddEnemy);

    static float s_roleHp;

    static void RoleDies(Stream s, int killer, string killerName, string killerRoleId)
    {
        SendDead(s, RoleEntityId, killer, killerName, killerRoleId, ReviveSeconds);
        Console.WriteLine("the role dies, killed by " + killer + " " + killerName + ", revive in " + ReviveSeconds + " s");
    }

    /// <summary>
    /// ResSetProperty (the role's current HP set to its full HP), then ResRevive; only a dead role
    /// revives.
    /// </summary>
    static void Revive(Stream s, int entityId, string kind)
    {
        if (entityId != RoleEntityId || s_roleHp > 0)
        {
            Console.WriteLine("revive " + kind + " of " + entityId + ": not dead");
            return;
        }
        s_roleHp = RoleHp;
        ResSetProperty hp = new ResSetProperty();
        hp.properties.Add(new Property {
            type = (int)Tower.CDefender.EPropertyType.CURRENT_HP, valueType = (int)Tower.CDefender.EPropertyFlag.BASE, value = s_roleHp,
        });
        SendProto(s, (int)ResSetProperty.MsgID.eMsgID, hp);
        SendBinary(s, (int)ResRevive.MsgID.eMsgID, w => w.Write(entityId));
        Console.WriteLine("the role revives (" + kind + "), HP " + s_roleHp);
    }

    static void AddEnemy(Stream s, byte[] payload)
    {
        FriendData enemy = FindRole(Read<ReqRemoveEnemy>(payload).roleId, null);
        if (enemy == null)
        {
            Console.WriteLine("enemy: no such role");
            return;
        }
        SendProto(s, (int)ResAddEnemy.MsgID.eMsgID, new ResAddEnemy { enemy = enemy });
        Console.WriteLine(enemy.roleId + " " + enemy.roleName + " is an enemy of " + s_role.Info.characterId);
    }
}
