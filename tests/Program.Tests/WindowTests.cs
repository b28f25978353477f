using System;
using System.Linq;
using System.Reflection;
using Data.Beans;
using Data.Containers;
using LuaInterface;
using Message;
using Tower;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static World;

// The windows the C# opens through Tower.LuaBrigde (main.lua's window functions over ResManager and
// WindowManager), the UI root's layers, child windows and the clearing of UI listeners; on the
// shipped tables and prefabs.
public class WindowTests
{
    static readonly FieldInfo s_windowManager = typeof(WindowManager).GetField("mSingleton", BindingFlags.NonPublic | BindingFlags.Static);
    static readonly FieldInfo s_resManager = typeof(ResManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static);
    static readonly FieldInfo s_chatExtend = typeof(ChatExtend).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static);

    // A run with a fresh UI root and resource manager (the frame loop's reset destroys the objects
    // they hold), and a ChatExtend that reads the tables as they are in the run.
    static void InRun(Action test) => World.InRun(test, s_windowManager, s_resManager, s_chatExtend);

    static Transform Layer(UILayer layer) => GameObject.Find("[GlobalUI_Root]/GlobalCanavs/" + layer).transform;

    [Fact]
    public void TheTargetPortraitOpensUnderItsLayerItsClickReachesLuaAndClosingFreesIt()
    {
        InRun(() => WithMainLua("", lua =>
        {
            CPlayer player = CClassCacheManager.New<CPlayer>();
            player._SetEntityID(301);
            CEntityManager.GetInstance().AddEntity(player);
            try
            {
                // What CPlayerInput._SwitchEntityTopHead hands the window for another player.
                var param = new StaticParam.CEntitySelectParam { m_targetId = 301, entType = (int)CEntity.EEntityType.Player,
                    hp = 500, maxhp = 1000, name = "路人", job = 1, level = 3, touxiangfasId = -1 };
                double id = LuaBrigde.GetInstance().OpenWindow("InGame/EntityTopHeadWnd", "wnd_zhujiemian_otherinfo", param);

                EntityTopHeadWnd wnd = Layer(UILayer.HUD).GetComponentInChildren<EntityTopHeadWnd>();
                Assert.NotNull(wnd);
                Transform head = wnd.transform.Find("WindowContent/otherPlayer/RoleTouXiang/TouXiang");
                Assert.Equal(Vector3.one, wnd.transform.Find("WindowContent/otherPlayer").localScale);
                Assert.Equal("路人", head.Find("txtName").GetComponent<ZUIText>().text);
                Assert.Equal("500 / 1000", head.Find("BloodBar/txtBlood").GetComponent<ZUIText>().text);
                Assert.True(LuaBrigde.GetInstance().CallLua<bool>("IsWindowShowingByPrefab", "wnd_zhujiemian_otherinfo"));

                // The portrait's click opens the look window through Lua; with no prefab of its own
                // it is a blank placeholder on the Popup layer.
                int popup = Layer(UILayer.Popup).childCount;
                Assert.True(LuaUIListener.InvokeEvent(head.Find("imgTouXiang").gameObject, ZUIEventType.Click));
                Assert.Equal(popup + 1, Layer(UILayer.Popup).childCount);
                GameObject look = Layer(UILayer.Popup).GetChild(popup).gameObject;

                // Closing runs the window's Close, which closes the look window it opened.
                LuaBrigde.GetInstance().CloseWindw(id);
                FrameLoop.Step(0.05f);
                Assert.True(wnd == null);
                Assert.True(look == null);
                Assert.False(LuaBrigde.GetInstance().CallLua<bool>("IsWindowShowingByPrefab", "wnd_zhujiemian_otherinfo"));
            }
            finally
            {
                CEntityManager.GetInstance().ClearAllEntity();
            }
        }));
    }

    // The other player, a stranger chatting with the role, sends a private line with an emoji and
    // a position link as the chat input writes them, then the server's private chat notice: the
    // friends window opens through main.lua with its Init run, the contact's row is selected and
    // its conversation shown; the link's click reports its data (a walk to that point); its chat
    // accelerators' tabs keep one on; an empty line is refused with its tip (t_language 114019);
    // closing the window stops its listeners.
    [Fact]
    public void APrivateChatOpensTheFriendsWindowOnTheContactsConversationItsLinkReportsItsDataItsAcceleratorTabsKeepOneOnAndAnEmptyLineIsRefused()
    {
        // As the launcher's game manager starts them (another test's launcher may have left them
        // listening), the chat service a new one.
        ChatService.GetInstance().UninitService();
        InWorld(() => WithMainLua("function ShowTip(type, content) tip = content end function lastTip() return tip end", lua =>
        {
            Enter(1001, new Vector3(20, 0, 20));
            FriendsService.GetInstance().UninitService();
            FriendsService.GetInstance().InitService();
            ChatService.GetInstance().InitService();
            try
            {
                var other = new FriendData { roleId = "200001", roleName = "路人", onlineState = 1, profession = 1, level = 1, offlineTime = "0" };
                Receive(EEventID.ResAddStranger, new ResAddStranger { stranger = other });
                const string line = "你好<material=image sprite=ui_bq_001 atlas=ui_expression w=30 h=30 ></material> "
                    + "<color=#00FF00><material=underline c=#0000 event=click args=1+1001+22+0+18+1>[主城(22,18)]</material></color>";
                Receive((EEventID)EServerMsgLowID.ResReceiveData, new ResReceiveData { entity = 301, data = new KChatData {
                    senderId = "200001", name = "路人", receiverId = CRole.GetInstance().GetRoleId(), channel = (int)EChannelType.PrivateChat,
                    msgType = (int)EChatMsgType.Text_Type, strContent = line, isRichText = true, isShowMsg = true, fashionType = -1, IconType = -1 } });
                Receive(EEventID.ResPrivateChat, new ResPrivateChat { roleId = "200001" });
                for (int i = 0; i < 10; i++) FrameLoop.Step(1f / 30);

                FriendsWnd wnd = Layer(UILayer.Popup).GetComponentInChildren<FriendsWnd>();
                Assert.NotNull(wnd);
                Assert.Equal("200001", wnd.GetSelectRoleId());
                Assert.Equal("与路人聊天", wnd.transform.Find("WindowContent/imgtips/right/nameBag/contenName").GetComponent<ZUIText>().text);
                Transform cell = wnd.transform.Find("WindowContent/imgtips/right/contentList/Content").Cast<Transform>().Single(c => c.gameObject.activeSelf);
                ZUIRichTextNew text = cell.Find("imgqipao/ZUIImageRichText").GetComponent<ZUIRichTextNew>();
                // The emoji takes its 30 x 30 box in the line (t_global 19066); the link is one node.
                Assert.Equal(new Vector2(30, 30), text.GetComponentsInChildren<ZUIImage>().Single().rectTransform.sizeDelta);

                Vector3 target = Vector3.zero;
                Global.g_eventDispatcher.AddEventListener(EEventID.InputMoveEvent, p => target = ((CAIMoveParam)p).targetPos, this);
                Transform link = text.transform.Find("Link");
                ExecuteEvents.Execute(text.gameObject, new PointerEventData(EventSystem.current) { position = link.TransformPoint(((RectTransform)link).rect.center) }, ExecuteEvents.pointerClickHandler);
                Assert.Equal(new Vector3(22, 0, 18), target);

                // The emoji button opens the chat accelerators on their first tab. A tab's press and
                // release show its panel alone; pressing the tab that is on keeps it on.
                Transform accelerators = wnd.transform.Find("WindowContent/imgtips/chatAccelerators/imgBg");
                ExecuteEvents.Execute(wnd.transform.Find("WindowContent/imgtips/Down/btnBiaoqing").gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
                FrameLoop.Step(1f / 30);
                string[] Shown() => new[] { "emoji", "history", "props", "pet" }.Where(n => accelerators.Find("content/" + n).gameObject.activeSelf).ToArray();
                void Press(string tab)
                {
                    GameObject title = accelerators.Find("table/content/" + tab).gameObject;
                    var press = new PointerEventData(EventSystem.current);
                    ExecuteEvents.Execute(title, press, ExecuteEvents.pointerDownHandler);
                    ExecuteEvents.Execute(title, press, ExecuteEvents.pointerUpHandler);
                }
                Assert.Equal(new[] { "emoji" }, Shown());
                Press("tabHistory");
                Assert.Equal(new[] { "history" }, Shown());
                Press("tabHistory");
                Assert.Equal(new[] { "history" }, Shown());
                Press("tabEmoji");
                Assert.Equal(new[] { "emoji" }, Shown());

                ExecuteEvents.Execute(wnd.transform.Find("WindowContent/imgtips/Down/btnSent").gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
                Assert.Equal("发送内容不能为空", lua.GetFunction("lastTip").Call()[0]);

                // Closing tells the windows the id the window was started with.
                int closed = -1;
                Global.g_eventDispatcher.AddEventListener(EEventID.CloseWnd, p => closed = ((StaticParam.CloseWndParam)p).m_id, this);
                LuaBrigde.GetInstance().CloseWindw(1);
                Assert.Equal(wnd.m_id, closed);
            }
            finally
            {
                Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
                ChatService.GetInstance().UninitService();
                FriendsService.GetInstance().UninitService();
            }
        }), s_windowManager, ChatServiceSingleton);
    }

    // A friend request from the server lights the friends button's red dot, from which main.lua
    // opens the add-friends screen: the add window asks the server for a role by name (an empty
    // name asks nothing) and the requests window lists the request, whose accept asks the server
    // and takes it off the list.
    [Fact]
    public void AFriendRequestOpensTheAddWindowThatAsksForANameAndTheRequestsWindowThatAcceptsIt()
    {
        InRun(() => WithMainLua("", lua => OnServer(server =>
        {
            FriendsService.GetInstance().UninitService();
            FriendsService.GetInstance().InitService();
            try
            {
                Receive(EEventID.ResAddApplyFriend, new ResAddApplyFriend { applyInfo = new FriendData {
                    roleId = "200002", roleName = "过客", onlineState = 0, profession = 1, level = 1, offlineTime = "0", photoFram = -1 } });
                FrameLoop.Step(1f / 30);
                AddFriendsWnd add = Layer(UILayer.Popup).GetComponentInChildren<AddFriendsWnd>();
                ApplyListWnd requests = Layer(UILayer.Popup).GetComponentInChildren<ApplyListWnd>();
                Transform row = requests.transform.Find("WindowContent/shengqing/friendList/Content").Cast<Transform>().Single(c => c.gameObject.activeSelf);
                Assert.Equal("过客", row.Find("Listcontent/imgbatchListDT/txtplayerName").GetComponent<ZUIText>().text);
                // With none kept, the add window asks for recommendations as it opens.
                Request<ReqFriendsRecommended>(server, 1242101);

                // A button takes a click every 0.3 s.
                void Click(Transform button)
                {
                    ExecuteEvents.Execute(button.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
                    System.Threading.Thread.Sleep(350);
                }
                ZUIInputField name = add.transform.Find("WindowContent/tianjia/sousuo/inputName").GetComponent<ZUIInputField>();
                Click(add.transform.Find("WindowContent/tianjia/sousuo/btnpreciseAdd"));
                name.text = "路人";
                Click(add.transform.Find("WindowContent/tianjia/sousuo/btnpreciseAdd"));
                Assert.Equal("路人", Request<ReqApplyAddFriendByName>(server, 1242103).roleName);
                Assert.Equal("", name.text);

                Click(row.Find("Listcontent/btnagree"));
                ReqHandleApply accepted = Request<ReqHandleApply>(server, 1242104);
                Assert.Equal((true, "200002"), (accepted.isApply, accepted.roleIds.Single()));
                Assert.Empty(FriendsService.GetInstance().GetApplyList());
                Assert.DoesNotContain(requests.transform.Find("WindowContent/shengqing/friendList/Content").Cast<Transform>(), c => c.gameObject.activeSelf);

                // The recommended roles, three at most, a row each; a row's add asks for that role,
                // refresh asks again and counts down (a click before it is over asks nothing), and
                // add all asks for every row, then for new recommendations.
                // 甲 wears head frame 9001 (t_facade).
                AddRow(GameDataManager.Instance.t_facadeContainer, 9001, new t_facadeBean { t_facade_id = 9001, t_atlas = "ui_sgp_ty", t_icon = "frame_9001" });
                var recommends = new ResFriendsRecommended();
                foreach (var (id, roleName, frame) in new[] { ("200001", "路人", -1), ("200002", "过客", -1), ("100002", "甲", 9001), ("100003", "乙", -1) })
                    recommends.recommends.Add(new FriendData { roleId = id, roleName = roleName, onlineState = 1, profession = 1, level = 1, offlineTime = "0", photoFram = frame });
                Receive(EEventID.ResFriendsRecommended, recommends);
                Transform Row(int i) => add.transform.Find("WindowContent/tianjia/imglistDT/imgrecommendDT" + i);
                Assert.Equal(new[] { "路人", "过客", "甲" }, Enumerable.Range(1, 7).Select(Row).Where(r => r.gameObject.activeSelf)
                    .Select(r => r.Find("txtplayerName").GetComponent<ZUIText>().text));
                Assert.Equal(new[] { false, false, true }, Enumerable.Range(1, 3).Select(i => Row(i).Find("imgplayerTouXiangDT/fashion").gameObject.activeSelf));
                Click(Row(1).Find("btnadd1"));
                Assert.Equal("200001", Request<ReqApplyAddFriend>(server, 1242102).roleID);
                Click(add.transform.Find("WindowContent/middle/btn1"));
                Request<ReqFriendsRecommended>(server, 1242101);
                // 3 at once, 2 a second later.
                Run(1.1f);
                Assert.Equal("2", add.transform.Find("WindowContent/middle/imgCD/txtCD").GetComponent<ZUIText>().text);
                Click(add.transform.Find("WindowContent/middle/btn1"));
                Click(add.transform.Find("WindowContent/middle/btn"));
                Assert.Equal(new[] { "200001", "200002", "100002" }, new[] { 0, 1, 2 }.Select(_ => Request<ReqApplyAddFriend>(server, 1242102).roleID));
                Request<ReqFriendsRecommended>(server, 1242101);
            }
            finally
            {
                FriendsService.GetInstance().UninitService();
            }
        })));
    }

    [Fact]
    public void TheUIRootStacksOneLayerPerLevelAndKeepsOneRootWindowALayer()
    {
        InRun(() =>
        {
            WindowManager manager = WindowManager.Singleton;
            // Later siblings draw on top: the layers stand in UILayer order, and a prefab's
            // WindowGroup layer is the UILayer of the same name and number.
            Transform canvas = GameObject.Find("[GlobalUI_Root]/GlobalCanavs").transform;
            string[] layers = new string[canvas.childCount];
            for (int i = 0; i < layers.Length; i++)
                layers[i] = canvas.GetChild(i).name;
            Assert.Equal(Enum.GetNames(typeof(UILayer)), layers);
            foreach (WindowGroup.Layer layer in Enum.GetValues(typeof(WindowGroup.Layer)))
                Assert.Equal(layer.ToString(), ((UILayer)(int)layer).ToString());

            Assert.False(manager.HasWindowLayer(UILayer.HUD));
            var label = new GameObject("label");
            manager.AddToLayer(UILayer.HUD, label);
            Assert.Same(Layer(UILayer.HUD), label.transform.parent);
            Assert.True(manager.HasWindowLayer(UILayer.HUD));

            BaseWindow first = manager.Open<BaseWindow>("wnd_first", UILayer.Notice, "", true);
            BaseWindow second = manager.Open<BaseWindow>("wnd_second", UILayer.Notice, "", true);
            Assert.Same(Layer(UILayer.Notice), second.transform.parent);
            Assert.True(first == null);
            Assert.Null(manager.GetWindow("wnd_first"));
        });
    }

    [Fact]
    public void AChildWindowOpensOnItsParentsLayerReplacesTheChildOfItsIdAndClosesWithItsParent()
    {
        InRun(() =>
        {
            WindowManager manager = WindowManager.Singleton;
            BaseWindow parent = manager.Open<BaseWindow>("wnd_parent", UILayer.Popup2);
            BaseWindow child = parent.OpenChild<BaseWindow>("wnd_child", "", true);
            Assert.Same(Layer(UILayer.Popup2), child.transform.parent);
            Assert.Same(parent, child.ParentWindow);
            Assert.False(parent.gameObject.activeSelf);

            // Another child on the same id closes the first; closing a child shows its parent.
            BaseWindow other = parent.OpenChild<BaseWindow>("wnd_other");
            Assert.True(child == null);
            Assert.Same(other, parent.GetChild());
            other.Close();
            Assert.True(parent.gameObject.activeSelf);

            BaseWindow last = parent.OpenChild<BaseWindow>("wnd_last", "", false, 2);
            parent.Close();
            Assert.True(last == null);
            Assert.Null(manager.GetWindow("wnd_last"));
        });
    }

    [Fact]
    public void ClearingAControlsListenersStopsEveryKindAndLuaFunctionsOfDestroyedControlsAreFreedAFrameLater()
    {
        InRun(() => WithMainLua(@"
            clicks = 0
            local bound = setmetatable({}, { __mode = 'k' })
            function make()
                local f = function() clicks = clicks + 1 end
                bound[f] = true
                return f
            end
            function count()
                collectgarbage()
                local n = 0
                for _ in pairs(bound) do n = n + 1 end
                return clicks, n
            end", lua =>
        {
            var button = new GameObject("button");
            int calls = 0;
            button.AddEventListener(ZUIEventType.Click, (go, e) => calls++);
            button.AddEventListener(ZUIEventType.Down, (go, e) => calls++);
            button.ClearAllEventListeners();
            Assert.False(LuaUIListener.InvokeEvent(button, ZUIEventType.Click));
            Assert.False(button.GetComponent<ZUIDownListener>().enabled);
            button.AliveAllEventListeners();
            Assert.True(LuaUIListener.InvokeEvent(button, ZUIEventType.Click));
            Assert.Equal(0, calls);

            // A destroyed control's function is queued by ClearNullListeners and freed by a setter
            // in a later frame; a live control keeps its own.
            var closed = new GameObject("closed");
            LuaFunction make = lua.GetFunction("make"), count = lua.GetFunction("count");
            LuaUIListener.SetListener(closed, ZUIEventType.Click, (LuaFunction)make.Call()[0], null);
            LuaUIListener.SetListener(button, ZUIEventType.Click, (LuaFunction)make.Call()[0], null);
            UnityEngine.Object.Destroy(closed);
            FrameLoop.Step(0.05f);
            LuaUIListener.ClearNullListeners();
            LuaUIListener.SetListener(null, ZUIEventType.Click, null, null);
            Assert.Equal(new object[] { 0.0, 2.0 }, count.Call());
            FrameLoop.Step(0.05f);
            LuaUIListener.SetListener(null, ZUIEventType.Click, null, null);
            Assert.True(LuaUIListener.InvokeEvent(button, ZUIEventType.Click));
            Assert.Equal(new object[] { 1.0, 1.0 }, count.Call());

            // Two tweens on one control keep a finish function each.
            ZUITween fade = button.AddComponent<ZUITweenAlpha>(), grow = button.AddComponent<ZUITweenScale>();
            LuaUIListener.SetTweenFinishCallBack(fade, (LuaFunction)make.Call()[0], null);
            LuaUIListener.SetTweenFinishCallBack(grow, (LuaFunction)make.Call()[0], null);
            FrameLoop.Step(0.05f);
            LuaUIListener.SetListener(null, ZUIEventType.Click, null, null);
            fade.OnComplete();
            grow.OnComplete();
            Assert.Equal(new object[] { 3.0, 3.0 }, count.Call());
        }));
    }
}
