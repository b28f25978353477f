/*
 * Binds EscortHangPoint for Lua. Register adds Init, _SetHPBar, equality, string conversion and a
 * canvasScaler property, whose getter and setter callbacks read or write the component's field.
 * Every callback takes the instance from stack slot 1, and those with a try block turn any
 * exception into a Lua error.
 */
using System;
using LuaInterface;

public class EscortHangPointWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(EscortHangPoint), typeof(UnityEngine.MonoBehaviour), null);
        L.RegFunction("Init", Init);
        L.RegFunction("_SetHPBar", _SetHPBar);
        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", Lua_ToString);
        L.RegVar("canvasScaler", get_canvasScaler, set_canvasScaler);
        L.EndClass();
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Init(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 3);
            EscortHangPoint obj = (EscortHangPoint)ToLua.CheckObject(L, 1, typeof(EscortHangPoint));
            // Lua numbers arrive as doubles, and the cast truncates toward zero, so 2.9 becomes 2.
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            Tower.IParam arg1 = (Tower.IParam)ToLua.CheckObject(L, 3, typeof(Tower.IParam));
            obj.Init(arg0, arg1);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _SetHPBar(IntPtr L)
    {
        try
        {
            // Only the instance is expected, so calling with any extra argument fails.
            ToLua.CheckArgsCount(L, 1);
            EscortHangPoint obj = (EscortHangPoint)ToLua.CheckObject(L, 1, typeof(EscortHangPoint));
            obj._SetHPBar();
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
            // ToObject does no type check here; a non-Unity value makes the cast throw, and the
            // catch reports that as a Lua error.
            UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
            UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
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

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_canvasScaler(IntPtr L)
    {
        object o = null;

        try
        {
            // The getter uses ToObject rather than CheckObject, so a nil receiver gives a null obj
            // and the field access throws, which the catch below turns into the nil-index message.
            o = ToLua.ToObject(L, 1);
            EscortHangPoint obj = (EscortHangPoint)o;
            UnityEngine.UI.CanvasScaler ret = obj.canvasScaler;
            ToLua.Push(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            // o is null only when slot 1 held nil, which gives a clearer message than the raw
            // NullReferenceException; otherwise the original message is kept.
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index canvasScaler on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_canvasScaler(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            EscortHangPoint obj = (EscortHangPoint)o;
            // CheckUnityObject validates the new value's type before the field is written, so a
            // wrong type leaves canvasScaler unchanged.
            UnityEngine.UI.CanvasScaler arg0 = (UnityEngine.UI.CanvasScaler)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.CanvasScaler));
            obj.canvasScaler = arg0;
            // A setter pushes no results, so it returns 0.
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index canvasScaler on a nil value" : e.Message);
        }
    }
}
