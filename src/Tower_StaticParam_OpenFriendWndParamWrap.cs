/*
 * Makes Tower.StaticParam.OpenFriendWndParam usable from Lua, with a zero-argument New
 * constructor, a __tostring metamethod and a roleId string field that Lua can read and write.
 * Register binds each static callback by name between BeginClass and EndClass. Lua then calls
 * those callbacks with the object in stack slot 1 and, for the setter, the new value in slot 2.
 */
using System;
using LuaInterface;

public class Tower_StaticParam_OpenFriendWndParamWrap {
    public static void Register(LuaState L) {
        L.BeginClass(typeof(Tower.StaticParam.OpenFriendWndParam), typeof(object), null);
        L.RegFunction("New", (LuaCSFunction)_CreateTower_StaticParam_OpenFriendWndParam);
        L.RegFunction("__tostring", (LuaCSFunction)Lua_ToString);
        L.RegVar("roleId", (LuaCSFunction)get_roleId, (LuaCSFunction)set_roleId);
        L.EndClass();
    }

    /// <summary>
    /// The attribute lets native Lua code call this static method back under ahead-of-time
    /// compilation. Each callback returns the number of values it pushed for Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateTower_StaticParam_OpenFriendWndParam(IntPtr L) {
        try {
            int count = LuaDLL.lua_gettop(L);

            // Passing any argument, as in New(1), skips construction and raises the Lua error
            // below.
            if (count == 0) {
                Tower.StaticParam.OpenFriendWndParam obj = new Tower.StaticParam.OpenFriendWndParam();
                ToLua.PushObject(L, obj);
                return 1;
            }
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.OpenFriendWndParam.New");
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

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
    private static int get_roleId(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            Tower.StaticParam.OpenFriendWndParam o = (Tower.StaticParam.OpenFriendWndParam)obj;
            string ret = o.roleId;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (Exception e) {
            // A nil receiver leaves obj null, and reading the field then fails, which is reported
            // with this indexing message. Other failures, such as a wrongly typed object failing
            // the cast, keep the exception's own message.
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index roleId on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_roleId(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            Tower.StaticParam.OpenFriendWndParam o = (Tower.StaticParam.OpenFriendWndParam)obj;
            string arg0 = ToLua.CheckString(L, 2);
            o.roleId = arg0;
            return 0;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index roleId on a nil value" : e.Message);
        }
    }
}
