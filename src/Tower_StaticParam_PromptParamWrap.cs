/*
 * Makes Tower.StaticParam.PromptParam usable from Lua, exposing New, __tostring and three
 * read-write fields: m_type as an integer, m_isPrompt as a boolean and m_roleId as a string.
 * Register pairs each field name with a getter and a setter. Each getter reads self from slot 1
 * and pushes one value, while each setter also reads slot 2 and pushes nothing. All accessors turn
 * any C# exception into a Lua error instead of letting it cross into native code.
 */
using System;
using LuaInterface;

public class Tower_StaticParam_PromptParamWrap {
    public static void Register(LuaState L) {
        L.BeginClass(typeof(Tower.StaticParam.PromptParam), typeof(object), null);
        L.RegFunction("New", (LuaCSFunction)_CreateTower_StaticParam_PromptParam);
        L.RegFunction("__tostring", (LuaCSFunction)Lua_ToString);
        // Each RegVar pairs a getter with a setter, so Lua field reads and assignments both go
        // through these callbacks.
        L.RegVar("m_type", (LuaCSFunction)get_m_type, (LuaCSFunction)set_m_type);
        L.RegVar("m_isPrompt", (LuaCSFunction)get_m_isPrompt, (LuaCSFunction)set_m_isPrompt);
        L.RegVar("m_roleId", (LuaCSFunction)get_m_roleId, (LuaCSFunction)set_m_roleId);
        L.EndClass();
    }

    /// <summary>
    /// Marked for native callback so that Lua can invoke it under ahead-of-time compilation. The
    /// return value is the count of results pushed.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateTower_StaticParam_PromptParam(IntPtr L) {
        try {
            int count = LuaDLL.lua_gettop(L);

            // Any argument count other than zero is rejected, for example PromptParam.New(0)
            // raises the ctor error.
            if (count == 0) {
                Tower.StaticParam.PromptParam obj = new Tower.StaticParam.PromptParam();
                ToLua.PushObject(L, obj);
                return 1;
            }
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.PromptParam.New");
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    /// <summary>
    /// Works for any object in slot 1, not only PromptParam, and returns nil rather than an error
    /// for a nil receiver.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Lua_ToString(IntPtr L) {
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
    private static int get_m_type(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            Tower.StaticParam.PromptParam o = (Tower.StaticParam.PromptParam)obj;
            int ret = o.m_type;
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (Exception e) {
            // A null obj means Lua indexed nil, which gets a dedicated message. Otherwise the
            // underlying exception text, such as a failed cast, is passed on.
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_type on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_isPrompt(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            Tower.StaticParam.PromptParam o = (Tower.StaticParam.PromptParam)obj;
            bool ret = o.m_isPrompt;
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_isPrompt on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_roleId(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            Tower.StaticParam.PromptParam o = (Tower.StaticParam.PromptParam)obj;
            string ret = o.m_roleId;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_roleId on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_type(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            Tower.StaticParam.PromptParam o = (Tower.StaticParam.PromptParam)obj;
            // luaL_checknumber yields a double and the cast truncates toward zero, so assigning
            // 3.9 stores 3 and -2.5 stores -2.
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            o.m_type = arg0;
            return 0;
        }
        catch (Exception e) {
            // The error is raised only after the argument check, so an invalid argument also ends
            // here with its own message.
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_type on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_isPrompt(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            Tower.StaticParam.PromptParam o = (Tower.StaticParam.PromptParam)obj;
            // Requires an actual boolean in slot 2, so Lua-truthy values such as 1 are not
            // converted.
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            o.m_isPrompt = arg0;
            return 0;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_isPrompt on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_roleId(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            Tower.StaticParam.PromptParam o = (Tower.StaticParam.PromptParam)obj;
            // The string is validated before assignment, and m_roleId is left untouched if the
            // check throws.
            string arg0 = ToLua.CheckString(L, 2);
            o.m_roleId = arg0;
            return 0;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_roleId on a nil value" : e.Message);
        }
    }
}
