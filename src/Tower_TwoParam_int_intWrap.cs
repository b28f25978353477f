/*
 * Makes the closed generic Tower.TwoParam<int, int> usable from Lua, with New, __tostring and
 * integer fields value1 and value2. Register binds each callback by name between BeginClass and
 * EndClass. Getters push one Lua integer and setters truncate a Lua number to int. Every accessor
 * catches C# exceptions and raises them as Lua errors, naming the field when the receiver is nil.
 */
using System;
using LuaInterface;

public class Tower_TwoParam_int_intWrap {
    public static void Register(LuaState L) {
        // Registered under the explicit Lua name TwoParam_int_int because the type is a closed
        // generic. The wrappers for non-generic types pass null here.
        L.BeginClass(typeof(Tower.TwoParam<int, int>), typeof(object), "TwoParam_int_int");
        L.RegFunction("New", (LuaCSFunction)_CreateTower_TwoParam_int_int);
        L.RegFunction("__tostring", (LuaCSFunction)Lua_ToString);
        L.RegVar("value1", (LuaCSFunction)get_value1, (LuaCSFunction)set_value1);
        L.RegVar("value2", (LuaCSFunction)get_value2, (LuaCSFunction)set_value2);
        L.EndClass();
    }

    /// <summary>
    /// Exposed as a native callback usable under ahead-of-time compilation. It returns the number
    /// of pushed results.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateTower_TwoParam_int_int(IntPtr L) {
        try {
            int count = LuaDLL.lua_gettop(L);

            // Zero arguments is the only accepted form. New(1, 2) does not set the fields and
            // instead raises the ctor error.
            if (count == 0) {
                Tower.TwoParam<int, int> obj = new Tower.TwoParam<int, int>();
                ToLua.PushObject(L, obj);
                return 1;
            }
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.TwoParam<int,int>.New");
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

    /// <summary>
    /// Reads value1 from the object in slot 1 and pushes it as a Lua integer.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_value1(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            Tower.TwoParam<int, int> o = (Tower.TwoParam<int, int>)obj;
            int ret = o.value1;
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (Exception e) {
            // A nil self leaves obj null, which selects the dedicated message. A wrong type fails
            // the cast and keeps the cast exception's message.
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index value1 on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_value2(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            Tower.TwoParam<int, int> o = (Tower.TwoParam<int, int>)obj;
            int ret = o.value2;
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index value2 on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_value1(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            Tower.TwoParam<int, int> o = (Tower.TwoParam<int, int>)obj;
            // luaL_checknumber returns a double, and the cast truncates it toward zero, so 5.99
            // becomes 5.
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
            Tower.TwoParam<int, int> o = (Tower.TwoParam<int, int>)obj;
            // Truncation works the same way here, with -3.7 becoming -3. A non-number throws
            // before value2 changes.
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            o.value2 = arg0;
            return 0;
        }
        catch (Exception e) {
            // Turns any exception from the cast, the argument check or the assignment into a Lua
            // error.
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index value2 on a nil value" : e.Message);
        }
    }
}
