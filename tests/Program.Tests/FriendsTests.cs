/*
 * Drives the friends service in-process: every test runs inside InService, which gives it a fresh
 * GAME_RUN_DIR under the temp folder, resets FrameLoop and PathUtil, and starts the service.
 * InService undoes all of it in a finally, so a failed assertion leaves nothing behind for the
 * next test. Server answers arrive either through Receive or, where a socket is involved, through
 * Reply followed by GameManagerInCS.Update pumping the queue until a condition holds. Roles are
 * built by Role and lists compared by role id through Ids, so every list assertion checks order as
 * well as content.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Message;
using ProtoBuf;
using Tower;
using UnityEngine;
using Xunit;
using static World;

// FriendsService as the game joins it: the player's requests through the calls Lua makes
// (EntityToLuaTools, FriendsService.Req*) against a TcpListener on loopback playing the server's
// part, and the server's answers raised as the game raises them; then the rules the lists keep.
public class FriendsTests
{
    /// <summary>
    /// Only id, name, online state, level and intimacy vary, which are the fields the ordering
    /// tests sort by; profession is always 1, offlineTime is "0", and online maps to onlineState 1
    /// or 0.
    /// </summary>
    static FriendData Role(string id, string name, bool online = true, int level = 1, int intimacy = 0) =>
        new FriendData { roleId = id, roleName = name, onlineState = online ? 1 : 0, profession = 1, offlineTime = "0", level = level, intimacy = intimacy };

    /// <summary>
    /// Keeps the list's own order, so Assert.Equal against an array checks the service's sort
    /// order, not just which roles are present.
    /// </summary>
    static string[] Ids(IEnumerable<FriendChatData> list) => list.Select(f => f.m_friendData.roleId).ToArray();

    /// <summary>
    /// Fetched anew on each use; InService brackets the state it holds with InitService and
    /// UninitService, which keeps one test's friends out of the next.
    /// </summary>
    static FriendsService Friends => FriendsService.GetInstance();

    // A run folder of its own (recent contacts are saved there), the service listening.
    static void InService(Action test)
    {
        // A GUID-named folder per run keeps the recent contacts saved by one test or run apart
        // from another's.
        string run = Path.Combine(Path.GetTempPath(), "friends-" + Guid.NewGuid().ToString("N"));
        // Set before PathUtil.InitPath and cleared before it is called again in the finally, so
        // the paths it computes point at this folder only while the test runs.
        Environment.SetEnvironmentVariable("GAME_RUN_DIR", run);
        FrameLoop.Reset();
        PathUtil.InitPath();
        // The config folder has to exist before the service saves recent contacts into it.
        Directory.CreateDirectory(PathUtil.GetConfigPath());
        Friends.InitService();
        try
        {
            test();
        }
        finally
        {
            // Teardown runs in reverse: the service is stopped while the paths still point at the
            // run folder, then FrameLoop and the paths are reset.
            Friends.UninitService();
            FrameLoop.Reset();
            Environment.SetEnvironmentVariable("GAME_RUN_DIR", null);
            PathUtil.InitPath();
            // Checked first because Directory.Delete throws on a folder that does not exist.
            if (Directory.Exists(run)) Directory.Delete(run, true);
        }
    }

    [Fact]
    public void ARequestByNameIsAcceptedAndTheServersAnswersKeepIntimacyBlacklistAndRemoval()
    {
        InService(() =>
        {
            FrameLoop.Step(0f);
            OnServer(server =>
            {
                // Its Update is the game's frame that takes the server's answers off the queue; no
                // answer is handled until Answer calls it.
                GameManagerInCS game = new GameObject("GameManagerInCS").AddComponent<GameManagerInCS>();
                // Each request read as the server reads it; the answers taken off the queue by the
                // game's frame.
                T Request<T>(int id) where T : IExtensible => World.Request<T>(server, id);
                // Sends all the answers before pumping, in the order given, then runs up to 500
                // frames 10 ms apart (about five seconds) until done holds. It never asserts done
                // itself, so a timeout shows up as the failure of the assertion after it.
                void Answer(Func<bool> done, params (EEventID id, IExtensible msg)[] answers)
                {
                    foreach (var (id, msg) in answers)
                        Reply(server, (int)id, MessageTools.Serialize(msg));
                    for (int i = 0; i < 500 && !done(); i++)
                    {
                        game.Update();
                        Thread.Sleep(10);
                    }
                }

                Friends.ReqApplyAddFriendByName("路人");
                Assert.Equal("路人", Request<ReqApplyAddFriendByName>(1242103).roleName);
                // The friend is only added once ResAddFriend comes back; the request alone changes
                // no list. Role's default puts the friend in the online group.
                Answer(() => EntityToLuaTools.IsFriend("200001"), (EEventID.ResAddFriend, new ResAddFriend { friendData = Role("200001", "路人") }));
                Assert.Equal(new[] { "200001" }, Ids(Friends.GetOnlineList()));

                EntityToLuaTools.GiveFriendGift("200001", 1, 3);
                ReqGiveGift gift = Request<ReqGiveGift>(1242113);
                Assert.Equal(("200001", 1, 3), (gift.roleId, gift.itemId, gift.itemnum));
                // The wait checks only the intimacy, yet the next line also checks the flower
                // count: ResGiveGiftTime is sent first, so this relies on answers being handled in
                // the order sent.
                Answer(() => EntityToLuaTools.GetIntimacyByRoleId("200001") == 30,
                    (EEventID.ResGiveGiftTime, new ResGiveGiftTime { flowerCount = 3 }),
                    (EEventID.ResChangeIntimacy, new ResChangeIntimacy { roleId = "200001", intimacy = 30 }));
                Assert.Equal((30, 3), (EntityToLuaTools.GetIntimacyByRoleId("200001"), EntityToLuaTools.GetFlowerCount()));

                // The false argument skips the confirmation that the default call raises (see the
                // confirmation test), so the request goes straight out.
                EntityToLuaTools.ReqFriendService(FriendReqType.AddBlacklist, "200001", false);
                Assert.Equal("200001", Request<ReqAddBlacklist>(1242107).roleId);
                // The server answers a blacklisting with a removal followed by an addition;
                // together they take the role out of the friends and into the online blacklist.
                Answer(() => Friends.GetIsBlackList("200001"),
                    (EEventID.ResRemoveFriend, new ResRemoveFriend { roleID = "200001" }),
                    (EEventID.ResAddBlacklist, new ResAddBlacklist { friendData = Role("200001", "路人") }));
                Assert.False(EntityToLuaTools.IsFriend("200001"));
                Assert.Equal(new[] { "200001" }, Ids(Friends.GetOnlineBlackList()));

                // Removing from the blacklist asks for no confirmation even with the default
                // arguments: the request can be read at once.
                EntityToLuaTools.ReqFriendService(FriendReqType.RomveBlacklist, "200001");
                Assert.Equal("200001", Request<ReqRemoveBlacklist>(1242106).friendRoleID);
                Answer(() => !Friends.GetIsBlackList("200001"), (EEventID.ResRemoveBlacklist, new ResRemoveBlacklist { blacklistId = "200001" }));
                Assert.Empty(Friends.GetOnlineBlackList());
                // Leaving the blacklist does not make the role a friend again.
                Assert.Empty(EntityToLuaTools.GetFriendListToLua());

                // The enemy arrives unasked and is raised directly; only its removal goes through
                // the server.
                Receive(EEventID.ResAddEnemy, new ResAddEnemy { enemy = Role("200001", "路人") });
                Friends.ReqRemoveEnemy("200001");
                Assert.Equal("200001", Request<ReqRemoveEnemy>(1242114).roleId);
                Answer(() => Friends.GetEnemyList().Count == 0, (EEventID.ResRemoveEnemy, new ResRemoveEnemy { roleId = "200001" }));
                Assert.Empty(Friends.GetEnemyList());
            });
        });
    }

    // The window lists each group back to front: the friends kept last show first.
    [Fact]
    public void FriendsAreSplitByOnlineStateAndKeptByIntimacyThenLevelThenNameEnemiesOnlineAndHighestLevelFirst()
    {
        InService(() =>
        {
            var list = new ResFriendList();
            list.friendList.Add(Role("1", "b", level: 3, intimacy: 5));
            list.friendList.Add(Role("2", "c", level: 1, intimacy: 5));
            list.friendList.Add(Role("3", "a", level: 3, intimacy: 5));
            list.friendList.Add(Role("4", "d", intimacy: 9));
            list.friendList.Add(Role("5", "e", online: false, intimacy: 7));
            list.friendList.Add(Role("6", "f", online: false, intimacy: 2));
            Receive(EEventID.ResFriendList, list);
            // Kept in ascending order of intimacy, then level, then name: "2" (intimacy 5, level
            // 1) comes first, then "3" (5, level 3, "a") and "1" (5, level 3, "b"), and "4"
            // (intimacy 9) comes last.
            Assert.Equal(new[] { "2", "3", "1", "4" }, Ids(Friends.GetOnlineList()));
            Assert.Equal(new[] { "6", "5" }, Ids(Friends.GetOfflineList()));
            // Lua gets the online group followed by the offline group, each in its kept order.
            Assert.Equal(new[] { "2", "3", "1", "4", "6", "5" }, EntityToLuaTools.GetFriendListToLua().Select(f => f.roleId));

            // A change of intimacy takes the friend to its new place; one for a role that is no
            // friend changes nothing.
            Receive(EEventID.ResChangeIntimacy, new ResChangeIntimacy { roleId = "2", intimacy = 20 });
            Receive(EEventID.ResChangeIntimacy, new ResChangeIntimacy { roleId = "9", intimacy = 50 });
            // With intimacy 20, "2" now sorts after "4" (9) and moves to the end.
            Assert.Equal(new[] { "3", "1", "4", "2" }, Ids(Friends.GetOnlineList()));
            Assert.Null(Friends.GetFriendData("9"));

            // A friend going offline moves to the offline list, in its place there.
            Receive(EEventID.ResRefreshFriendData, new ResRefreshFriendData { friendData = Role("4", "d", online: false, intimacy: 9) });
            Assert.Equal(new[] { "3", "1", "2" }, Ids(Friends.GetOnlineList()));
            // The offline group is also ordered by intimacy: "6" (2), "5" (7), "4" (9).
            Assert.Equal(new[] { "6", "5", "4" }, Ids(Friends.GetOfflineList()));

            Receive(EEventID.ResAddEnemy, new ResAddEnemy { enemy = Role("11", "x", online: false, level: 9) });
            Receive(EEventID.ResAddEnemy, new ResAddEnemy { enemy = Role("12", "y", level: 1) });
            Receive(EEventID.ResAddEnemy, new ResAddEnemy { enemy = Role("13", "z", level: 5) });
            // Enemies follow another order: online before offline, and among the online the higher
            // level first. So "13" (level 5) precedes "12" (level 1), and the offline "11" comes
            // last despite level 9.
            Assert.Equal(new[] { "13", "12", "11" }, Ids(Friends.GetEnemyList()));
        });
    }

    [Fact]
    public void AFriendListReplacesWhatWasKeptAndRemovalsTakeRolesOutOfTheirGroup()
    {
        InService(() =>
        {
            // Added before the list arrives and gone from every group after it: the list replaces
            // what was kept rather than merging with it.
            Receive(EEventID.ResAddFriend, new ResAddFriend { friendData = Role("1", "a") });
            var list = new ResFriendList();
            list.friendList.Add(Role("2", "b", online: false));
            list.blackList.Add(Role("3", "c", online: false));
            list.applyList.Add(Role("4", "d"));
            list.applyList.Add(Role("5", "e"));
            Receive(EEventID.ResFriendList, list);
            Assert.Empty(Friends.GetOnlineList());
            Assert.Equal(new[] { "2" }, Ids(Friends.GetOfflineList()));
            Assert.Equal(new[] { "3" }, Ids(Friends.GetOfflineBlackList()));
            Assert.True(Friends.GetIsBlackList("3"));
            Assert.Equal(2, EntityToLuaTools.GetApplyListNum());

            // Answered requests leave the list as they are sent.
            Friends.ReqHandleApply(true, new List<string> { "4" });
            Assert.Equal(new[] { "5" }, Friends.GetApplyList().Select(f => f.roleId));

            // Removals find offline friends and blacklisted roles too; an unknown one changes nothing.
            var removed = new List<string>();
            // Collects the role of each FriendChatData a removal raises; a blacklist removal
            // raises the same event.
            Global.g_eventDispatcher.AddEventListener(EEventID.RemoveFriend, p => removed.Add(((FriendChatData)p).m_friendData.roleId), this);
            try
            {
                // "9" is in no group, so it raises nothing, and removed ends up holding just "2"
                // and "3".
                Receive(EEventID.ResRemoveFriend, new ResRemoveFriend { roleID = "9" });
                Receive(EEventID.ResRemoveFriend, new ResRemoveFriend { roleID = "2" });
                Receive(EEventID.ResRemoveBlacklist, new ResRemoveBlacklist { blacklistId = "3" });
            }
            finally
            {
                // Removed in finally so a failing assertion cannot leave a listener on the shared
                // dispatcher for later tests.
                Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
            }
            Assert.Equal(new[] { "2", "3" }, removed);
            Assert.Empty(Friends.GetOfflineList());
            Assert.Empty(Friends.GetOfflineBlackList());
            Assert.False(Friends.GetIsBlackList("3"));
        });
    }

    // Lua's default call asks the player first: the confirmation is raised and nothing is sent.
    [Fact]
    public void RemovingAFriendOrBlacklistingAsksForConfirmationFirst()
    {
        InService(() =>
        {
            var asked = new List<(string, FriendReqType)>();
            // FriendTips carries a StaticParam.FrindTipsParam naming the role and the request that
            // awaits confirmation.
            Global.g_eventDispatcher.AddEventListener(EEventID.FriendTips, p =>
            {
                var tips = (StaticParam.FrindTipsParam)p;
                asked.Add((tips.roleId, tips.type));
            }, this);
            try
            {
                EntityToLuaTools.ReqFriendService(FriendReqType.RemoveFriend, "1");
                EntityToLuaTools.ReqFriendService(FriendReqType.AddBlacklist, "2");
            }
            finally
            {
                Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
            }
            // One confirmation per call, in call order, each with the role and request type it was
            // raised for.
            Assert.Equal(new[] { ("1", FriendReqType.RemoveFriend), ("2", FriendReqType.AddBlacklist) }, asked);
        });
    }

    // Recent contacts are saved for the role, newest first, at most ten, and come back with the
    // next friend list, which asks the server for those that are no friends.
    [Fact]
    public void RecentContactsKeepTheNewestTenForTheNextFriendListThatAsksForThoseNoFriends()
    {
        InService(() => OnServer(server =>
        {
            // Twelve strangers, "1" to "12", are added in that order.
            for (int i = 1; i <= 12; i++)
                Receive(EEventID.ResAddStranger, new ResAddStranger { stranger = Role(i.ToString(), "s" + i) });
            // Nothing is trimmed as contacts arrive; the limit of ten is applied only when the
            // friend list comes.
            Assert.Equal(12, Friends.GetRecentContact().Count);

            var list = new ResFriendList();
            list.friendList.Add(Role("5", "s5"));
            Receive(EEventID.ResFriendList, list);
            // Newest first and cut to ten, so "1" and "2", the oldest, are gone; "5" stays
            // although it is now a friend.
            Assert.Equal(new[] { "12", "11", "10", "9", "8", "7", "6", "5", "4", "3" }, Ids(Friends.GetRecentContact()));
            Assert.Equal(1, Friends.GetContactOnlineNum());
            // Of the ten, "5" is left out because it is in the friend list; the other nine are
            // asked for in the same newest-first order.
            Assert.Equal(new[] { "12", "11", "10", "9", "8", "7", "6", "4", "3" }, Request<ReqRecentContacts>(server, 1242111).contact);
        }));
    }

    // The age of a past time as one unit (EntityToLuaTools.CalculateDelta): past a day, in days.
    [Fact]
    public void ATimeThreeDaysOldReadsThreeDaysAgo()
    {
        // Three whole days and one minute back, so the age sits inside the three-day unit rather
        // than on its edge.
        long threeDaysAgo = TimeUtils.currentMilliseconds() - 3L * 24 * 3600 * 1000 - 60000;
        Assert.Equal("3天前", EntityToLuaTools.CalculateDelta(threeDaysAgo.ToString()));
    }
}
