using System;
using System.Threading;
using LuaInterface;
using Tower;
using Xunit;
using static World;

// The Lua functions the C# calls (LuaBrigde) as main.lua answers them: what the server's messages
// gave comes back to the C#, and a request the C# asks of Lua reaches the server.
public class LuaCallsTests
{
    // Lua's messages come over the network: main.lua takes them in its Update, within a few real
    // seconds.
    static void Update(LuaState lua, Func<bool> until)
    {
        using (LuaFunction update = lua.GetFunction("Update"))
            for (DateTime end = DateTime.UtcNow.AddSeconds(5); !until() && DateTime.UtcNow < end; Thread.Sleep(10))
                update.Call(0f, 0f);
    }

    // The drops the role picks up (ResAddItem) are the items the friends window's accelerator lists,
    // with the fields it reads: its quality a number, its type one int.Parse takes.
    [Fact]
    public void TheItemsTheServerPutInTheBagAreTheListThePropsTabReads()
    {
        InWorld(() => WithMainLua("", lua => OnServer(main =>
        {
            byte[] item = MessageTools.Serialize(new Message.ResAddItem { itemId = 31001, num = 1 });
            Reply(main, (int)Message.ResAddItem.MsgID.eMsgID, item);
            Reply(main, (int)Message.ResAddItem.MsgID.eMsgID, item);
            Func<object[]> props = () => LuaBrigde.GetInstance().CallLua<LuaTable>("GetPropsList").ToArray();
            Update(lua, () => props().Length > 0 && ((LuaTable)props()[0])["data"].ToString().Contains("\"m_num\":2"));

            object[] list = props();
            var row = (LuaTable)Assert.Single(list);
            Assert.Equal(("31001", "兽皮", 1, 1), (row["m_id"].ToString(), row["m_name"].ToString(), int.Parse(row["m_type"].ToString()), (int)(double)row["m_default"]));
            Assert.Contains("\"m_num\":2", row["data"].ToString());
            Assert.Empty(LuaBrigde.GetInstance().CallLua<LuaTable>("GetWarehouse").ToArray());
        })));
    }

    // The mounted role that must fight rides down through Lua: the request goes to the server, and
    // its answer puts the role on foot.
    [Fact]
    public void TheRoleRidesDownThroughTheServersAnswerToLuasRequest()
    {
        InWorld(() => WithMainLua("", lua => OnServer(main =>
        {
            CRole role = CRole.GetInstance();
            CPetAndMountService.GetInstance().InitService();
            Enter(1001, new UnityEngine.Vector3(20, 0, 20));
            Receive(EEventID.ResChangeMountShape, new Message.ResChangeMountShape { entityId = 1, shapeId = 8001 });
            Receive(EEventID.ResSetMountState, new Message.ResSetMountState { entityId = 1, isOn = true });
            Run(1);
            Assert.True(role.GetMountIsOn());

            role.RideDown();
            // Past a stop of the role's, if it sends one on entering.
            var (id, payload) = NextRequest(main);
            if (id == (int)Message.ReqStopMove.MsgID.eMsgID) (id, payload) = NextRequest(main);
            Assert.Equal((int)Message.ReqSetMountState.MsgID.eMsgID, id);
            Assert.False(MessageTools.deserialize<Message.ReqSetMountState>(payload, payload.Length).isOn);
            Assert.True(role.GetMountIsOn());
            Receive(EEventID.ResSetMountState, new Message.ResSetMountState { entityId = 1, isOn = false });
            Run(0.1f);
            Assert.False(role.GetMountIsOn());
            CPetAndMountService.GetInstance().UninitService();
        })));
    }
}
