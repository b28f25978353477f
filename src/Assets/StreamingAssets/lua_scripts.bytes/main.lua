-- The game's main script in its plainest form: no screens are drawn. It answers what the C# asks
-- of Lua, logs in with the account from settings.lua as the login screen would, and polls the
-- Lua-routed network messages every frame (else the C# queue stalls behind them).

local settings = require("settings")

local pb = require("pb")

local MSG_CONNECT, MSG_DISCONNECT = 1000, 1001
local REQ_LOGIN, RES_LOGIN = 1002201, 1001201
local REQ_CHARACTER_LIST, RES_CHARACTER_LIST = 1002202, 1001202
local REQ_SELECT_CHARACTER, REQ_CREATE_CHARACTER = 1002203, 1002204
local RES_PLAYER_INFO_TO_LUA = 1001208

local server = nil
local loginState = "none"
local nextWindowId = 0

local function send(msgId, typeName, msg)
    NetworkManager.GetInstance():SendToGame(msgId, pb.encode(typeName, msg))
end

-- The server list is a JSON array of {"id", "name", "ip", "port"}; the first entry is taken.
local function chooseServer(json)
    local ip = json:match('"ip"%s*:%s*"([^"]+)"')
    local port = json:match('"port"%s*:%s*(%d+)')
    if not ip or not port then return nil end
    return {
        id = json:match('"id"%s*:%s*"?(%d+)'),
        name = json:match('"name"%s*:%s*"([^"]*)"') or "",
        ip = ip,
        port = tonumber(port),
    }
end

local function onMessage(id, code, content)
    if id == MSG_CONNECT then
        if code ~= 0 then
            print("login: cannot connect to " .. server.ip .. ":" .. server.port .. " (" .. code .. ")")
            loginState = "failed"
            return
        end
        print("login: connected, account " .. settings.account)
        send(REQ_LOGIN, "Message.ReqLogin", { UserName = settings.account, ServerId = tonumber(server.id) or 0, PlatformId = 0, LoginTime = os.time(), LoginKey = "" })
    elseif id == MSG_DISCONNECT then
        print("login: disconnected (" .. code .. ")")
        loginState = "none"
    elseif id == RES_LOGIN then
        local res = pb.decode("Message.ResLogin", content)
        if res.loginResult ~= 0 then
            print("login: refused, reason " .. tostring(res.failedReason))
            loginState = "failed"
            return
        end
        print("login: logged in")
        send(REQ_CHARACTER_LIST, "Message.ReqCharacterList", {})
    elseif id == RES_CHARACTER_LIST then
        local characters = pb.decode("Message.ResCharacterList", content).characters
        -- The in-game state takes the world messages that follow the choice.
        EntityToLuaTools.InitGameManagerInCS()
        if #characters > 0 then
            local character = characters[1]
            print("login: select character " .. character.characterName)
            send(REQ_SELECT_CHARACTER, "Message.ReqSelectCharacter", { characterId = character.characterId })
        else
            print("login: create character " .. settings.characterName)
            send(REQ_CREATE_CHARACTER, "Message.ReqCreateCharacter", { prefession = settings.profession, characterName = settings.characterName })
        end
        loginState = "ingame"
    elseif id == RES_PLAYER_INFO_TO_LUA then
        print("login: character data received")
        -- The role's skills, as its data lists them, fill the battle skill bar; with no skill
        -- screen to tell them apart, the same ones make the normal-attack combo.
        local skills = {}
        for key in pb.decode("Message.ResPlayerInfoToLua", content).data:gmatch('"key"%s*:%s*"([^"]+)"') do
            skills[#skills + 1] = key
        end
        EntityToLuaTools.SetRoleSkills(skills, skills)
    end
end

-- Called by GameLauncher once main.lua is loaded.
function init(isGod, lowDevice, highDevice, isInAuditing)
    print("main: init")
    -- The UI root that the in-game labels and the joystick are placed under.
    local _ = WindowManager.Singleton
    -- The login window is open (none is drawn).
    Tower.Global.g_eventDispatcher:DispatchEvent(Tower.EEventID.LoginWndOpen_Event, nil)
    loginState = "serverlist"
end

-- Called by LuaLooper each frame.
function Update(deltaTime, unscaledDeltaTime)
    if loginState == "serverlist" then
        server = chooseServer(EntityToLuaTools.GetServiceJson() or "")
        if server then
            print("login: server " .. server.name .. " " .. server.ip .. ":" .. server.port)
            EntityToLuaTools.SetServerID(tonumber(server.id) or 0)
            MessageHandle.GetInstance():BeginConnect(server.ip, server.port)
            loginState = "connecting"
        end
    end
    local handle = MessageHandle.GetInstance()
    while true do
        local id, code, content, len = handle:GetMessage(nil, nil, nil, nil, false)
        if id == 0 then break end
        -- The socket's pooled buffer may be longer than the message.
        onMessage(id, code, content:sub(1, len))
    end
end

function pause(paused) end
function destroy() end
function levelLoaded(level) end

-- The fake loading window's callbacks (DownloadLoadingBridge): errors are retried at once.
CWndFakeLoading = {
    WriteFileError = function() DownloadLoadingBridge.Singleton:OnChooseYes() end,
    NoNetError = function() DownloadLoadingBridge.Singleton:OnChooseYes() end,
    SetDownloadProgress = function(loaded, total) end,
}

-- What the C# asks of the game's screens (Tower.LuaBrigde). No screen is drawn: windows get ids
-- and nothing else; questions about Lua-side game state get "no".
function OpenWindow(luaPath, prefabName, param)
    nextWindowId = nextWindowId + 1
    print("window " .. nextWindowId .. ": " .. tostring(luaPath) .. " " .. tostring(prefabName))
    return nextWindowId
end
OpenWindow1 = OpenWindow
OpenWindowSync = OpenWindow
function CloseWindw(id) end
function ShowTip(type, content) print("tip: " .. tostring(content)) end
function IsLoading() return false end
function ShowFakeLoading(show) end
function CloseFakeLoading() end
function ToggleAllUI(show) end
function FriendRed(type, show) end
function GetServerId() return server and server.id or "" end
function GetServerName() return server and server.name or "" end
function IsManualMountDown() return false end
function MountUpDown(up) end
function IsEnemy(roleId) return false end
function IsInClone() return false end
function HasTask() return false end
function IsRoleBagFull() return false end
function IsRoleHasItem() return false end
function IsEquipOn() return false end
function IsTypeTaskFinish() return false end
function IsWindowShowingByPrefab() return false end
function EntityIsInTeam() return false end
function AutoGoFirstTaskAI() return false end
function DoTaskSubmitAction() return false end
function GetTaskIdByType() return 0 end
function GetNpcTaskState() return 0 end
function GetBestMissBoss() return 0 end
function GetBossRefreshTime() return 0 end
function GetRoleGuildId() return "" end
function GetRoleGuildName() return "" end
function GetBubbleId() return "" end
function GetFrameId() return "" end
