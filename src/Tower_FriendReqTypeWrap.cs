/*
 * Exposes the Tower.FriendReqType enum to Lua as a read-only table of six named values, plus
 * IntToEnum, which builds a value from a number.
 */
using System;
using LuaInterface;

public class Tower_FriendReqTypeWrap
{
    /// <summary>
    /// Each getter pushes one fixed enum member and reads no instance or argument.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int get_RomveBlacklist(IntPtr L)
    {
        ToLua.Push(L, Tower.FriendReqType.RomveBlacklist);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int get_AddBlacklist(IntPtr L)
    {
        ToLua.Push(L, Tower.FriendReqType.AddBlacklist);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int get_AddFriend(IntPtr L)
    {
        ToLua.Push(L, Tower.FriendReqType.AddFriend);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int get_RemoveFriend(IntPtr L)
    {
        ToLua.Push(L, Tower.FriendReqType.RemoveFriend);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int get_RemoveStranger(IntPtr L)
    {
        ToLua.Push(L, Tower.FriendReqType.RemoveStranger);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int get_PrivateChat(IntPtr L)
    {
        ToLua.Push(L, Tower.FriendReqType.PrivateChat);
        return 1;
    }

    /// <summary>
    /// Converts the number in slot 1 to FriendReqType. lua_tonumber yields 0 for a non-number, and
    /// the enum cast does not check membership, so IntToEnum(99) returns a value with no named
    /// member.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int IntToEnum(IntPtr L)
    {
        int arg0 = (int) LuaDLL.lua_tonumber(L, 1);
        Tower.FriendReqType o = (Tower.FriendReqType) arg0;
        ToLua.Push(L, o);
        return 1;
    }

    public static void Register(LuaState L)
    {
        L.BeginEnum(typeof (Tower.FriendReqType));
        // A null setter makes the member read-only from Lua.
        L.RegVar("RomveBlacklist", get_RomveBlacklist, null);
        L.RegVar("AddBlacklist", get_AddBlacklist, null);
        L.RegVar("AddFriend", get_AddFriend, null);
        L.RegVar("RemoveFriend", get_RemoveFriend, null);
        L.RegVar("RemoveStranger", get_RemoveStranger, null);
        L.RegVar("PrivateChat", get_PrivateChat, null);
        L.RegFunction("IntToEnum", IntToEnum);
        L.EndEnum();
    }
}
