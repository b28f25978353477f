/*
 * Makes Tower.StaticParam.OpenTipsWndParam usable from Lua, with a zero-argument New, a __tostring
 * metamethod and an m_content string field that Lua can read and write. Register must bracket its
 * RegFunction and RegVar calls with BeginClass and EndClass. The callbacks it binds take their
 * receiver from stack slot 1 and, when assigning, their value from slot 2.
 */
using System;
using LuaInterface;

public class Tower_StaticParam_OpenTipsWndParamWrap {
    public static void Register(LuaState L) {
        L.BeginClass(typeof(Tower.StaticParam.OpenTipsWndParam), typeof(object), null);
        L.RegFunction("New", (LuaCSFunction)_CreateTower_StaticParam_OpenTipsWndParam);
        L.RegFunction("__tostring", (LuaCSFunction)Lua_ToString);
        L.RegVar("m_content", (LuaCSFunction)get_m_content, (LuaCSFunction)set_m_content);
        L.EndClass();
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateTower_StaticParam_OpenTipsWndParam(IntPtr L) {
        try {
            int count = LuaDLL.lua_gettop(L);

            // Only an empty argument list constructs; New("x") falls through to the error.
            if (count == 0) {
                Tower.StaticParam.OpenTipsWndParam obj = new Tower.StaticParam.OpenTipsWndParam();
                ToLua.PushObject(L, obj);
                return 1;
            }
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.OpenTipsWndParam.New");
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Lua_ToString(IntPtr L) {
        // No try block here: a nil self pushes nil instead of failing, and any object's own
        // ToString is what Lua sees.
        object obj = ToLua.ToObject(L, 1);

        if (obj != null) {
            LuaDLL.lua_pushstring(L, obj.ToString());
        }
        else {
            LuaDLL.lua_pushnil(L);
        }

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_content(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            Tower.StaticParam.OpenTipsWndParam o = (Tower.StaticParam.OpenTipsWndParam)obj;
            string ret = o.m_content;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (Exception e) {
            // The message depends on whether slot 1 held anything: null obj means Lua indexed nil,
            // otherwise the cast or access exception's message is kept.
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_content on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_content(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            Tower.StaticParam.OpenTipsWndParam o = (Tower.StaticParam.OpenTipsWndParam)obj;
            // Argument 2 is checked as a string before the field is touched, so a bad value leaves
            // m_content unchanged.
            string arg0 = ToLua.CheckString(L, 2);
            o.m_content = arg0;
            return 0;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_content on a nil value" : e.Message);
        }
    }
}
