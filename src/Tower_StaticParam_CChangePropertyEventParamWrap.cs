/// <summary>
/// Exposes a C# type with four fields to a Lua state: a Tower.CDefender.EPropertyType enum, two
/// floats and an integer. Register declares a Lua class for it with a no-argument New, a __tostring
/// and a getter/setter pair per field. Getters convert each field to a Lua value according to its
/// type: ToLua.Push for the enum, lua_pushnumber for the floats and lua_pushinteger for the int.
/// Setters convert back, and every callback takes the object from stack index 1 and the value from
/// index 2. C# exceptions become Lua errors through toluaL_exception.
/// </summary>
public class Tower_StaticParam_CChangePropertyEventParamWrap {
    public Tower_StaticParam_CChangePropertyEventParamWrap() {
    }

    public static void Register(LuaInterface.LuaState L) {
        // Registration runs between BeginClass and EndClass; exposing another field to Lua means
        // adding a RegVar line here plus a matching getter and setter below.
        L.BeginClass(typeof(Tower.StaticParam.CChangePropertyEventParam), typeof(object), null);
        L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateTower_StaticParam_CChangePropertyEventParam));
        L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
        L.RegVar("m_propertyType", new LuaInterface.LuaCSFunction(get_m_propertyType), new LuaInterface.LuaCSFunction(set_m_propertyType));
        L.RegVar("m_result", new LuaInterface.LuaCSFunction(get_m_result), new LuaInterface.LuaCSFunction(set_m_result));
        L.RegVar("m_changeValue", new LuaInterface.LuaCSFunction(get_m_changeValue), new LuaInterface.LuaCSFunction(set_m_changeValue));
        L.RegVar("m_entityId", new LuaInterface.LuaCSFunction(get_m_entityId), new LuaInterface.LuaCSFunction(set_m_entityId));
        L.EndClass();
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int _CreateTower_StaticParam_CChangePropertyEventParam(System.IntPtr L) {
        try {
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            // Only a zero-argument call constructs; the fields are then filled one by one through
            // the setters.
            if (count == 0) {
                Tower.StaticParam.CChangePropertyEventParam obj = new Tower.StaticParam.CChangePropertyEventParam();
                LuaInterface.ToLua.PushObject(L, obj);
                return 1;
            }
            else {
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CChangePropertyEventParam.New");
            }
        }
        catch(System.Exception e) {
            // Exceptions thrown by the constructor are reported to Lua here instead of crossing
            // into native code.
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int Lua_ToString(System.IntPtr L) {
        object obj = LuaInterface.ToLua.ToObject(L, 1);

        // When ToObject finds no object at index 1, nil is pushed rather than calling ToString on
        // null.
        if (obj != null) {
            LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
        }
        else {
            LuaInterface.LuaDLL.lua_pushnil(L);
        }

        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_m_propertyType(System.IntPtr L) {
        object o = null;

        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            Tower.StaticParam.CChangePropertyEventParam obj = (Tower.StaticParam.CChangePropertyEventParam)o;
            Tower.CDefender.EPropertyType ret = obj.m_propertyType;
            // The enum goes through ToLua.Push rather than lua_pushinteger, and set_m_propertyType
            // reads the value back with CheckObject against the same enum type.
            LuaInterface.ToLua.Push(L, ret);
            return 1;
        }
        catch(System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_propertyType on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_m_result(System.IntPtr L) {
        object o = null;

        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            Tower.StaticParam.CChangePropertyEventParam obj = (Tower.StaticParam.CChangePropertyEventParam)o;
            float ret = obj.m_result;
            // A float widens to a Lua number exactly but carries float precision, so a stored 0.1f
            // reads back in Lua as about 0.10000000149.
            LuaInterface.LuaDLL.lua_pushnumber(L, ret);
            return 1;
        }
        catch(System.Exception e) {
            // o stays null if ToObject found nothing at index 1, which selects the nil-index text
            // over the exception's own message.
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_result on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_m_changeValue(System.IntPtr L) {
        object o = null;

        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            Tower.StaticParam.CChangePropertyEventParam obj = (Tower.StaticParam.CChangePropertyEventParam)o;
            float ret = obj.m_changeValue;
            LuaInterface.LuaDLL.lua_pushnumber(L, ret);
            return 1;
        }
        catch(System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_changeValue on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_m_entityId(System.IntPtr L) {
        object o = null;

        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            Tower.StaticParam.CChangePropertyEventParam obj = (Tower.StaticParam.CChangePropertyEventParam)o;
            int ret = obj.m_entityId;
            LuaInterface.LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch(System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_entityId on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_m_propertyType(System.IntPtr L) {
        object o = null;

        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            Tower.StaticParam.CChangePropertyEventParam obj = (Tower.StaticParam.CChangePropertyEventParam)o;
            // CheckObject checks index 2 against the enum type before the cast; a value it rejects
            // raises an error instead of reaching the field.
            Tower.CDefender.EPropertyType arg0 = (Tower.CDefender.EPropertyType)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.CDefender.EPropertyType));
            obj.m_propertyType = arg0;
            return 0;
        }
        catch(System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_propertyType on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_m_result(System.IntPtr L) {
        object o = null;

        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            Tower.StaticParam.CChangePropertyEventParam obj = (Tower.StaticParam.CChangePropertyEventParam)o;
            // The Lua double is narrowed to float, so precision beyond about seven significant
            // digits is dropped; assigning 0.1 stores the nearest float, which get_m_result
            // returns as 0.10000000149011612.
            float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.m_result = arg0;
            return 0;
        }
        catch(System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_result on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_m_changeValue(System.IntPtr L) {
        object o = null;

        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            Tower.StaticParam.CChangePropertyEventParam obj = (Tower.StaticParam.CChangePropertyEventParam)o;
            // This uses the same double-to-float narrowing as set_m_result, and the value is
            // stored without any range check.
            float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.m_changeValue = arg0;
            return 0;
        }
        catch(System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_changeValue on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_m_entityId(System.IntPtr L) {
        object o = null;

        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            Tower.StaticParam.CChangePropertyEventParam obj = (Tower.StaticParam.CChangePropertyEventParam)o;
            // The int cast truncates toward zero, so an id of 12.8 stores 12; a numeric string
            // such as "12" also passes luaL_checknumber.
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.m_entityId = arg0;
            return 0;
        }
        catch(System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_entityId on a nil value" : e.Message);
        }
    }
}
