/*
 * Lets C# download code drive a Lua loading window: it calls Lua functions on the CWndFakeLoading
 * table to show errors and progress. Lua answers by calling OnChooseYes.
 */
using LuaInterface;
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class DownloadLoadingBridge
{
    private static DownloadLoadingBridge instance;

    private LuaTable luaTable;


    public DownloadLoadingBridge() {
        // The global Lua state must already exist, because the first Singleton access runs this.
        luaTable = GameLauncher.Singleton.GetLuaState().GetTable("CWndFakeLoading", true);
    }

    public static DownloadLoadingBridge Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new DownloadLoadingBridge();
            }
            return instance;
        }
    }

    /// <summary>
    /// Holds one callback, so a second popup replaces the callback of any popup still open.
    /// </summary>
    System.Action callbackYes = null;

    public void ShowWriteFileErrorPopup(System.Action cbYes) {

        callbackYes = cbYes;
        var LFunc = luaTable.GetLuaFunction("WriteFileError");
        LFunc.Call();
    }

    public void ShowNoNetErrorPopup(System.Action cbYes)
    {

        callbackYes = cbYes;
        var LFunc = luaTable.GetLuaFunction("NoNetError");
        LFunc.Call();
    }

    public void SetProgress(int loaded, int total)
    {
        var LFunc = luaTable.GetLuaFunction("SetDownloadProgress");
        LFunc.Call(loaded, total);
    }


    #region LUA_METHODS

    /// <summary>
    /// Does nothing if no popup has stored a callback.
    /// </summary>
    public void OnChooseYes()
    {

        if (callbackYes != null)
            callbackYes();

    }

    

    #endregion // LUA_METHODS


}
