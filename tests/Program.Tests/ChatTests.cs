using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using Data.Beans;
using Data.Containers;
using Message;
using Tower;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static World;

// Chat as the game joins it: lines sent through the calls the chat windows make
// (EntityToLuaTools, ChatService.ReqSendData) with main.lua as the launcher's Lua state, read off a
// TcpListener on loopback playing the server's part; the server's answers raised as GameManagerInCS
// raises them; the main-screen feed (MainCityChatWnd) built as its prefab lays it out. Then the
// rules the jobs rest on: the sensitive-word filter, the link formats and what the chat keeps. On
// the shipped tables.
public class ChatTests
{
    const int SendData = 1072101;   // EMessageLowID.MSG_IN_GMSRV_CHAT_SEND_V2

    static ChatService Chat => ChatService.GetInstance();

    // A run with a config folder, the chat tools set up and the chat and friends services listening.
    static void InChat(Action test)
    {
        // The launcher's game manager (StartTests) leaves both listening: they start over, the chat
        // service a new one.
        Chat.UninitService();
        InRun(() =>
        {
            Directory.CreateDirectory(PathUtil.GetConfigPath());
            ChatTools.Initialize();
            Chat.InitService();
            FriendsService.GetInstance().UninitService();
            FriendsService.GetInstance().InitService();
            try
            {
                test();
            }
            finally
            {
                FriendsService.GetInstance().UninitService();
                Chat.UninitService();
            }
        }, ChatServiceSingleton);
    }

    // In a run, a role named player1 with main.lua as the launcher's Lua state (what
    // Tower.LuaBrigde calls into) and the game connection (MessageHandle) joined to a listener, as
    // main.lua joins it to the server.
    static void Chatting(Action<Socket> test)
    {
        InChat(() => WithMainLua("", state =>
        {
            string savedName = CRole.GetInstance().GetNickname();
            CRole.GetInstance().SetNickname("player1");
            try
            {
                FrameLoop.Step(0f);
                OnServer(test);
            }
            finally
            {
                CRole.GetInstance().SetNickname(savedName);
            }
        }));
    }

    // A line as the server sends it to its channel.
    static void Line(KChatData data) => Receive((EEventID)EServerMsgLowID.ResReceiveData, new ResReceiveData { data = data, entity = 1 });

    static KChatData Text(EChannelType channel, string text, string senderId = "100001", string name = "player1") =>
        new KChatData { senderId = senderId, name = name, channel = (int)channel, msgType = (int)EChatMsgType.Text_Type, strContent = text, isShowMsg = true };

    static RectTransform Node(string name, Transform parent, float width, float height, params Type[] components)
    {
        var rt = new GameObject(name).AddComponent<RectTransform>();
        if (parent != null) rt.SetParent(parent, false);
        rt.anchorMin = rt.anchorMax = rt.pivot = new Vector2(0.5f, 1f);
        rt.sizeDelta = new Vector2(width, height);
        foreach (Type t in components) rt.gameObject.AddComponent(t);
        return rt;
    }

