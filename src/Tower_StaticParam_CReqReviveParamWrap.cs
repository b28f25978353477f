/*
 * Registers Tower.StaticParam.CReqReviveParam with a LuaState so Lua can construct an empty one
 * with New and then assign its two int fields, value1 and value2. Both fields are registered with
 * a null getter and a setter only, so from Lua they can be written but have no getter here. The
 * object is filled field by field after construction and handed on whole.
 */
using System;
using LuaInterface;

/// <summary>
/// Exposes CReqReviveParam to Lua: the revival window makes one and dispatches it with
/// OnClickRevival_Event; value1 is the entity to revive, value2 0 for a normal revive, any other
/// value for a revive with a prop.
/// </summary>
public class Tower_StaticParam_CReqReviveParamWrap {
    public static void Register(LuaState L) {
        L.BeginClass(typeof(Tower.StaticParam.CReqReviveParam), typeof(object), null);
        L.RegFunction("New", _CreateTower_StaticParam_CReqReviveParam);
        L.RegVar("value1", null, (LuaCSFunction)set_value1);
        L.RegVar("value2", null, (LuaCSFunction)set_value2);
        L.EndClass();
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateTower_StaticParam_CReqReviveParam(IntPtr L) {
        try {
            // Only the no-argument form exists; passing anything to New raises a Lua error naming
            // the full type.
            if (LuaDLL.lua_gettop(L) == 0) {
                ToLua.PushObject(L, new Tower.StaticParam.CReqReviveParam());
                return 1;
            }
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CReqReviveParam.New");
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_value1(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            Tower.StaticParam.CReqReviveParam o = (Tower.StaticParam.CReqReviveParam)obj;
            // The Lua number is truncated toward zero, so 1.7 stores entity 1; a non-number fails
            // in luaL_checknumber before any field changes.
            o.value1 = (int)LuaDLL.luaL_checknumber(L, 2);
            return 0;
        }
        catch (Exception e) {
            // A null object gives a message naming value1, as Lua reports indexing nil; other
            // failures, such as a failed cast, keep their own message.
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index value1 on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_value2(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            Tower.StaticParam.CReqReviveParam o = (Tower.StaticParam.CReqReviveParam)obj;
            // Same truncation as value1: a Lua value of 0.5 stores 0, which the class comment
            // reads as a normal revive.
            o.value2 = (int)LuaDLL.luaL_checknumber(L, 2);
            return 0;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index value2 on a nil value" : e.Message);
        }
    }
}
