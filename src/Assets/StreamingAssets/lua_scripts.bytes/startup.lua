-- The start-up screen's script in its plainest form: no screen is drawn, every question the
-- start-up chain asks is answered yes, and the splash ends on the first frame.

local splashing = false
local appVersion, resVersion = "", ""

function showSplash()
    splashing = true
end

-- Called by LuaLooper each frame.
function Update(deltaTime, unscaledDeltaTime)
    if splashing then
        splashing = false
        Tower.Global.g_eventDispatcher:DispatchEvent(Tower.EEventID.SplashEnd, nil)
    end
end

function start(onElanding, encryptDevMode, needForceUpdate)
    print("start-up: start", onElanding, encryptDevMode, needForceUpdate)
end

function setVersion(appVer, resVer)
    appVersion, resVersion = appVer, resVer
    print("start-up: app " .. tostring(appVer) .. ", resources " .. tostring(resVer))
end

function showUpdatePopup(title, tip, size)
    print("start-up: update " .. tostring(size) .. " bytes: yes")
    StartUpLuaBridge.Singleton:OnChooseYes()
end

function showNewAppPopup(oldVer, newVer, size)
    print("start-up: new app " .. tostring(oldVer) .. " -> " .. tostring(newVer) .. ", " .. tostring(size) .. " bytes: yes")
    StartUpLuaBridge.Singleton:OnChooseYes()
end

function showNoNetPopup()
    print("start-up: no network: retry")
    StartUpLuaBridge.Singleton:OnChooseYes()
end

function showWriteFileErrorPopup()
    print("start-up: cannot write files: retry")
    StartUpLuaBridge.Singleton:OnChooseYes()
end

function updateProgress(loaded, total, type)
    print("start-up: progress " .. tostring(loaded) .. "/" .. tostring(total))
end

function getUIObj()
    return nil
end

-- Names of the resources taken for the start-up screen, joined by '+': none.
function exit()
    print("start-up: done")
    return ""
end
