/// <summary>
/// Exposes a C# type with two float fields and a CEntity reference to a Lua state. Register
/// declares a Lua class with a no-argument New, a __tostring and a getter/setter pair for time,
/// totalTime and entity. The floats travel as Lua numbers and are narrowed to float on the way in.
/// The entity travels as a wrapped object, pushed with PushObject and checked with CheckObject.
/// Each callback takes the object from stack index 1 and turns C# exceptions into Lua errors
/// through toluaL_exception.
/// </summary>
public class Tower_StaticParam_CCollectionHangPointParamWrap {
    public Tower_StaticParam_CCollectionHangPointParamWrap() {
    }

    public static void Register(LuaInterface.LuaState L) {
        // Every RegFunction and RegVar call must come after BeginClass and before EndClass to land
        // in this type's class.
        L.BeginClass(typeof(Tower.StaticParam.CCollectionHangPointParam), typeof(object), null);
        L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateTower_StaticParam_CCollectionHangPointParam));
        L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
        L.RegVar("time", new LuaInterface.LuaCSFunction(get_time), new LuaInterface.LuaCSFunction(set_time));
        L.RegVar("totalTime", new LuaInterface.LuaCSFunction(get_totalTime), new LuaInterface.LuaCSFunction(set_totalTime));
        L.RegVar("entity", new LuaInterface.LuaCSFunction(get_entity), new LuaInterface.LuaCSFunction(set_entity));
        L.EndClass();
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int _CreateTower_StaticParam_CCollectionHangPointParam(System.IntPtr L) {
        try {
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            // Only an empty argument list constructs; any argument sends control to the else
            // branch, which raises an error naming New.
            if (count == 0) {
                Tower.StaticParam.CCollectionHangPointParam obj = new Tower.StaticParam.CCollectionHangPointParam();
                LuaInterface.ToLua.PushObject(L, obj);
                return 1;
            }
            else {
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CCollectionHangPointParam.New");
            }
        }
        catch(System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int Lua_ToString(System.IntPtr L) {
        object obj = LuaInterface.ToLua.ToObject(L, 1);

        if (obj != null) {
            // The text comes from the object's own ToString, so it reflects whatever that method
            // produces for this type.
            LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
        }
        else {
            LuaInterface.LuaDLL.lua_pushnil(L);
        }

        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_time(System.IntPtr L) {
        object o = null;

        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            Tower.StaticParam.CCollectionHangPointParam obj = (Tower.StaticParam.CCollectionHangPointParam)o;
            // A float converts to a Lua number without loss, so Lua sees exactly the value the
            // field holds.
            float ret = obj.time;
            LuaInterface.LuaDLL.lua_pushnumber(L, ret);
            return 1;
        }
        catch(System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index time on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_totalTime(System.IntPtr L) {
        object o = null;

        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            Tower.StaticParam.CCollectionHangPointParam obj = (Tower.StaticParam.CCollectionHangPointParam)o;
            float ret = obj.totalTime;
            LuaInterface.LuaDLL.lua_pushnumber(L, ret);
            return 1;
        }
        catch(System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index totalTime on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_entity(System.IntPtr L) {
        object o = null;

        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            Tower.StaticParam.CCollectionHangPointParam obj = (Tower.StaticParam.CCollectionHangPointParam)o;
            CEntity ret = obj.entity;
            // PushObject wraps the stored CEntity for Lua, and set_entity expects the same kind of
            // wrapped value back at index 2.
            LuaInterface.ToLua.PushObject(L, ret);
            return 1;
        }
        catch(System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index entity on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_time(System.IntPtr L) {
        object o = null;

        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            Tower.StaticParam.CCollectionHangPointParam obj = (Tower.StaticParam.CCollectionHangPointParam)o;
            // The Lua number is narrowed to float: 2.5 is stored exactly, while 0.3 stores the
            // nearest float. No check relates time to totalTime, so either can be set to any
            // number.
            float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.time = arg0;
            return 0;
        }
        catch(System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index time on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_totalTime(System.IntPtr L) {
        object o = null;

        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            Tower.StaticParam.CCollectionHangPointParam obj = (Tower.StaticParam.CCollectionHangPointParam)o;
            float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            // totalTime is set independently of time, and this setter does not rescale or clamp
            // the current time.
            obj.totalTime = arg0;
            return 0;
        }
        catch(System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index totalTime on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_entity(System.IntPtr L) {
        object o = null;

        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            Tower.StaticParam.CCollectionHangPointParam obj = (Tower.StaticParam.CCollectionHangPointParam)o;
            // CheckObject checks that index 2 holds a CEntity and raises an error if it does not,
            // before the cast runs.
            CEntity arg0 = (CEntity)LuaInterface.ToLua.CheckObject(L, 2, typeof(CEntity));
            obj.entity = arg0;
            return 0;
        }
        catch(System.Exception e) {
            // o is null when ToObject returned nothing for index 1 or threw, and either case
            // reports the nil-index text.
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index entity on a nil value" : e.Message);
        }
    }
}
