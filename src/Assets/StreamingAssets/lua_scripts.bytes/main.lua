-- The game's main script in its plainest form: no screens are drawn. It answers what the C# asks
-- of Lua, logs in with the account from settings.lua as the login screen would, and polls the
-- Lua-routed network messages every frame (else the C# queue stalls behind them).

local settings = require("settings")

-- Protocol-buffer fields as the login messages use them: varints and length-delimited strings.
local pb = {}

local function varint(n)
    local out = {}
    if n < 0 then n = n + 18446744073709551616 end
    repeat
        local b = n % 128
        n = n // 128
        out[#out + 1] = string.char(n > 0 and b + 128 or b)
    until n == 0
    return table.concat(out)
end

-- fields: list of {number, value}; a number value is a varint, a string is length-delimited.
function pb.encode(fields)
    local out = {}
    for _, f in ipairs(fields) do
        if type(f[2]) == "string" then
            out[#out + 1] = varint(f[1] * 8 + 2) .. varint(#f[2]) .. f[2]
        else
            out[#out + 1] = varint(f[1] * 8) .. varint(math.tointeger(f[2]))
        end
    end
    return table.concat(out)
end

-- Returns field number -> list of values (varints as integers, the rest as strings).
function pb.decode(s)
    local fields, i = {}, 1
    local function read()
        local n, shift = 0, 0
        repeat
            local b = s:byte(i)
            i = i + 1
            n = n | ((b & 127) << shift)
            shift = shift + 7
        until b < 128
        return n
    end
    while i <= #s do
        local key = read()
        local num, wire, value = key >> 3, key & 7, nil
        if wire == 0 then
            value = read()
        elseif wire == 2 then
            local len = read()
            value = s:sub(i, i + len - 1)
            i = i + len
        elseif wire == 5 then
            value = s:sub(i, i + 3)
            i = i + 4
        else
            value = s:sub(i, i + 7)
            i = i + 8
        end
        fields[num] = fields[num] or {}
        table.insert(fields[num], value)
    end
    return fields
end

local MSG_CONNECT, MSG_DISCONNECT = 1000, 1001
local REQ_LOGIN, RES_LOGIN = 1002201, 1001201
local REQ_CHARACTER_LIST, RES_CHARACTER_LIST = 1002202, 1001202
local REQ_SELECT_CHARACTER, REQ_CREATE_CHARACTER = 1002203, 1002204
local RES_PLAYER_INFO_TO_LUA = 1001208

local server = nil
local loginState = "none"
local nextWindowId = 0

local function send(msgId, fields)
    NetworkManager.GetInstance():SendToGame(msgId, pb.encode(fields))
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
        send(REQ_LOGIN, { { 1, settings.account }, { 2, tonumber(server.id) or 0 }, { 3, 0 }, { 4, os.time() }, { 5, "" } })
    elseif id == MSG_DISCONNECT then
        print("login: disconnected (" .. code .. ")")
        loginState = "none"
    elseif id == RES_LOGIN then
        local res = pb.decode(content)
        local result = res[1] and res[1][1] or -1
        if result ~= 0 then
            print("login: refused, reason " .. tostring(res[2] and res[2][1]))
            loginState = "failed"
            return
        end
        print("login: logged in")
        send(REQ_CHARACTER_LIST, {})
    elseif id == RES_CHARACTER_LIST then
        local characters = pb.decode(content)[1]
        -- The in-game state takes the world messages that follow the choice.
        EntityToLuaTools.InitGameManagerInCS()
        if characters and #characters > 0 then
            local character = pb.decode(characters[1])
            print("login: select character " .. character[3][1])
            send(REQ_SELECT_CHARACTER, { { 1, character[1][1] } })
        else
            print("login: create character " .. settings.characterName)
            send(REQ_CREATE_CHARACTER, { { 1, settings.profession }, { 2, settings.characterName } })
        end
        loginState = "ingame"
    elseif id == RES_PLAYER_INFO_TO_LUA then
        print("login: character data received")
    end
end

-- Called by GameLauncher once main.lua is loaded.
function init(isGod, lowDevice, highDevice, isInAuditing)
    print("main: init")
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
        local id, code, content = handle:GetMessage(nil, nil, nil, nil, false)
        if id == 0 then break end
        onMessage(id, code, content)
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
