/*
 * Runs the shipped Lua against the real C# pieces. Run binds a LuaState, opens pb, swaps in a
 * script loader and executes a chunk, always putting the loader back. The pb test compares Lua's
 * encodings with MessageTools' byte for byte. The main.lua test lets LogIn drive Update frames
 * against a loopback listener, recording what main.lua would send instead of sending it. Each
 * LogIn ends by draining the disconnect its closed socket leaves, so the next connection starts
 * from an empty Lua queue.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using LuaInterface;
using Message;
using Xunit;
using static World;

// Lua's side of logging in: the pb module (LuaDLL.luaopen_pb) against MessageTools, and main.lua's
// login against a TcpListener on loopback playing the server's part.
public class LoginTests
{
    // A LuaState bound and opened as the launcher does it (pb among the libraries), the shipped
    // scripts reachable by require, running code.
    static LuaState Run(string code)
    {
        // Saved and restored in finally, so a script that throws still leaves the global loader as
        // other tests expect to find it.
        LuaFileUtils saved = LuaFileUtils.Instance;
        LuaFileUtils.Instance = new Scripts { test = code };
        var state = new LuaState();
        try
        {
            LuaBinder.Bind(state);
            // pb is opened ahead of Start, as the launcher does, so require('pb') inside the chunk
            // finds it.
            state.OpenLibs(LuaDLL.luaopen_pb);
            state.Start();
            state.DoFile("test.lua");
        }
        finally
        {
            LuaFileUtils.Instance = saved;
        }
        // The state is returned alive; each caller disposes it.
        return state;
    }

    [Fact]
    public void PbEncodesAndDecodesTheClientsContractsAsMessageToolsDoes()
    {
        var login = new ReqLogin { UserName = "player1", ServerId = 1001, PlatformId = 2, LoginTime = 1700000000, LoginKey = "", ScreenW = 1280 };
        var list = new ResCharacterList();
        list.characters.Add(new KCharacterInfo { characterId = "100001", characterPrefession = 1, characterName = "一", characterLevel = 3, curMainCityId = 1001 });
        // A negative element, whose encoding Lua and MessageTools must agree on, next to a
        // positive one.
        list.characters[0].equipsId.AddRange(new[] { 7, -8 });
        list.characters.Add(new KCharacterInfo { characterId = "100002", characterPrefession = 2, characterName = "two", characterLevel = 1, curMainCityId = 1002 });
        // 1.5 and -2.25 are exact in binary, so passing them through Lua's doubles cannot change
        // the float bits being compared.
        var enter = new ResPlayerEnterMap { mapId = 1001, position = new KVector3 { x = 1.5f, y = 0f, z = -2.25f }, entityId = 1, lineId = 1, worldServeId = 3 };
        LuaState state = Run(@"
            local pb = require('pb')
            local function hex(s) return (s:gsub('.', function(c) return string.format('%02X', c:byte()) end)) end
            messages = {
                ['Message.ReqLogin'] = { UserName = 'player1', ServerId = 1001, PlatformId = 2, LoginTime = 1700000000, LoginKey = '', ScreenW = 1280 },
                ['Message.ResCharacterList'] = { characters = {
                    { characterId = '100001', characterPrefession = 1, characterName = '一', characterLevel = 3, curMainCityId = 1001, equipsId = { 7, -8 } },
                    { characterId = '100002', characterPrefession = 2, characterName = 'two', characterLevel = 1, curMainCityId = 1002 } } },
                ['Message.ResPlayerEnterMap'] = { mapId = 1001, position = { x = 1.5, y = 0, z = -2.25 }, entityId = 1, lineId = 1, worldServeId = 3 },
            }
            -- The table encoded, and the given bytes decoded and encoded again.
            function both(name, bytes) return hex(pb.encode(name, messages[name])), hex(pb.encode(name, pb.decode(name, bytes))) end");
        try
        {
            LuaFunction both = state.GetFunction("both");
            foreach (var (name, bytes) in new[] { ("Message.ReqLogin", MessageTools.Serialize(login)),
                ("Message.ResCharacterList", MessageTools.Serialize(list)), ("Message.ResPlayerEnterMap", MessageTools.Serialize(enter)) })
            {
                // r[0] is the Lua table encoded, and r[1] is the C# bytes decoded and re-encoded
                // by pb; both must equal the C# bytes. The chunk's %02X writes uppercase hex, the
                // same form Convert.ToHexString gives.
                object[] r = both.Call(name, bytes);
                Assert.Equal(Convert.ToHexString(bytes), r[0]);
                Assert.Equal(Convert.ToHexString(bytes), r[1]);
            }
        }
        finally
        {
            state.Dispose();
        }
    }

    [Fact]
    public void MainLuaCreatesACharacterForAnEmptyListAndSelectsTheFirstOtherwise()
    {
        string run = Path.Combine(Path.GetTempPath(), "login-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_RUN_DIR", run);
        // The launcher's teardown (StartTests) stops the network threads without waiting for them,
        // and may leave messages queued.
        Thread.Sleep(150);
        // Started before LogIn so its connection has live network threads; the queue is then
        // cleared of anything an earlier run left.
        NetworkManager.GetInstance().StartNetworkManager();
        MessageHandle.GetInstance().Clear();
        try
        {
            var sent = LogIn();
            // With no characters, main.lua's first request is ReqLogin and its third is
            // ReqCreateCharacter, both decoded below.
            Assert.Equal(new[] { 1002201, 1002202, 1002204 }, Array.ConvertAll(sent, m => m.id));
            ReqLogin login = MessageTools.deserialize<ReqLogin>(sent[0].payload, sent[0].payload.Length);
            Assert.Equal(("player1", 1001), (login.UserName, login.ServerId));
            ReqCreateCharacter create = MessageTools.deserialize<ReqCreateCharacter>(sent[2].payload, sent[2].payload.Length);
            // The new character takes profession 1 and the user's name.
            Assert.Equal((1, "player1"), (create.prefession, create.characterName));

            sent = LogIn(new KCharacterInfo { characterId = "100001", characterPrefession = 1, characterName = "player1", characterLevel = 1, curMainCityId = 1001 });
            // With a character present, the third request becomes ReqSelectCharacter for the first
            // character instead of a creation.
            Assert.Equal(1002203, sent[2].id);
            Assert.Equal("100001", MessageTools.deserialize<ReqSelectCharacter>(sent[2].payload, sent[2].payload.Length).characterId);
        }
        finally
        {
            MessageHandle.GetInstance().Clear();
            Environment.SetEnvironmentVariable("GAME_RUN_DIR", null);
            Directory.Delete(run, true);
        }
    }

    // Runs main.lua frame by frame; once it connects, the listener sends ResLogin and
    // ResCharacterList (with characters). Returns the first three requests main.lua sends.
    // SendToGame asks CRole whether the role is in the world, and CRole needs the whole game set
    // up (tables, AI): the test keeps the sends instead and leaves out the world's calls (next job).
    static (int id, byte[] payload)[] LogIn(params KCharacterInfo[] characters)
    {
        // Port 0 lets the system pick a free port, which is read back from LocalEndpoint and
        // spliced into the server list the script hands main.lua.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        // main is required first. EntityToLuaTools is then replaced with a plain table, so
        // main.lua sees the listener as its only server and its other C# calls do nothing.
        // SendToGame is replaced to record each send as "id:HEX" instead of sending it.
        LuaState lua = Run(@"
            require('main')
            EntityToLuaTools = {
                GetServiceJson = function() return '[{""id"": ""1001"", ""name"": ""test"", ""ip"": ""127.0.0.1"", ""port"": " + ((IPEndPoint)listener.LocalEndpoint).Port + @"}]' end,
                SetServerID = function(id) end,
                InitGameManagerInCS = function() end,
            }
            local sent = {}
            function NetworkManager.SendToGame(self, id, bytes)
                sent[#sent + 1] = id .. ':' .. bytes:gsub('.', function(c) return string.format('%02X', c:byte()) end)
            end
            function result() return table.concat(sent, ' ') end");
        try
        {
            LuaFunction update = lua.GetFunction("Update"), result = lua.GetFunction("result");
            lua.GetFunction("init").Call(false, false, false, false);
            // The first frame makes main.lua connect. AcceptSocketAsync is started afterwards,
            // which still works because the listener holds the pending connection.
            update.Call(0.0, 0.0);
            Task<Socket> accept = listener.AcceptSocketAsync();
            Assert.True(accept.Wait(5000));
            using (Socket s = accept.Result)
            {
                Reply(s, (int)ResLogin.MsgID.eMsgID, MessageTools.Serialize(new ResLogin { loginResult = 0, username = "player1", uid = "10001" }));
                var list = new ResCharacterList();
                list.characters.AddRange(characters);
                Reply(s, (int)ResCharacterList.MsgID.eMsgID, MessageTools.Serialize(list));
                // Frames keep running until three sends are recorded or 500 frames 10 ms apart
                // have passed; the caller's asserts catch a shortfall.
                for (int i = 0; i < 500 && Sent(result).Length < 3; i++)
                {
                    update.Call(0.0, 0.0);
                    Thread.Sleep(10);
                }
            }
            // The server has closed: its disconnect (1001) is taken here.
            for (int i = 0; i < 200 && TakeForLua() != 1001; i++)
                Thread.Sleep(10);
            // Each "id:HEX" entry is split back into the message id and its payload bytes.
            return Array.ConvertAll(Sent(result), m => (int.Parse(m.Split(':')[0]), Convert.FromHexString(m.Split(':')[1])));
        }
        finally
        {
            // Stopped and disposed even when an assertion fails, so neither the port nor the state
            // outlives the call.
            listener.Stop();
            lua.Dispose();
        }
    }

    /// <summary>
    /// RemoveEmptyEntries makes an empty result give no entries rather than one empty string.
    /// </summary>
    static string[] Sent(LuaFunction result) => ((string)result.Call()[0]).Split(' ', StringSplitOptions.RemoveEmptyEntries);

    /// <summary>
    /// false asks for a message meant for Lua; an id of 0 means none was taken, which NetworkTests'
    /// asserts also rely on.
    /// </summary>
    static int TakeForLua()
    {
        MessageHandle.GetInstance().GetMessage(out int id, out int code, out object content, out int len, false);
        return id;
    }
}
