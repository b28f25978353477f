using System;
using LuaInterface;

/// <summary>
/// Lua binding for FriendsWnd: the script "Mailfriend/wnd_friendDT" starts the window through Init
/// with its window id, the UI root's CanvasScaler and the role id of the OpenFriendWndParam that
/// FriendsService passes to OpenWindow.
/// </summary>
public class FriendsWndWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(FriendsWnd), typeof(UnityEngine.MonoBehaviour), null);
        L.RegFunction("Init", Init);
        L.EndClass();
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Init(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 4);
            FriendsWnd obj = (FriendsWnd)ToLua.CheckObject(L, 1, typeof(FriendsWnd));
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            UnityEngine.UI.CanvasScaler arg1 = (UnityEngine.UI.CanvasScaler)ToLua.CheckUnityObject(L, 3, typeof(UnityEngine.UI.CanvasScaler));
            string arg2 = ToLua.CheckString(L, 4);
            obj.Init(arg0, arg1, arg2);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }
}
