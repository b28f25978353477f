/// <summary>
/// Exposes a C# type with a single UnityEngine.Vector3 field to a Lua state, using the same scheme
/// as the other wrappers. Register declares the class with a no-argument New, a __tostring and one
/// getter/setter pair. Each callback takes the object from stack index 1, returns its result count
/// and turns C# exceptions into Lua errors.
/// </summary>
public class Tower_StaticParam_CChangePostionEventParamWrap {
    public Tower_StaticParam_CChangePostionEventParamWrap() {
    }

    public static void Register(LuaInterface.LuaState L) {
        L.BeginClass(typeof(Tower.StaticParam.CChangePostionEventParam), typeof(object), null);
        L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateTower_StaticParam_CChangePostionEventParam));
        L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
        L.RegVar("m_postion", new LuaInterface.LuaCSFunction(get_m_postion), new LuaInterface.LuaCSFunction(set_m_postion));
        L.EndClass();
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int _CreateTower_StaticParam_CChangePostionEventParam(System.IntPtr L) {
        try {
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            if (count == 0) {
                Tower.StaticParam.CChangePostionEventParam obj = new Tower.StaticParam.CChangePostionEventParam();
                LuaInterface.ToLua.PushObject(L, obj);
                return 1;
            }
            else {
                // Any argument count other than zero raises a Lua error naming the constructor, so
                // New(v) cannot be used to set the position.
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CChangePostionEventParam.New");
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
            LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
        }
        else {
            LuaInterface.LuaDLL.lua_pushnil(L);
        }

        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_m_postion(System.IntPtr L) {
        object o = null;

        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            Tower.StaticParam.CChangePostionEventParam obj = (Tower.StaticParam.CChangePostionEventParam)o;
            UnityEngine.Vector3 ret = obj.m_postion;
            // Vector3 is a value type, so Lua receives a copy; changing a component of that copy
            // leaves the stored field unchanged until a whole vector is assigned through
            // set_m_postion.
            LuaInterface.ToLua.Push(L, ret);
            return 1;
        }
        catch(System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_postion on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_m_postion(System.IntPtr L) {
        object o = null;

        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            Tower.StaticParam.CChangePostionEventParam obj = (Tower.StaticParam.CChangePostionEventParam)o;
            // ToVector3 reads the vector from stack index 2, and the whole struct then replaces
            // the field in one assignment.
            UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 2);
            obj.m_postion = arg0;
            return 0;
        }
        catch(System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_postion on a nil value" : e.Message);
        }
    }
}
