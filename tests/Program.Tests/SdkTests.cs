using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using LuaInterface;
using Message;
using SimpleJSON;
using Tower;
using UnityEngine;
using Xunit;
using static World;

// The SDK as SDKManager sets it up (CALBEBEX, its listener on a scene object), paid for from Lua
// through the bound dispatcher; the other bridges called as their own code calls them; the
// recharge check against a TcpListener on loopback playing the server's part.
public class SdkTests
{
    class Scripts : LuaFileUtils
    {
        public string code;
        public override byte[] ReadFile(string fileName) => Encoding.UTF8.GetBytes(code);
    }

    // What the SDK's Java side is sent as a pay: it answers on the listener's object (CALBEBEX's
    // names), so a second receiver there sees the pay's data.
    class PayRequests : MonoBehaviour
    {
        public List<string> sent = new List<string>();
        public void onPayFailed(string data) => sent.Add(data);
    }

    readonly string run = Path.Combine(Path.GetTempPath(), "sdk-" + Guid.NewGuid().ToString("N"));
    readonly List<string> answers = new List<string>(), errors = new List<string>();

    void OnLog(string condition, string stackTrace, LogType type)
    {
        if (type == LogType.Error) errors.Add(condition);
    }

    // The SDK set up on a scene object as GameLauncher does; the pay answers and the errors logged
    // are heard here.
    PayRequests SetUpSdk()
    {
        Environment.SetEnvironmentVariable("GAME_RUN_DIR", run);
        FrameLoop.Reset();
        var go = new GameObject("SdkTests");
        SDKManager.Singleton.Initialize(go);
        foreach (EEventID id in new[] { EEventID.PaySuccess, EEventID.PayFailed, EEventID.PayCancel })
            Global.g_eventDispatcher.AddEventListener(id, p => answers.Add(id.ToString()), this);
        Application.logMessageReceived += OnLog;
        // Logs are raised on the frame loop's thread.
        FrameLoop.Step(0f);
        return go.AddComponent<PayRequests>();
    }

    void TearDownSdk()
    {
        Application.logMessageReceived -= OnLog;
        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        FrameLoop.Reset();
        Environment.SetEnvironmentVariable("GAME_RUN_DIR", null);
        if (Directory.Exists(run)) Directory.Delete(run, true);
    }

    static OrderInfo Order() => new OrderInfo { goodsID = "101", goodsName = "diamonds", goodsDesc = "60 diamonds", cpOrderID = "cp-1",
        extrasParams = "extra-1", callbackUrl = "", quantifier = "", price = 60, amount = 60, count = 2 };

    static GameRoleInfo Role() => new GameRoleInfo { gameRoleID = "100001", gameRoleName = "player1", serverID = "1001", serverName = "local",
        gameRoleLevel = "1", vipLevel = "0", gameRoleBalance = "0", partyName = "", roleCreateTime = "1700000000000", type = "2" };

    static void Pay(OrderInfo order, GameRoleInfo role)
    {
        var pay = new StaticParam.CPayInfoParam();
        pay.SetOrderInfo(order);
        pay.SetRoleInfo(role);
        Global.g_eventDispatcher.DispatchEvent(EEventID.SDKPay, pay);
    }

