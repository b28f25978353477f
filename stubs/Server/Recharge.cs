// Stands in for the game server's recharge check (see Server.cs): the client asks whether a
// purchase was paid (ReqCheckRecharge, sent by RechargeService) and is answered ResCheckRecharge,
// which the client takes as RECHARGE_EVENT. Nothing is ever paid through this server, so it has no
// recharge on record and no check is answered "ok".
using System;
using System.IO;
using Message;

public static partial class Server
{
    static readonly bool rechargeRegistered = On((int)ReqCheckRecharge.MsgID.eMsgID, CheckRecharge);

    static void CheckRecharge(Stream s, byte[] payload)
    {
        ReqCheckRecharge req = Read<ReqCheckRecharge>(payload);
        Console.WriteLine("recharge check " + req.payId + " \"" + req.data + "\": no record");
        SendProto(s, (int)ResCheckRecharge.MsgID.eMsgID, new ResCheckRecharge { result = "no record", param = "" });
    }
}
