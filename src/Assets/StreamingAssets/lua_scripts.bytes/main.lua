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
local RES_TASK_INFO, REQ_SUBMIT_TASK = 1111202, 111203
local MSG_WORLD_CONNECT, MSG_WORLD_DISCONNECT = 1007, 1008

local server = nil
local loginState = "none"
local nextWindowId = 0
-- The open windows by id: {go = the prefab's object, wnd = its C# window or nil, prefab = its name}.
local windows = {}
-- The task the server gave (ResTaskInfo) until it is handed in: {id, type (EAITask)}.
local task = nil
-- The main tasks' rows the task order needs (t_main_task: script type, hand-in type, hand-in NPC
-- spawner).
local MAIN_TASKS = { [1] = { scriptType = 10705, deliverType = 2, deliverNpcId = 2 } }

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
    elseif id == MSG_WORLD_CONNECT then
        print("world: connected (" .. code .. ")")
    elseif id == MSG_WORLD_DISCONNECT then
        print("world: disconnected (" .. code .. ")")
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
        -- The in-game views that nothing in C# opens: floating combat numbers (NumberAniWnd starts
        -- itself, the script drives no C# window), the ping, and the floating exp/gold and
        -- property gains (CExpAndGoldTips, CLevelTips start themselves too).
        OpenWindow("InGame/NumberAni", "wnd_numberAni")
        OpenWindow("InGame/PingWnd", "wnd_ping")
        OpenWindow("InGame/ExpAndGoldTips", "wnd_expTips")
        OpenWindow("InGame/LevelTips", "wnd_levelTips")
        -- The main screen's chat feed (MainCityChatWnd): the channels' lines as they come.
        OpenWindow("InGame/MainCityChatWnd", "wnd_Sgp_zjm_liaotian")
        -- The skill-name banner over the skills the role casts (SkillNameWnd starts itself too).
        OpenWindow("InGame/SkillName", "wnd_skillName")
    elseif id == RES_TASK_INFO then
        local data = pb.decode("Message.ResTaskInfo", content).data
        task = { id = data.taskId, type = data.taskType }
        print("task: " .. task.id .. " given")
    end
end

-- One move order once the role is first in the map, given as a click on the ground gives it
-- (CPlayerInput: InputMoveEvent with LuaParam.RoleMoveParam, type 0): to a point past the blocked
-- patch of map 1001 (x 30-34, z 18-22), so the role walks a found path round it.
local MOVE_TARGET = { x = 40, y = 0, z = 20 }
local moveOrder = "none"

local function orderMove()
    local param = Tower.LuaParam.RoleMoveParam
    param.evtId = Tower.EEventID.InputMoveEvent
    param.moveType = 0
    param.stopMoveWhenEnd = false
    param.targetPos = MOVE_TARGET
    print("move: to " .. MOVE_TARGET.x .. ", " .. MOVE_TARGET.z)
    Tower.Global.g_eventDispatcher:DispatchEvent(Tower.EEventID.InputMoveEvent, param)
end

-- The windows whose script is the game's Lua alone (no C# window), by script path: each is started
-- with the window's id and the parameters the C# gave (OpenWindow).
local LUA_WINDOWS = {}