    // The main screen's chat feed as its prefab lays it out (the paths MainCityChatWnd and its cells
    // look up): the list, and beside it the text, voice and system cell templates and the hidden
    // texts rows are measured with; opened (Init) as the main screen opens it.
    static Transform Feed()
    {
        RectTransform root = Node("wnd_main", null, 800, 600);
        Transform box = Node("Liaotiankuang", Node("Liaotian", Node("WindowContent", root, 800, 600), 400, 300), 400, 300);
        RectTransform list = Node("imgtalklist", box, 400, 240, typeof(Image), typeof(Mask));
        RectTransform cells = Node("Content", list, 400, 240);
        list.gameObject.AddComponent<ZUIScrollRect>().content = cells;
        list.gameObject.AddComponent<ZUIList>();
        Transform word = Node("wordchat", box, 380, 40);
        Transform info = Node("info", word, 380, 20);
        Node("texplayerID", info, 100, 20, typeof(ZUIText));
        Node("texbiaoqian", info, 40, 20, typeof(ZUIText));
        Node("imgWorld", info, 40, 20, typeof(ZUIImage));
        Node("ZUIImageRichTextNew", Node("imgqipao", word, 380, 20), 380, 20, typeof(ZUIRichTextNew), typeof(CanvasGroup));
        Transform voice = Node("voicechat", box, 380, 40);
        Node("txtwenben", voice, 300, 20, typeof(ZUIText));
        Node("imgWorld", voice, 40, 20, typeof(ZUIImage));
        Node("imgyuyin", voice, 20, 20);
        Node("imgtishi", Node("btnvoice", voice, 20, 20), 10, 10);
        Node("texbiaoqian", voice, 40, 20, typeof(ZUIText));
        Node("texplayerID", voice, 100, 20, typeof(ZUIText));
        Node("imgqipao", voice, 200, 30, typeof(ZUIImage));
        Transform system = Node("texsystembiaoqian", box, 380, 40, typeof(ZUIText));
        Node("texbiaoqian", system, 40, 20, typeof(ZUIText));
        Node("imgWorld", system, 40, 20, typeof(ZUIImage));
        Node("texsystemcontent", system, 340, 20, typeof(ZUIRichTextNew), typeof(CanvasGroup));
        Node("txt", box, 380, 20, typeof(ZUIRichTextNew));
        Node("xitongtxt", box, 380, 20, typeof(ZUIRichTextNew));
        Node("txttemp", box, 380, 20, typeof(ZUIText));
        root.gameObject.AddComponent<MainCityChatWnd>().Init();
        return cells;
    }

    static Transform[] Shown(Transform cells)
    {
        for (int i = 0; i < 10; i++) FrameLoop.Step(1f / 30);
        return cells.Cast<Transform>().Where(c => c.gameObject.activeSelf).ToArray();
    }

    static string TextOf(Transform cell, string path) => cell.Find(path).GetComponent<ZUIText>().text;

    [Fact]
    public void AWorldLineSentAsTheChatWindowSendsItComesBackInTheChannelListAndTheMainScreenFeed()
    {
        Chatting(server =>
        {
            Transform cells = Feed();
            // Through its binding, as the chat screen sends what is typed.
            GameLauncher.Singleton.GetLuaState().GetFunction("EntityToLuaTools.SendWorldChat").Call("大家好");
            KChatData sent = Request<ReqSendData>(server, SendData).data;
            // No bubble or head frame worn (main.lua's GetBubbleId and GetFrameId).
            Assert.Equal(((int)EChannelType.World, (int)EChatMsgType.Text_Type, "大家好", "player1", -1, -1),
                (sent.channel, sent.msgType, sent.strContent, sent.name, sent.fashionType, sent.IconType));

            Line(sent);
            Assert.Equal(new[] { "大家好" }, Chat.GetMsgList(EChannelType.World).Select(m => m.m_chatData.strContent));
            Transform row = Shown(cells).Single();
            Assert.Equal(("player1:", "世界"), (TextOf(row, "info/texplayerID"), TextOf(row, "info/texbiaoqian")));
            Assert.EndsWith("大家好", TextOf(row, "imgqipao/ZUIImageRichTextNew"));
        });
    }

    // The world channel holds a line back while its cooldown runs (t_global 10379: 10 s) and while
    // the world quota the server sets is used up; a refused line is not sent.
    [Fact]
    public void TheWorldChannelRefusesALineWithinItsCooldownAndWhileItsQuotaIsUsedUp()
    {
        Chatting(server =>
        {
            Receive((EEventID)EServerMsgLowID.ResSetChatNum, new ResSetChatNum { num = 0 });
            Assert.False(Chat.ReqSendData((int)EChannelType.World, (int)EChatMsgType.Text_Type, "一"));
            Receive((EEventID)EServerMsgLowID.ResSetChatNum, new ResSetChatNum { num = 5 });
            Assert.True(Chat.ReqSendData((int)EChannelType.World, (int)EChatMsgType.Text_Type, "二"));
            Assert.Equal("二", Request<ReqSendData>(server, SendData).data.strContent);

            Assert.False(Chat.ReqSendData((int)EChannelType.World, (int)EChatMsgType.Text_Type, "三"));
            Assert.InRange(Chat.GetChannelCD(EChannelType.World), 9, 10);
            Assert.True(Chat.ReqSendData((int)EChannelType.Guild, (int)EChatMsgType.Text_Type, "四"));
            Assert.Equal("四", Request<ReqSendData>(server, SendData).data.strContent);
        });
    }

