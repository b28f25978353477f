// Stands in for the game server's death and revival of the role (see Server.cs): the role brought to
// 0 HP dies (ResDead, as CBattleService.ResDead reads it, with its killer and its revive time); a
// revive request, normal (ReqReviveNormal) or with a prop (ReqReviveUseProp), gives it its full HP
// again (ResSetProperty) and stands it up (ResRevive, as CBattleService._ResRevive reads it: the
// entity id), after which its killer, the other player, whispers to it (Chat.cs).
using System;
using System.IO;
using Message;

public static partial class Server
{
    const int ReviveSeconds = 5;                // how long the revival window waits

    static readonly bool deathRegistered =
        On((int)ReqReviveNormal.MsgID.eMsgID, (s, p) => Revive(s, Read<ReqReviveNormal>(p).entityId, "normal"))
        && On((int)ReqReviveUseProp.MsgID.eMsgID, (s, p) => Revive(s, Read<ReqReviveUseProp>(p).entityId, "with a prop"));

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
        OtherPlayerWhispersFromField(s);
    }
}