-- The revival window (CRoleDeadActivity opens it with StaticParam.OpenRevivalWndParam): it shows who
-- killed the role and counts the revive time down, then takes the normal revive as its button does
-- (OnClickRevival_Event with a CReqReviveParam: the role's id, 0 for normal); it closes once the role
-- stands again (RoleRevival).
local revival = nil

local function onRoleRevival()
    print(string.format("revival window: the role stands again, HP %g", EntityToLuaTools.GetEntityCurrentHp(revival.entityId)))
    Tower.Global.g_eventDispatcher:RemoveEventListenerOfObj(windows[revival.id].go)
    CloseWindw(revival.id)
    revival = nil
end

LUA_WINDOWS["InGame/RevivalWnd"] = function(id, param)
    print(string.format("revival window: killed by %s (%s), revive in %g s", param.m_killerName, param.m_killerRoleid, param.m_rebirthTime))
    revival = { id = id, entityId = param.m_entityId, left = param.m_rebirthTime, asked = false }
    Tower.Global.g_eventDispatcher:AddLuaEventListener(Tower.EEventID.RoleRevival, onRoleRevival, windows[id].go)
end

local function reviveCountdown(deltaTime)
    revival.left = revival.left - deltaTime
    if revival.left > 0 or revival.asked then return end
    revival.asked = true
    local p = Tower.StaticParam.CReqReviveParam.New()
    p.value1 = revival.entityId
    p.value2 = 0
    print("revival window: revive " .. revival.entityId)
    Tower.Global.g_eventDispatcher:DispatchEvent(Tower.EEventID.OnClickRevival_Event, p)
end

-- A line on the world channel, then the same again at once: the second is within the channel's
-- cooldown (t_global 10379) and is refused with its tip.
local saidInWorld = false
local function sayInWorld()
    if saidInWorld then return end
    saidInWorld = true
    print("chat: world line 大家好")
    EntityToLuaTools.SendWorldChat("大家好")
    print("chat: world line 大家好 again")
    EntityToLuaTools.SendWorldChat("大家好")
end

-- Called by GameLauncher once main.lua is loaded.
function init(isGod, lowDevice, highDevice, isInAuditing)
    print("main: init")
    -- The UI root that the in-game labels and the joystick are placed under.
    local _ = WindowManager.Singleton
    -- The login window is open (none is drawn).
    Tower.Global.g_eventDispatcher:DispatchEvent(Tower.EEventID.LoginWndOpen_Event, nil)
    -- The map is loaded before the role is placed in it: the order waits for the next frame.
    Tower.Global.g_eventDispatcher:AddLuaEventListener(Tower.EEventID.ChangeMap_Event, function()
        if moveOrder == "none" then moveOrder = "due" end
    end, nil)
    -- The first world line once the role is in a map, as the chat screen sends what is typed.
    Tower.Global.g_eventDispatcher:AddLuaEventListener(Tower.EEventID.ChangeMap_Event, sayInWorld, nil)
    -- The role's mount state, as the main screen's mount button shows it.
    Tower.Global.g_eventDispatcher:AddLuaEventListener(Tower.EEventID.MountStateChangeForLua, function(_, param)
        print("mount: role's mount on " .. tostring(param.value))
    end, nil)
    loginState = "serverlist"
end

-- Every Lua message a connection's queue holds, in order.
local function takeMessages(queue)
    while true do
        local id, code, content, len = queue:GetMessage(nil, nil, nil, nil, false)
        if id == 0 then break end
        -- The socket's pooled buffer may be longer than the message.
        onMessage(id, code, content:sub(1, len))
    end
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
    if moveOrder == "due" then
        moveOrder = "given"
        orderMove()
    end
    takeMessages(MessageHandle.GetInstance())
    -- The world connection (CMapService opens and closes it on the server's word): its connect,
    -- disconnect and Lua messages are Lua's, and the C# messages queued behind them wait until they
    -- are taken.
    if loginState == "ingame" then takeMessages(OtherMsgHandler.GetInstance()) end
    if revival ~= nil then reviveCountdown(deltaTime) end
end

function pause(paused) print("main: pause " .. tostring(paused)) end
function destroy() end
function levelLoaded(level) end

-- The fake loading window's callbacks (DownloadLoadingBridge): errors are retried at once.
CWndFakeLoading = {
    WriteFileError = function() DownloadLoadingBridge.Singleton:OnChooseYes() end,
    NoNetError = function() DownloadLoadingBridge.Singleton:OnChooseYes() end,
    SetDownloadProgress = function(loaded, total) print("loading: " .. loaded .. " / " .. total .. " files") end,
}

-- What the C# asks of the game's screens (Tower.LuaBrigde); questions about Lua-side game state
-- get "no". A window is its prefab put under the UI root at the layer its WindowGroup names
-- (Popup, WindowGroup's default, without one); the C# window its script drives is the component
-- named like the script ("InGame/EntityTopHeadWnd") or as WINDOW_CLASSES names it, started through
-- its Init with the parameters the C# gave, or as WINDOW_CLASSES starts it. Closing dispatches
-- CloseWnd with the window's id (the windows started with that id stop listening), runs the C#
-- window's Close where it has one and frees the object.
local WINDOW_CLASSES = {
    -- The friends window: its id, the UI root's scaler and the role to chat with.
    ["Mailfriend/wnd_friendDT"] = { class = "FriendsWnd", init = function(wnd, id, param)
        wnd:Init(id, WindowManager.Singleton.canvasScaler, param.roleId)
    end },
    -- The add-friends screen's windows: adding by name, and the requests to answer; their id.
    ["Friends/AddFriendRootWnd"] = { class = "AddFriendsWnd", init = function(wnd, id) wnd:Init(id) end },
    ["Friends/ApplyListWnd"] = { class = "ApplyListWnd", init = function(wnd, id) wnd:Init(id) end },
}
function OpenWindow(luaPath, prefabName, ...)
    nextWindowId = nextWindowId + 1
    local go = ResManager.Singleton:LoadObjSync(prefabName, nil, nil)
    local group = go:GetComponent("WindowGroup")
    local layer = group ~= nil and group.layerToInt or 4
    WindowManager.Singleton:AddToLayer(layer, go)
    local known = WINDOW_CLASSES[luaPath]
    local wnd = go:GetComponent(known and known.class or luaPath:match("[^/]+$"))
    windows[nextWindowId] = { go = go, wnd = wnd, prefab = prefabName }
    print("window " .. nextWindowId .. ": " .. luaPath .. " " .. prefabName .. " on layer " .. layer)
    if wnd ~= nil and known then
        known.init(wnd, nextWindowId, ...)
    elseif wnd ~= nil and wnd.Init ~= nil then
        wnd:Init(...)
    elseif LUA_WINDOWS[luaPath] then
        LUA_WINDOWS[luaPath](nextWindowId, ...)
    end
    return nextWindowId
end
OpenWindow1 = OpenWindow
OpenWindowSync = OpenWindow
function CloseWindw(id)
    local window = windows[id]
    if window == nil then return end
    windows[id] = nil
    local param = Tower.LuaParam.sCloseWndParam
    param.m_id = id
    Tower.Global.g_eventDispatcher:DispatchEvent(Tower.EEventID.CloseWnd, param)
    if window.wnd ~= nil and window.wnd.Close ~= nil then window.wnd:Close() end
    UnityEngine.GameObject.Destroy(window.go)
    ResManager.Singleton:ReturnObj(window.prefab)
    print(string.format("window %d closed", id))
end
-- The target portrait's sprite for a job and transfer level: none drawn.
function GetPlayerIconName(job, transferLevel) return "" end
function ShowTip(type, content) print("tip: " .. tostring(content)) end
-- The tip with a button (type 1: the world quota is used up).
function OpenButtonTips(type) print("button tip: " .. tostring(type)) end
function IsLoading() return false end
function ShowFakeLoading(show) print("loading: " .. (show and "shown" or "hidden")) end
function CloseFakeLoading() end
function ToggleAllUI(show) end
-- The friends button's red dot; for requests waiting (type 2) the player opens the add-friends
-- screen from it: the add window and the requests window.
function FriendRed(type, show)
    if type == 2 and show and not IsWindowShowingByPrefab("wnd_haoyou_applybg") then
        OpenWindow("Friends/AddFriendRootWnd", "wnd_haoyou_addbg")
        OpenWindow("Friends/ApplyListWnd", "wnd_haoyou_applybg")
    end
end
function GetServerId() return server and server.id or "" end
function GetServerName() return server and server.name or "" end
function IsManualMountDown() return false end
function MountUpDown(up) end
function IsEnemy(roleId) return false end
-- The killer made an enemy where the map allows revenge (CRoleDeadActivity): ReqAddEnemy has
-- ReqRemoveEnemy's body (the role id), under an id chosen here (free among the friends requests).
local REQ_ADD_ENEMY = 1242112
function ReqAddEnemy(roleId)
    print("enemy: add " .. roleId)
    send(REQ_ADD_ENEMY, "Message.ReqRemoveEnemy", { roleId = roleId })
end
function IsInClone() return false end
function HasTask() return false end
function IsRoleBagFull() return false end
function IsRoleHasItem() return false end
function IsEquipOn() return false end
-- No task list is kept: the task the role is sent on (LuaParam.RoleTaskParam) is one to hand in.
function IsTypeTaskFinish() return true end
function IsWindowShowingByPrefab(prefabName)
    for _, window in pairs(windows) do
        if window.prefab == prefabName then return true end
    end
    return false
end
function EntityIsInTeam() return false end
-- The idle new role does its main task before it hangs up: the task order, as the task screen
-- sends it (InputTaskEvent with LuaParam.RoleTaskParam).
function AutoGoFirstTaskAI()
    local row = task and task.type == 1 and MAIN_TASKS[task.id]
    if not row then return false end
    local p = Tower.LuaParam.RoleTaskParam
    p.evtId = Tower.EEventID.InputTaskEvent
    p.taskType = task.type
    p.taskId = task.id
    p.taskScriptType = row.scriptType
    p.deliverType = row.deliverType
    p.deliverNpcId = row.deliverNpcId
    print("task: go to task " .. task.id)
    Tower.Global.g_eventDispatcher:DispatchEvent(Tower.EEventID.InputTaskEvent, p)
    return true
end
function DoTaskSubmitAction() return false end
-- The way to a point on another map: the gate of this map that leads there (t_transfor_gate), then
-- the point; an empty list where no gate leads.
local GATES = { [1001] = { [1002] = { x = 20, y = 0, z = 40 } } }
function FindAcrossMapPoint(fromMapId, toMapId, pos)
    local gate = GATES[fromMapId] and GATES[fromMapId][toMapId]
    if gate == nil then return {} end
    return { gate, pos }
end
function GetTaskIdByType() return 0 end
function GetNpcTaskState() return 0 end
-- Talking to an NPC the role has come to (CNPC): no dialogue is drawn; talking to the one a task
-- is handed in to hands it in.
function VisitNpc(spawerId)
    print("npc: talk at spawner " .. tostring(spawerId))
    local row = task and MAIN_TASKS[task.id]
    if row and row.deliverNpcId == spawerId then
        print("task: " .. task.id .. " handed in")
        send(REQ_SUBMIT_TASK, "Message.ReqSubmitTask", { type = task.type })
        task = nil
        -- The task's story, as the task screen plays it on a hand-in.
        print("serial: s_story_1001 starts")
        SerialBridge.Play("s_story_1001", true, function(_, name) print("serial: " .. name .. " over") end, nil, false, false)
    end
end
-- The end of the role's escort (CEscortService) and of a gathering (CCollectionService): no
-- reward or drop window is drawn.
function OnEscorting(leftCount, rate, escortId) print("escort: " .. tostring(escortId) .. " delivered, rate " .. tostring(rate) .. ", " .. tostring(leftCount) .. " left") end
function EscortCount(leftCount) print("escort: stopped, " .. tostring(leftCount) .. " left") end
function OpenCollectionDropWnd(collectionId) print("collection: " .. tostring(collectionId) .. " gathered, its drop shown") end
function GetBestMissBoss() return 0 end
function GetBossRefreshTime() return 0 end
function GetRoleGuildId() return "" end
function GetRoleGuildName() return "" end
-- The chat bubble and head frame worn: none (-1, as the chat cells read it).
function GetBubbleId() return "-1" end
function GetFrameId() return "-1" end