    // The server's verdict on a world line (ResChat) counts the world quota down, and a refusal uses
    // it up: the next world line is held back until the server sets the quota again.
    [Fact]
    public void TheServersVerdictOnAWorldLineCountsTheQuotaDownAndARefusalUsesItUp()
    {
        Chatting(server =>
        {
            Receive((EEventID)EServerMsgLowID.ResSetChatNum, new ResSetChatNum { num = 1 });
            Receive((EEventID)EServerMsgLowID.ResChat, new ResChat { success = true });
            Assert.False(Chat.ReqSendData((int)EChannelType.World, (int)EChatMsgType.Text_Type, "一"));
            Receive((EEventID)EServerMsgLowID.ResSetChatNum, new ResSetChatNum { num = 5 });
            Receive((EEventID)EServerMsgLowID.ResChat, new ResChat { success = false });
            Assert.False(Chat.ReqSendData((int)EChannelType.World, (int)EChatMsgType.Text_Type, "二"));
        });
    }

    // A private line reaches the chat data kept for the other role, whichever of the two sent it,
    // and stays out of the channel lists; the other being a friend, it becomes a recent contact,
    // saved for the next run's friend list. A line from a blacklisted role is dropped.
    [Fact]
    public void APrivateLineReachesTheFriendChatDataAndItsContactComesBackAfterARestart()
    {
        InChat(() =>
        {
            FriendsService friends = FriendsService.GetInstance();
            var list = new ResFriendList();
            list.friendList.Add(new FriendData { roleId = "200001", roleName = "路人", onlineState = 1, profession = 1, level = 1, offlineTime = "0" });
            list.blackList.Add(new FriendData { roleId = "300001", roleName = "坏人", onlineState = 1, profession = 1, level = 1, offlineTime = "0" });
            Receive(EEventID.ResFriendList, list);

            KChatData mine = Text(EChannelType.PrivateChat, "你好", CRole.GetInstance().GetRoleId());
            mine.receiverId = "200001";
            KChatData theirs = Text(EChannelType.PrivateChat, "你也好", "200001", "路人");
            theirs.receiverId = CRole.GetInstance().GetRoleId();
            Line(mine);
            Line(theirs);
            Line(Text(EChannelType.PrivateChat, "滚", "300001", "坏人"));
            Assert.Equal(new[] { "你好", "你也好" }, friends.GetPlayerChatData("200001").m_chatList.Select(c => c.m_chatData.strContent));
            Assert.Null(friends.GetPlayerChatData("300001"));
            Assert.Empty(Chat.GetMsgList(EChannelType.All));

            friends.UninitService();
            friends.InitService();
            Receive(EEventID.ResFriendList, list);
            Assert.Equal(new[] { "200001" }, friends.GetRecentContact().Select(c => c.m_friendData.roleId));
        });
    }

