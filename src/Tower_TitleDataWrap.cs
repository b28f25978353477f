/*
 * Makes Tower.TitleData usable from Lua, with a zero-argument New, __tostring and two read-write
 * fields: id as an integer and pastTime as a string. Register binds the callbacks by name between
 * BeginClass and EndClass. Each accessor reads the receiver from slot 1, and setters take the new
 * value from slot 2. Failures are converted into Lua errors, with a distinct message for a nil
 * receiver.
 */
using System;
using LuaInterface;

public class Tower_TitleDataWrap {
    public static void Register(LuaState L) {
        L.BeginClass(typeof(Tower.TitleData), typeof(object), null);
        L.RegFunction("New", (LuaCSFunction)_CreateTower_TitleData);
        L.RegFunction("__tostring", (LuaCSFunction)Lua_ToString);
        // Getter and setter are registered together, so Lua can both read t.id and assign it.
        L.RegVar("id", (LuaCSFunction)get_id, (LuaCSFunction)set_id);
        L.RegVar("pastTime", (LuaCSFunction)get_pastTime, (LuaCSFunction)set_pastTime);
        L.EndClass();
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateTower_TitleData(IntPtr L) {
        try {
            int count = LuaDLL.lua_gettop(L);

            // Construction happens only with an empty argument list. TitleData.New(1) raises the
            // ctor error instead.
            if (count == 0) {
                Tower.TitleData obj = new Tower.TitleData();
                ToLua.PushObject(L, obj);
                return 1;
            }
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.TitleData.New");
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    /// <summary>
    /// Not wrapped in try: a nil receiver pushes nil and any other object is formatted with its own
    /// ToString.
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
    private static int get_id(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            Tower.TitleData o = (Tower.TitleData)obj;
            // The int is pushed as a Lua integer, so Lua sees a whole number and not a float.
            int ret = o.id;
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index id on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_pastTime(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            Tower.TitleData o = (Tower.TitleData)obj;
            string ret = o.pastTime;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index pastTime on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_id(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            Tower.TitleData o = (Tower.TitleData)obj;
            // Fractional input is truncated toward zero, so 12.9 stores 12 and -0.5 stores 0.
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            o.id = arg0;
            return 0;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index id on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_pastTime(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            Tower.TitleData o = (Tower.TitleData)obj;
            // Argument 2 must pass the string check, otherwise pastTime keeps its previous value.
            string arg0 = ToLua.CheckString(L, 2);
            o.pastTime = arg0;
            return 0;
        }
        catch (Exception e) {
            // The nil-receiver message applies only when obj is null. An argument check failure on
            // a real object reports that failure's message.
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index pastTime on a nil value" : e.Message);
        }
    }
}