    [Fact]
    public void APayFromLuaReachesTheSdkAndComesBackUnpaidToLuasPayCallback()
    {
        PayRequests sdk = SetUpSdk();
        LuaFileUtils saved = LuaFileUtils.Instance;
        LuaFileUtils.Instance = new Scripts { code = @"
            local order = OrderInfo.New()
            order.goodsID = '101'; order.goodsName = 'diamonds'; order.goodsDesc = '60 diamonds'
            order.cpOrderID = 'cp-1'; order.extrasParams = 'extra-1'; order.price = 60; order.count = 1
            local role = GameRoleInfo.New()
            role.gameRoleID = '100001'; role.gameRoleName = 'player1'; role.serverID = '1001'; role.serverName = 'local'
            role.gameRoleLevel = '1'; role.vipLevel = '0'; role.gameRoleBalance = '0'; role.partyName = ''
            local pay = Tower.StaticParam.CPayInfoParam.New()
            pay:SetOrderInfo(order)
            pay:SetRoleInfo(role)
            local dispatcher = Tower.Global.g_eventDispatcher
            local answers, answerParam = {}, nil
            local function on(id, name)
                dispatcher:AddLuaEventListener(id, function(obj, param) answers[#answers + 1] = name; answerParam = param end, pay)
            end
            on(Tower.EEventID.PaySuccess, 'PaySuccess')
            on(Tower.EEventID.PayFailed, 'PayFailed')
            on(Tower.EEventID.PayCancel, 'PayCancel')
            dispatcher:DispatchEvent(Tower.EEventID.SDKPay, pay)
            dispatcher:RemoveEventListenerOfObj(pay)
            function answer() return table.concat(answers, ' '), answerParam end" };
        var state = new LuaState();
        try
        {
            LuaBinder.Bind(state);
            state.Start();
            state.DoFile("test.lua");
            object[] answer = state.GetFunction("answer").Call();

            Assert.Single(sdk.sent);
            Assert.Equal("PayFailed", answer[0]);
            Assert.Same(StaticParam.sPayResultParam, answer[1]);
            Assert.Equal("extra-1", StaticParam.sPayResultParam.GetPayResult().extraParam);
        }
        finally
        {
            LuaFileUtils.Instance = saved;
            state.Dispose();
            TearDownSdk();
        }
    }

    [Fact]
    public void APayWithoutAPayInfoOrWithoutAnOrderIsRefusedBeforeTheSdk()
    {
        PayRequests sdk = SetUpSdk();
        try
        {
            Global.g_eventDispatcher.DispatchEvent(EEventID.SDKPay, null);
            Pay(null, Role());

            Assert.Empty(sdk.sent);
            Assert.Empty(answers);
            Assert.Equal(2, errors.Count);
            Assert.Equal("请求支付，但是支付信息为空", errors[0]);
            Assert.StartsWith("支付失败，订单信息： 角色信息：", errors[1]);
        }
        finally
        {
            TearDownSdk();
        }
    }

    [Fact]
    public void EachBridgeScalesThePayAmountAsItsCodeDoes()
    {
        PayRequests sdk = SetUpSdk();
        try
        {
            // CALBEBEX: price × 0.1 in the order itself, sent as productPrice.
            OrderInfo order = Order();
            Pay(order, Role());
            Assert.Equal((6.0, 60.0, 2), (Math.Round(order.price, 9), order.amount, order.count));
            Assert.Equal("6", JSONNode.Parse(sdk.sent[0])["productPrice"].Value);

            // ValvaNix: amount × 100 and count 1 in the order itself (its native pay is not reached here).
            order = Order();
            ValvaNixSDK.Instance.Pay(order, Role());
            Assert.Equal((60.0, 6000.0, 1), (order.price, order.amount, order.count));

            // SelroTor: the amount and count sent as they stand.
            order = Order();
            selrotor.SelroTor.getInstance().Pay(order, Role());
            Assert.Equal((60.0, 60.0, 2), (order.price, order.amount, order.count));
            JSONNode sent = JSONNode.Parse(sdk.sent[1]);
            Assert.Equal(("60", "2"), (sent["totalMoney"].Value, sent["count"].Value));

            // PGMP: the price and count passed on as they stand.
            order = Order();
            PGMPSDK.getInstance().Pay(order, Role());
            Assert.Equal((60.0, 60.0, 2), (order.price, order.amount, order.count));
        }
        finally
        {
            TearDownSdk();
        }
    }

    // SelroTor's notifications: each entry counts down from the time stored under its own key, so
    // one whose time has passed is left out alone.
    [Fact]
    public void ANotificationWhoseStoredTimeHasPassedIsLeftOutAlone() => InRun(() =>
    {
        SetUpSdk();
        PlayerPrefs.SetString("dayNotify_0", DateTime.Now.AddDays(-1).ToString());
        PlayerPrefs.SetString("dayNotify_1", DateTime.Now.AddDays(2).ToString());
        try
        {
            selrotor.SelroTor.getInstance().addNotification(new List<Data.Beans.t_notifyBean> {
                new Data.Beans.t_notifyBean { t_id = 1, t_day = 1, t_notify_time = "20:00", t_content = "a", t_day_of_week = "1" },
                new Data.Beans.t_notifyBean { t_id = 2, t_day = 3, t_notify_time = "20:00", t_content = "b", t_day_of_week = "3" } });
            FrameLoop.Step(0f);
            JSONNode notifies = JSONNode.Parse(errors.Find(e => e.StartsWith("tuisong info : ")).Substring(15))["notifies"];
            Assert.Equal((1, "b"), (notifies.Count, notifies.AsArray[0]["t_content"].Value));
        }
        finally
        {
            PlayerPrefs.DeleteKey("dayNotify_0");
            PlayerPrefs.DeleteKey("dayNotify_1");
            TearDownSdk();
        }
    });

    [Fact]
    public void ARechargeCheckReachesTheServerAndItsAnswerRaisesRechargeEvent()
    {
        Environment.SetEnvironmentVariable("GAME_RUN_DIR", run);
        FrameLoop.Reset();
        ResCheckRecharge answer = null;
        Global.g_eventDispatcher.AddEventListener(EEventID.RECHARGE_EVENT, p =>
        {
            var net = (StaticParam.CNetworkByte)p;
            answer = MessageTools.deserialize<ResCheckRecharge>((byte[])net.m_content, net.m_len);
        }, this);
        Application.logMessageReceived += OnLog;
        FrameLoop.Step(0f);
        try
        {
            // Connected as main.lua connects.
            OnServer(server =>
            {
                RechargeService.GetInstance().InitService();

                // SendToGame takes the game connection while the role is not in the world (CRole reads
                // the tables that the launcher loaded: StartTests runs first).
                RechargeService.GetInstance().ReqCheckRecharge("purchase-1", "param-1");
                ReqCheckRecharge req = Request<ReqCheckRecharge>(server, 1312207);
                Assert.Equal((-1, "purchase-1", "param-1"), (req.payId, req.data, req.param));
                Reply(server, (int)EEventID.RECHARGE_EVENT, MessageTools.Serialize(new ResCheckRecharge { result = "no record", param = "" }));

                // The game's frame takes the C#-routed messages off the queue and raises them.
                GameManagerInCS game = new GameObject("GameManagerInCS").AddComponent<GameManagerInCS>();
                for (int i = 0; i < 500 && answer == null; i++)
                {
                    game.Update();
                    Thread.Sleep(10);
                }
                Assert.Equal("no record", answer?.result);
                // RechargeService's own handler takes it as not paid.
                Assert.Contains("支付验证失败暂时不处理", errors);
            });
        }
        finally
        {
            Application.logMessageReceived -= OnLog;
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
            FrameLoop.Reset();
            Environment.SetEnvironmentVariable("GAME_RUN_DIR", null);
            if (Directory.Exists(run)) Directory.Delete(run, true);
        }
    }
}
