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
-- Ids chosen with the server for the requests the C# asks Lua to send (Message/LuaRequests.cs).
local REQ_SET_MOUNT_STATE, REQ_TRANSFOR_WITH_PROP, REQ_ADD_ENEMY = 2072104, 1012205, 1242120
local REQ_APPLY_JOIN, REQ_GRAB_RED_ENVELOPE, REQ_ENTER_TASK_DUNGEON = 1312101, 1322101, 111206
local REQ_USE_ITEM, REQ_BUY_ITEM, RES_ADD_ITEM = 1052101, 1052102, 1051201

local server = nil
local loginState = "none"
local nextWindowId = 0
-- The open windows by id: {go = the prefab's object, wnd = its C# window or nil, prefab = its name}.
local windows = {}
-- The task the server gave (ResTaskInfo) until it is handed in: {id, type (EAITask)}.
local task = nil
-- What the role has, as its data (ResPlayerInfoToLua) and ResAddItem give it: its pets' t_skin
-- ids, and its bag and warehouse as item id -> count.
local pets, bag, warehouse = {}, {}, {}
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

-- The item id -> count of the list called name in the role's data ([{"item": id, "num": count}]).
local function itemCounts(data, name)
    local counts = {}
    for item, num in (data:match('"' .. name .. '"%s*:%s*(%b[])') or ""):gmatch('"item"%s*:%s*(%d+)%s*,%s*"num"%s*:%s*(%d+)') do
        counts[tonumber(item)] = tonumber(num)
    end
    return counts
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
        local data = pb.decode("Message.ResPlayerInfoToLua", content).data
        for key in data:gmatch('"key"%s*:%s*"([^"]+)"') do
            skills[#skills + 1] = key
        end
        EntityToLuaTools.SetRoleSkills(skills, skills)
        pets = {}
        for skin in data:gmatch('"skin"%s*:%s*(%d+)') do pets[#pets + 1] = tonumber(skin) end
        bag, warehouse = itemCounts(data, "bag"), itemCounts(data, "warehouse")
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
    elseif id == RES_ADD_ITEM then
        local res = pb.decode("Message.ResAddItem", content)
        bag[res.itemId] = (bag[res.itemId] or 0) + res.num
        print("bag: item " .. res.itemId .. " +" .. res.num .. ", " .. bag[res.itemId] .. " in all")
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
    -- An entity's realm, as the screens that show the role's hear of a raise.
    Tower.Global.g_eventDispatcher:AddLuaEventListener(Tower.EEventID.PlayerRealmChange, function(_, param)
        print(string.format("realm: entity %d realm %d", param.value2, param.value1))
    end, nil)
    Tower.Global.g_eventDispatcher:AddLuaEventListener(Tower.EEventID.RemoveCollection, CloseCollectionWindows, nil)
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
-- The role mounts or rides down (CPlayer.RideOn/RideDown): the server answers with the new state.
function MountUpDown(up)
    print("mount: " .. (up and "up" or "down"))
    send(REQ_SET_MOUNT_STATE, "Message.ReqSetMountState", { isOn = up })
end
function IsEnemy(roleId) return false end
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

-- The rows of t_skin, t_item and t_monster that the role's pets, items and the map's boss show
-- (name, quality, icon; an item's t_type).
local SKINS = { [7001] = { name = "灵狼", quality = 1, model = "pet_7001" }, [8001] = { model = "mount_8001" } }
local ITEMS = { [31001] = { name = "兽皮", type = 1, quality = 1, icon = "drop_31001" } }
local BOSSES = { [2002] = { name = "狼王" } }
-- Name colours by quality (t_global's quality colours).
local QUALITY_COLORS = { [1] = "ffffff", [2] = "00ff00", [3] = "0096ff", [4] = "c800ff", [5] = "ff8800" }

local function qualityColor(quality) return QUALITY_COLORS[quality] or QUALITY_COLORS[1] end

-- The friends window's chat accelerators: the role's pets, and its bag and warehouse items, with
-- the fields the window reads.
function GetPetList()
    local list = {}
    for _, skin in ipairs(pets) do
        local row = SKINS[skin] or {}
        list[#list + 1] = {
            m_Uuid = tostring(skin), name = row.name or "", color = qualityColor(row.quality),
            m_Icon = row.model or "", m_IconSet = "", m_Frame = "", m_FrameSet = "", m_Pinzhi = row.quality or 1,
        }
    end
    return list
end
local function itemList(counts)
    local list = {}
    for item, num in pairs(counts) do
        local row = ITEMS[item] or {}
        local name = row.name or tostring(item)
        list[#list + 1] = {
            m_id = tostring(item), m_name = name, colorName = "<color=#" .. qualityColor(row.quality) .. ">" .. name .. "</color>",
            m_itemIcon = row.icon or "", m_itemIconSet = "", m_itemIcond = "", m_itmeIcondtj = "",
            m_type = tostring(row.type or 0), data = '{"m_id":' .. item .. ',"m_num":' .. num .. '}', m_default = row.quality or 1,
        }
    end
    return list
end
function GetPropsList() return itemList(bag) end
function GetWarehouse() return itemList(warehouse) end
-- An accelerator cell's name in its quality's colour.
function SetItemNameColor(name, quality, txtName)
    local colored = "<color=#" .. qualityColor(quality) .. ">" .. tostring(name) .. "</color>"
    print("accelerator cell: " .. colored)
    return colored
end
function GetCanvasScaler() return WindowManager.Singleton.canvasScaler end
-- A cutscene's model by its t_skin id.
function SerialModel(skinId) return SKINS[skinId] and SKINS[skinId].model or "" end
-- A boss tombstone: the boss's name; no kill is recorded, so no time or killer.
function GetBossName(bossId) return BOSSES[bossId] and BOSSES[bossId].name or "" end
function GetBossKillTime(bossType, bossId) return "" end
function GetBossKillPlayerName(bossType, bossId) return "" end

-- The requests the C# asks Lua to send.
function TransforToMap(mapId, lineId, pos)
    print("transfer: to map " .. tostring(mapId))
    send(REQ_TRANSFOR_WITH_PROP, "Message.ReqTransforWithProp", { entityId = 0, targetMapId = mapId, isUseCoin = 0 })
end
function ReqAddEnemy(roleId)
    print("enemy: add " .. tostring(roleId))
    send(REQ_ADD_ENEMY, "Message.ReqAddEnemy", { roleId = roleId })
end
function ReqApplyJoin(guildId) send(REQ_APPLY_JOIN, "Message.ReqApplyJoin", { guildId = guildId }) end
function ReqGrabRedEnvelope(envelopeId) send(REQ_GRAB_RED_ENVELOPE, "Message.ReqGrabRedEnvelope", { envelopeId = envelopeId }) end
function ReqEnterTaskDungeon(taskType, taskId) send(REQ_ENTER_TASK_DUNGEON, "Message.ReqEnterTaskDungeon", { type = taskType }) end
function UseRoleItem(itemId, num) send(REQ_USE_ITEM, "Message.ReqUseItem", { itemId = itemId, num = num }) end
function BuyItemFromHall(itemId, num) send(REQ_BUY_ITEM, "Message.ReqBuyItem", { itemId = itemId, num = num }) end

-- The screens the C# asks Lua to open: none is drawn.
function OpenFashionWnd(type) print("fashion window: tab " .. tostring(type)) end
function OpenGivingWnd(roleId, roleName) print("giving window: to " .. tostring(roleId) .. " " .. tostring(roleName)) end
function OpenFightTips(sign) print("fight tips: " .. tostring(sign)) end
-- The tip with a button (type 1: the world quota is used up).
function OpenButtonTips(type) print("button tips: " .. tostring(type)) end
function OpenOneButtonTips(content) print("one-button tips: " .. tostring(content)) end
function OpenSpecifiedWindow(windowId) print("window: open " .. tostring(windowId)) end
function LookOtherPlayer(roleId, type) print("look window: role " .. tostring(roleId)) end
function AddFuncRecommend(funcId) print("function recommended: " .. tostring(funcId)) end
function CallClickToGo(data) print("chat link: go " .. tostring(data)) end
function OnCloneDie(param) print("clone: the role died") end
-- No click effect and no drop-down is drawn.
function OpenUIClickEff() end
function SetRectTransToUIPos(rectTransform, pos, clamp) end
-- The gathering's progress window closes when the gathering ends (the collection leaves).
function CloseCollectionWindows()
    for id, window in pairs(windows) do
        if window.prefab == "wnd_caiji" then CloseWindw(id) end
    end
end