    // A voice line: recorded from the microphone (the stand-in's tone) for 3 s at 8000 Hz, trimmed
    // and encoded as the friends window does, sent with its length; back in the main-screen feed, a
    // tap on its bubble plays the decoded clip to its end.
    [Fact]
    public void AVoiceLineRecordedEncodedAndSentPlaysDecodedFromTheMainScreenFeed()
    {
        // A fresh audio manager: the frame loop's reset destroys the sources it pools.
        FieldInfo audio = typeof(CAudioManager).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static);
        object savedAudio = audio.GetValue(null);
        audio.SetValue(null, null);
        Chatting(server =>
        {
            try
            {
                Transform cells = Feed();
                Assert.True(ChatExtend.GetInstance().GetIsSpeak());
                AudioClip recording = Microphone.Start(ChatExtend.GetInstance().GetDeviceName(), false, 10, 8000);
                Microphone.End(ChatExtend.GetInstance().GetDeviceName());
                float[] samples = AudioClipConverter.Trim(recording, 3f);
                Chat.ReqSendData((int)EChannelType.World, (int)EChatMsgType.Audio_Type, string.Empty, AudioClipConverter.AudioClipToBytes(samples));
                KChatData sent = Request<ReqSendData>(server, SendData).data;
                Assert.Equal(((int)EChatMsgType.Audio_Type, 3), (sent.msgType, sent.voiceTime));

                Line(sent);
                Transform row = Shown(cells).Single();
                Assert.Equal(("player1", "世界"), (TextOf(row, "texplayerID"), TextOf(row, "texbiaoqian")));
                ExecuteEvents.Execute(row.Find("imgqipao").gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
                AudioSource source = UnityEngine.Object.FindObjectsOfType<AudioSource>().Single(a => a.isPlaying);
                float[] played = new float[source.clip.samples];
                source.clip.GetData(played, 0);
                Assert.Equal(samples.Length, played.Length);
                double dot = 0, recorded = 0, decoded = 0;
                for (int i = 0; i < played.Length; i++)
                {
                    dot += samples[i] * played[i];
                    recorded += samples[i] * samples[i];
                    decoded += played[i] * played[i];
                }
                Assert.True(dot / Math.Sqrt(recorded * decoded) > 0.95);

                CTimerManager.GetInstance().Update(source.clip.length + 0.2f);
                Assert.False(source.isPlaying);
            }
            finally
            {
                CAudioManager.GetInstance().StopAll();
                audio.SetValue(null, savedAudio);
            }
        });
    }

    // The words of t_sensitive_word become "***", whatever their length and case; a text without
    // them is left as it is.
    [Fact]
    public void SensitiveWordsOfTheTableAreStarredWhateverTheirCase()
    {
        InChat(() =>
        {
            Assert.True(EntityToLuaTools.HasBlockWords("找人代练"));
            Assert.Equal("你用***了吗, *** you", ChatTools.ConvertToFilterWords("你用外挂了吗, FUCK you"));
            Assert.False(EntityToLuaTools.HasBlockWords("一起打怪"));
            Assert.Equal("一起打怪", ChatTools.ConvertToFilterWords("一起打怪"));
        });
    }

    // A word of the table with regex signs in it ("c++", added) is a word like the others, as the
    // chat sets the filter up at start: a line with it is starred, and so are the other words.
    [Fact]
    public void ATableWordWithRegexSignsIsStarredLikeTheOthers()
    {
        InChat(() =>
        {
            var row = new t_sensitive_wordBean { t_id = 99, t_name = "c++" };
            GameDataManager.Instance.t_sensitive_wordContainer.getList().Add(row);
            Regex saved = ChatTools.reg_word;
            try
            {
                ChatTools.Initialize();
                ChatTools.reg_word = null;
                Assert.Equal("学*** 还是买***", ChatTools.ConvertToFilterWords("学c++ 还是买外挂"));
            }
            finally
            {
                GameDataManager.Instance.t_sensitive_wordContainer.getList().Remove(row);
                ChatTools.Initialize();
                ChatTools.reg_word = saved;
            }
        });
    }

    // The friends window's own position (ChatWndReplaceTemplates as it uses them): its marker goes
    // in front of what was typed; picked again after the role moved (the line was refused and
    // kept), the new marker takes the old one's place and the typed text stays.
    [Fact]
    public void APositionPickedAgainReplacesTheOldMarkerAndKeepsTheTypedText()
    {
        InChat(() => WithMainLua("", _ =>
        {
            CMap.GetInstance().Load(1001, new Vector3(20, 0, 20));
            Vector3 saved = CRole.GetInstance().GetPosition();
            var templates = new ChatWndReplaceTemplates();
            string Pick(string input, Vector3 at)
            {
                CRole.GetInstance().SetPosition(at);
                return templates.insertMyPosition(input, " " + templates.add(ChatWndReplaceTemplates.Type.Position, 100, input.Length));
            }
            try
            {
                string input = Pick("来这", new Vector3(5, 0, 8));
                Assert.Equal(" [主城(5,8)]来这", input);
                Assert.Equal(" [主城(22,18)]来这", Pick(input, new Vector3(22, 0, 18)));
            }
            finally
            {
                CRole.GetInstance().SetPosition(saved);
                CMap.GetInstance().UnLoad();
            }
        }));
    }

