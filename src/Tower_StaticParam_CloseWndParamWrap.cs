using System;
using LuaInterface;

/// <summary>
/// Exposes CloseWndParam to Lua: closing a window sets m_id to the id it was opened with before
/// the CloseWnd event is dispatched.
/// </summary>
public class Tower_StaticParam_CloseWndParamWrap {
    public static void Register(LuaState L) {
        L.BeginClass(typeof(Tower.StaticParam.CloseWndParam), typeof(object), null);
        L.RegVar("m_id", null, (LuaCSFunction)set_m_id);
        L.EndClass();
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_id(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            Tower.StaticParam.CloseWndParam o = (Tower.StaticParam.CloseWndParam)obj;
            // Lua numbers are doubles; the window ids are whole numbers.
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            o.m_id = arg0;
            return 0;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_id on a nil value" : e.Message);
        }
    }
}
