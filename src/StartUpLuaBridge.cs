/*
 * Forwards start-up UI requests from C# to global functions in the startup Lua state and routes
 * the player's answer back. The popup methods store a yes action and a no action, then call a Lua
 * function. Lua later calls OnChooseYes or OnChooseNo, and each of these clears its own stored
 * action before running it. Init must be given the Lua state before any other method is called,
 * because each of them reads luaState. Only one pair of actions is held, so opening a new popup
 * replaces any pending ones.
 */
using UnityEngine;
using System;
using LuaInterface;

/// <summary>
/// 启动界面的lua桥接
/// </summary>
public class StartUpLuaBridge
{
    private static StartUpLuaBridge instance = null;

    public static StartUpLuaBridge Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new StartUpLuaBridge();
            }
            return instance;
        }
    }

    //-----------------------------------------------------

    private LuaInterface.LuaState luaState;
    private Action yesCallback = null;
    private Action noCallback = null;

    public StartUpLuaBridge() { }

    [NoToLua]
    public void Init(LuaState lua)
    {
        this.luaState = lua;
    }


    [NoToLua]
    public void SetVersion(string appver, string resVer)
    {
        LuaFunction func = luaState.GetFunction("setVersion", true);
        // Every call here follows the same order: BeginPCall, the pushes, PCall, EndPCall. Dispose
        // then releases the handle fetched by GetFunction.
        func.BeginPCall();
        func.Push(appver);
        func.Push(resVer);
        func.PCall();
        func.EndPCall();
        func.Dispose();
    }

    [NoToLua]
    public void ShowDownloadPopup(string title, string tip, int size, Action callback, Action noCb = null)
    {
        yesCallback = callback;
        noCallback = noCb;
        LuaFunction func = luaState.GetFunction("showUpdatePopup", true);
        func.BeginPCall();
        func.Push(title);
        func.Push(tip);
        func.Push((double)size);
        func.PCall();
        func.EndPCall();
        func.Dispose();
    }

    [NoToLua]
    public void ShowNewAppVersionPopup(string oldVersion, string newVersion, int size, Action callback, Action noCb = null) {
        yesCallback = callback;
        noCallback = noCb;
        LuaFunction func = luaState.GetFunction("showNewAppPopup", true);

        func.BeginPCall();
        func.Push(oldVersion);
        func.Push(newVersion);
        func.Push((double)size);
        func.PCall();
        func.EndPCall();
        func.Dispose();
    }

    public void OnChooseYes() {
        Action cb = yesCallback;
        // The stored action is cleared before it runs. A repeated yes then does nothing, and a
        // callback that opens another popup keeps the actions that popup stores.
        yesCallback = null;

        if (cb != null) {
            cb();
        }
    }

    public void OnChooseNo() {
        Action cb = noCallback;
        noCallback = null;

        if (cb != null) {
            cb();
        } else {
            // With no stored no action, choosing no quits the application. This also happens when
            // no is chosen a second time, since the first call cleared the action.
            UnityEngine.Application.Quit();
        }
    }

    [NoToLua]
    public void ShowNoNetPopup(Action callback, Action noCb = null)
    {
        yesCallback = callback;
        noCallback = noCb;
        // No arguments are pushed. The popup text comes entirely from the Lua side.
        LuaFunction func = luaState.GetFunction("showNoNetPopup", true);
        func.BeginPCall();
        func.PCall();
        func.EndPCall();
        func.Dispose();
    }


    [NoToLua]
    public void ShowWriteFileErrorPopup(Action callback, Action noCb = null)
    {
        yesCallback = callback;
        noCallback = noCb;
        LuaFunction func = luaState.GetFunction("showWriteFileErrorPopup", true);
        func.BeginPCall();
        func.PCall();
        func.EndPCall();
        func.Dispose();
    }

    [NoToLua]
    public void ShowProgress(float loadedSize, float totalSize, int type = 1)
    {
        // type defaults to 1 and is pushed as a number after the loaded and total sizes.
        LuaFunction func = luaState.GetFunction("updateProgress", true);
        func.BeginPCall();
        func.Push((double)loadedSize);
        func.Push((double)totalSize);
        func.Push((double)type);
        func.PCall();
        func.EndPCall();
        func.Dispose();
    }

}
