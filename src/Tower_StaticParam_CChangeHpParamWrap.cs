/// <summary>
/// Exposes a C# type holding three integer fields to a Lua state. Register builds a Lua class for
/// the type with a New constructor, a __tostring metamethod and a getter/setter pair per field, and
/// it must run before Lua code can use those names. Each callback reads the target object from
/// stack index 1 and any new value from index 2, pushes its results and returns how many it pushed.
/// C# exceptions are caught and turned into Lua errors through toluaL_exception.
/// </summary>
public class Tower_StaticParam_CChangeHpParamWrap {
    public Tower_StaticParam_CChangeHpParamWrap() {
    }

    public static void Register(LuaInterface.LuaState L) {
        // BeginClass opens the class for the type with object as its base; the RegFunction and
        // RegVar calls attach to it only while it is open, so they must stay between this call and
        // EndClass.
        L.BeginClass(typeof(Tower.StaticParam.CChangeHpParam), typeof(object), null);
        L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateTower_StaticParam_CChangeHpParam));
        L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
        // RegVar binds one field name to a getter and a setter, so reading p.m_Hp in Lua runs
        // get_m_Hp and assigning it runs set_m_Hp.
        L.RegVar("m_entityId", new LuaInterface.LuaCSFunction(get_m_entityId), new LuaInterface.LuaCSFunction(set_m_entityId));
        L.RegVar("m_Hp", new LuaInterface.LuaCSFunction(get_m_Hp), new LuaInterface.LuaCSFunction(set_m_Hp));
        L.RegVar("m_MaxHp", new LuaInterface.LuaCSFunction(get_m_MaxHp), new LuaInterface.LuaCSFunction(set_m_MaxHp));
        L.EndClass();
    }

    /// <summary>
    /// The attribute lets the static method serve as a native callback, which ahead-of-time
    /// compiled platforms need so that Lua can invoke it.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int _CreateTower_StaticParam_CChangeHpParam(System.IntPtr L) {
        try {
            // lua_gettop returns the argument count; only a call with no arguments builds an
            // object, so New(5) reaches the throw branch instead.
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            if (count == 0) {
                Tower.StaticParam.CChangeHpParam obj = new Tower.StaticParam.CChangeHpParam();
                LuaInterface.ToLua.PushObject(L, obj);
                return 1;
            }
            else {
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CChangeHpParam.New");
            }
        }
        catch(System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int Lua_ToString(System.IntPtr L) {
        // Index 1 is the value being converted; when it maps to no object, nil is pushed rather
        // than calling ToString on null.
        object obj = LuaInterface.ToLua.ToObject(L, 1);

        if (obj != null) {
            LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
        }
        else {
            LuaInterface.LuaDLL.lua_pushnil(L);
        }

        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_m_entityId(System.IntPtr L) {
        // Declared outside the try so the catch can check whether the receiver was nil when it
        // picks the error message.
        object o = null;

        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            // A nil receiver makes this cast or the next field read throw, and the catch reports
            // the nil-index message; a value of another type fails the cast, and that exception's
            // own message is reported.
            Tower.StaticParam.CChangeHpParam obj = (Tower.StaticParam.CChangeHpParam)o;
            int ret = obj.m_entityId;
            LuaInterface.LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch(System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_entityId on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_m_Hp(System.IntPtr L) {
        object o = null;

        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            Tower.StaticParam.CChangeHpParam obj = (Tower.StaticParam.CChangeHpParam)o;
            int ret = obj.m_Hp;
            LuaInterface.LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch(System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_Hp on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_m_MaxHp(System.IntPtr L) {
        object o = null;

        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            Tower.StaticParam.CChangeHpParam obj = (Tower.StaticParam.CChangeHpParam)o;
            int ret = obj.m_MaxHp;
            LuaInterface.LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch(System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_MaxHp on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_m_entityId(System.IntPtr L) {
        object o = null;

        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            Tower.StaticParam.CChangeHpParam obj = (Tower.StaticParam.CChangeHpParam)o;
            // luaL_checknumber raises a Lua error unless index 2 is a number or a numeric string;
            // the cast to int then truncates toward zero, so 7.9 stores 7 and -2.5 stores -2.
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.m_entityId = arg0;
            return 0;
        }
        catch(System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_entityId on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_m_Hp(System.IntPtr L) {
        object o = null;

        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            Tower.StaticParam.CChangeHpParam obj = (Tower.StaticParam.CChangeHpParam)o;
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.m_Hp = arg0;
            // Setters push nothing, so they report zero results.
            return 0;
        }
        catch(System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_Hp on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_m_MaxHp(System.IntPtr L) {
        object o = null;

        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            Tower.StaticParam.CChangeHpParam obj = (Tower.StaticParam.CChangeHpParam)o;
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.m_MaxHp = arg0;
            return 0;
        }
        catch(System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_MaxHp on a nil value" : e.Message);
        }
    }
}
