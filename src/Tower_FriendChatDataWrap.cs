/*
 * Makes Tower.FriendChatData usable from Lua through ToLua, binding a zero-argument New,
 * __tostring, and read-write access to three fields. The accessors share one pattern. Each takes
 * the instance from stack slot 1, reads or writes a field, and turns any exception into a Lua
 * error. That error says nil was indexed when slot 1 held no object. m_friendData carries a
 * Message.FriendData object, so it moves between Lua and C# as an object rather than as a string,
 * number or boolean.
 */
using System;
using LuaInterface;

public class Tower_FriendChatDataWrap
{
    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int _CreateTower_FriendChatData(IntPtr L)
    {
        try
        {
            // Any argument count other than zero goes to the error branch, so New(x) fails.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                Tower.FriendChatData obj = new Tower.FriendChatData();
                ToLua.PushObject(L, obj);
                return 1;
            }
            else
            {
                return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.FriendChatData.New");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int Lua_ToString(IntPtr L)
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

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int get_m_friendData(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            Tower.FriendChatData o = (Tower.FriendChatData) obj;
            global::Message.FriendData ret = o.m_friendData;
            // Unlike the scalar getters, this one pushes a C# object through PushObject instead of
            // a string, number or boolean.
            ToLua.PushObject(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_friendData on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int get_m_type(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            Tower.FriendChatData o = (Tower.FriendChatData) obj;
            int ret = o.m_type;
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_type on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int get_m_isReading(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            Tower.FriendChatData o = (Tower.FriendChatData) obj;
            bool ret = o.m_isReading;
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_isReading on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int set_m_friendData(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            Tower.FriendChatData o = (Tower.FriendChatData) obj;
            // CheckObject verifies slot 2 against Message.FriendData before the cast, so a wrong
            // object type is rejected before m_friendData is written.
            global::Message.FriendData arg0 = (global::Message.FriendData) ToLua.CheckObject(L, 2,
                typeof (global::Message.FriendData));
            o.m_friendData = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_friendData on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int set_m_type(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            Tower.FriendChatData o = (Tower.FriendChatData) obj;
            // Truncates like the other numeric setters: 2.9 passed from Lua stores 2 in m_type.
            int arg0 = (int) LuaDLL.luaL_checknumber(L, 2);
            o.m_type = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_type on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int set_m_isReading(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            Tower.FriendChatData o = (Tower.FriendChatData) obj;
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            o.m_isReading = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_isReading on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// Only the names registered here are visible on the class in Lua. Each of the three fields
    /// gets both a getter and a setter.
    /// </summary>
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof (Tower.FriendChatData), typeof (System.Object), null);
        L.RegFunction("New", _CreateTower_FriendChatData);
        L.RegFunction("__tostring", Lua_ToString);
        L.RegVar("m_friendData", get_m_friendData, set_m_friendData);
        L.RegVar("m_type", get_m_type, set_m_type);
        L.RegVar("m_isReading", get_m_isReading, set_m_isReading);
        L.EndClass();
    }
}