    // Link formats: a position link as the chat window sends it (args "1+map+x+y+z+line") walks
    // the role there when clicked on the same map, one without the line is ignored; an item link
    // ("2+type+id+data") opens the item with a count of 1.
    [Fact]
    public void APositionLinkWalksTheRoleThereAndAnItemLinkOpensTheItemWithACountOfOne()
    {
        Chatting(server =>
        {
            CMap.GetInstance().Load(1001, new Vector3(20, 0, 20));
            Vector3 saved = CRole.GetInstance().GetPosition();
            CRole.GetInstance().SetPosition(new Vector3(22.5f, 0f, 18.25f));
            Vector3? walkTo = null;
            StaticParam.ChatPropsParam item = null;
            Global.g_eventDispatcher.AddEventListener(EEventID.InputMoveEvent, p => walkTo = ((CAIMoveParam)p).targetPos, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.OpenProps, p => item = (StaticParam.ChatPropsParam)p, this);
            try
            {
                Vector3 at = CRole.GetInstance().GetPosition();
                EntityToLuaTools.RolePosChatSend("#00FF00", (int)EChannelType.Party);
                string link = Request<ReqSendData>(server, SendData).data.strContent;
                Match m = Regex.Match(link, "^<color=#00FF00><material=underline c=#0000 event=click args=(.+)>我在主城\\[.+\\]</material></color>$");
                Assert.True(m.Success, link);
                Assert.Equal(string.Format("1+1001+{0}+{1}+{2}+{3}", at.x, at.y, at.z, CRole.GetInstance().GetLineId()), m.Groups[1].Value);

                ChatExtend.GetInstance().OnClikeText("1+1001+30+0+25");
                Assert.Null(walkTo);
                ChatExtend.GetInstance().OnClikeText(m.Groups[1].Value);
                Assert.Equal(at, walkTo);

                ChatExtend.GetInstance().OnClikeText("2+1+31001+{\"m_id\":31001,\"m_num\":5}");
                Assert.Equal((1d, 31001d, "{\"m_id\":31001,\"m_num\":1}"), (item.m_type, item.m_id, item.m_instance));
            }
            finally
            {
                Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
                // The walk is the role's AI's (its manager listens): it is dropped.
                Global.g_eventDispatcher.DispatchEvent(EEventID.ClearAI, null);
                CRole.GetInstance().SetPosition(saved);
                CMap.GetInstance().UnLoad();
            }
        });
    }

    // What the chat keeps: each channel its last 50 lines (t_global 10104), all channels together
    // their last 200 (10106), the main-screen feed its last 6; a guild system line (sender "-1" on
    // the system channel) is kept with the guild's.
    [Fact]
    public void EachChannelKeepsItsLast50LinesAllTogetherTheLast200AndTheFeedTheLast6()
    {
        InChat(() =>
        {
            Transform cells = Feed();
            for (int i = 0; i < 150; i++) Line(Text(EChannelType.World, "w" + i));
            for (int i = 0; i < 60; i++) Line(Text(EChannelType.Party, "p" + i));
            Line(Text(EChannelType.System, "公会公告", ((int)EChatSpecialID.ID_SPECIAL_GUILD_SYSTEM).ToString(), ""));

            string[] Kept(EChannelType channel) => Chat.GetMsgList(channel).Select(c => c.m_chatData.strContent).ToArray();
            Assert.Equal(Enumerable.Range(100, 50).Select(i => "w" + i), Kept(EChannelType.World));
            Assert.Equal(Enumerable.Range(10, 50).Select(i => "p" + i), Kept(EChannelType.Party));
            Assert.Equal(new[] { "公会公告" }, Kept(EChannelType.Guild));
            string[] all = Kept(EChannelType.All);
            Assert.Equal(200, all.Length);
            Assert.Equal(("w11", "公会公告"), (all[0], all[199]));
            Assert.Equal(6, cells.parent.GetComponent<ZUIList>().GetCellLength());
        });
    }
}
