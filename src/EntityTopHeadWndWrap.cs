/*
 * Exposes EntityTopHeadWnd to Lua through ToLua. Register declares the class with MonoBehaviour as
 * its Lua base and binds Init, Close, equality and string conversion to Lua names. Each static
 * callback reads its arguments from the Lua stack, calls the C# member and returns how many
 * results it pushed.
 */
using System;
using LuaInterface;

public class EntityTopHeadWndWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(EntityTopHeadWnd), typeof(UnityEngine.MonoBehaviour), null);
        L.RegFunction("Init", Init);
        L.RegFunction("Close", Close);
        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", Lua_ToString);
        L.EndClass();
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Init(IntPtr L)
    {
        try
        {
            // Lua passes the instance as argument 1, so a count of 2 means self plus one
            // parameter; any other count raises a Lua error.
            ToLua.CheckArgsCount(L, 2);
            EntityTopHeadWnd obj = (EntityTopHeadWnd)ToLua.CheckObject(L, 1, typeof(EntityTopHeadWnd));
            Tower.IParam arg0 = (Tower.IParam)ToLua.CheckObject(L, 2, typeof(Tower.IParam));
            obj.Init(arg0);
            return 0;
        }
        catch (Exception e)
        {
            // Turns the exception into a Lua error so it does not escape through the native
            // callback boundary.
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Close(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            EntityTopHeadWnd obj = (EntityTopHeadWnd)ToLua.CheckObject(L, 1, typeof(EntityTopHeadWnd));
            obj.Close();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int op_Equality(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
            UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
            // Unity's overloaded == is used, so a destroyed object compares equal to nil.
            bool result = arg0 == arg1;
            LuaDLL.lua_pushboolean(L, result);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_ToString(IntPtr L)
    {
        object obj = ToLua.ToObject(L, 1);

        if (obj != null)
        {
            LuaDLL.lua_pushstring(L, obj.ToString());
        }
        else
        {
            LuaDLL.lua_pushnil(L);
        }

        // Exactly one value, the string or nil, is pushed in either branch, so the result count is
        // always 1.
        return 1;
    }
}
