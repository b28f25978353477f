/*
 * Makes the closed generic Tower.ThreeParam<int, int, int> usable from Lua, with New, __tostring
 * and three integer fields value1, value2 and value3. Register lists the getter and setter pair
 * for each field between BeginClass and EndClass. Getters push a Lua integer and return 1. Setters
 * read a number from slot 2, truncate it to int and return 0. Errors inside any accessor are
 * caught and rethrown as Lua errors, with a special message when the receiver is nil.
 */
using System;
using LuaInterface;

public class Tower_ThreeParam_int_int_intWrap {
    public static void Register(LuaState L) {
        // The closed generic type gets the explicit Lua name ThreeParam_int_int_int, whereas the
        // non-generic wrappers pass null here.
        L.BeginClass(typeof(Tower.ThreeParam<int, int, int>), typeof(object), "ThreeParam_int_int_int");
        L.RegFunction("New", (LuaCSFunction)_CreateTower_ThreeParam_int_int_int);
        L.RegFunction("__tostring", (LuaCSFunction)Lua_ToString);
        L.RegVar("value1", (LuaCSFunction)get_value1, (LuaCSFunction)set_value1);
        L.RegVar("value2", (LuaCSFunction)get_value2, (LuaCSFunction)set_value2);
        L.RegVar("value3", (LuaCSFunction)get_value3, (LuaCSFunction)set_value3);
        L.EndClass();
    }

    /// <summary>
    /// Callable from native Lua code under ahead-of-time compilation. It returns how many values it
    /// pushed.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateTower_ThreeParam_int_int_int(IntPtr L) {
        try {
            int count = LuaDLL.lua_gettop(L);

            // Only New() with no arguments builds an instance, with fields at their initial
            // values. Any argument sends control to the error below.
            if (count == 0) {
                Tower.ThreeParam<int, int, int> obj = new Tower.ThreeParam<int, int, int>();
                ToLua.PushObject(L, obj);
                return 1;
            }
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.ThreeParam<int,int,int>.New");
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    /// <summary>
    /// Formats whatever object sits in slot 1 via its own ToString, or yields nil if there is none.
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
    private static int get_value1(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            Tower.ThreeParam<int, int, int> o = (Tower.ThreeParam<int, int, int>)obj;
            int ret = o.value1;
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (Exception e) {
            // If slot 1 was nil, obj stays null and the nil-index message is used. A value of
            // another type instead fails the cast and keeps that exception's message.
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index value1 on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_value2(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            Tower.ThreeParam<int, int, int> o = (Tower.ThreeParam<int, int, int>)obj;
            int ret = o.value2;
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index value2 on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_value3(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            Tower.ThreeParam<int, int, int> o = (Tower.ThreeParam<int, int, int>)obj;
            int ret = o.value3;
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index value3 on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_value1(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            Tower.ThreeParam<int, int, int> o = (Tower.ThreeParam<int, int, int>)obj;
            // The double from luaL_checknumber is truncated toward zero, so t.value1 = 7.8 stores
            // 7.
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            o.value1 = arg0;
            return 0;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index value1 on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_value2(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            Tower.ThreeParam<int, int, int> o = (Tower.ThreeParam<int, int, int>)obj;
            // Same truncation as value1, for example -1.2 becomes -1. A non-number argument throws
            // before the field is written.
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            o.value2 = arg0;
            return 0;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index value2 on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_value3(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            Tower.ThreeParam<int, int, int> o = (Tower.ThreeParam<int, int, int>)obj;
            // Checking the argument before assignment means value3 is left unchanged whenever slot
            // 2 is invalid.
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            o.value3 = arg0;
            return 0;
        }
        catch (Exception e) {
            // Both nil receivers and invalid arguments end up here as Lua errors rather than C#
            // exceptions escaping into native code.
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index value3 on a nil value" : e.Message);
        }
    }
}
