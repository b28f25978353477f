/*
 * Exposes Tower.FriendBaseData to Lua scripts through ToLua. Register opens a class table for the
 * type, binds New and __tostring, and pairs one getter with one setter for each of ten fields.
 * Each callback reads its arguments off the Lua stack addressed by L and returns how many results
 * it pushed: 1 for the constructor, __tostring and getters, and 0 for setters. The instance is
 * expected at stack slot 1 and a new field value at slot 2. The constructor and field accessors
 * catch managed exceptions and turn them into Lua errors through toluaL_exception.
 */
using System;
using LuaInterface;

public class Tower_FriendBaseDataWrap
{
    /// <summary>
    /// Backs FriendBaseData.New in Lua. The attribute marks the static method as a native callback
    /// with the LuaCSFunction signature, so Lua can call it through a function pointer.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int _CreateTower_FriendBaseData(IntPtr L)
    {
        try
        {
            // lua_gettop gives the number of arguments passed. Only a call with none, such as
            // FriendBaseData.New(), builds an object; New(5) falls into the error branch.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                Tower.FriendBaseData obj = new Tower.FriendBaseData();
                // PushObject leaves the new instance on the stack, and returning 1 tells Lua that
                // one result is waiting there.
                ToLua.PushObject(L, obj);
                return 1;
            }
            else
            {
                // luaL_throw raises a Lua error carrying this message to the calling script.
                return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.FriendBaseData.New");
            }
        }
        catch (Exception e)
        {
            // Converts any managed exception thrown above into a Lua error, so the failure reaches
            // the calling script.
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Serves as the __tostring metamethod, so Lua's tostring on an instance yields the object's C#
    /// ToString text. If slot 1 converts to null, the result is nil. Unlike the accessors, it has
    /// no try block.
    /// </summary>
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

    /// <summary>
    /// Reads roleId from the instance in slot 1 and pushes it as a Lua string. The getters below
    /// follow the same steps and differ only in the field and in the push call chosen for the
    /// field's type.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int get_roleId(IntPtr L)
    {
        // Declared before the try so the catch block can tell whether slot 1 held any object at
        // all.
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            // If slot 1 held no object, o is null and the field read on the next line throws. If
            // slot 1 held some other type, this cast throws InvalidCastException. Both cases reach
            // the catch.
            Tower.FriendBaseData o = (Tower.FriendBaseData) obj;
            string ret = o.roleId;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            // A null obj means the script indexed nil, so the exception text is replaced with
            // Lua-style wording. Otherwise the exception's own message is kept, such as the text
            // of a failed cast.
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index roleId on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int get_roleName(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            Tower.FriendBaseData o = (Tower.FriendBaseData) obj;
            string ret = o.roleName;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index roleName on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int get_profession(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            Tower.FriendBaseData o = (Tower.FriendBaseData) obj;
            int ret = o.profession;
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index profession on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int get_transLevel(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            Tower.FriendBaseData o = (Tower.FriendBaseData) obj;
            int ret = o.transLevel;
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index transLevel on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int get_level(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            Tower.FriendBaseData o = (Tower.FriendBaseData) obj;
            int ret = o.level;
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index level on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int get_hasTeam(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            Tower.FriendBaseData o = (Tower.FriendBaseData) obj;
            // hasTeam is an int field, so Lua receives a number, not a boolean. In Lua any number,
            // 0 included, is truthy, so a script must compare the value rather than test it
            // directly.
            int ret = o.hasTeam;
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index hasTeam on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int get_isOnLine(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            Tower.FriendBaseData o = (Tower.FriendBaseData) obj;
            // Boolean fields go through lua_pushboolean, so scripts get true or false.
            bool ret = o.isOnLine;
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index isOnLine on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int get_intimacy(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            Tower.FriendBaseData o = (Tower.FriendBaseData) obj;
            int ret = o.intimacy;
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index intimacy on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int get_photoFram(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            Tower.FriendBaseData o = (Tower.FriendBaseData) obj;
            int ret = o.photoFram;
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index photoFram on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int get_isMarry(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            Tower.FriendBaseData o = (Tower.FriendBaseData) obj;
            bool ret = o.isMarry;
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index isMarry on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// Assigns the value in slot 2 to roleId on the instance in slot 1. It returns 0 because a
    /// setter pushes no results. The setters below share this shape.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int set_roleId(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            Tower.FriendBaseData o = (Tower.FriendBaseData) obj;
            // CheckString validates slot 2 as a string before the field is written, so a rejected
            // argument leaves roleId unchanged.
            string arg0 = ToLua.CheckString(L, 2);
            o.roleId = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index roleId on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int set_roleName(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            Tower.FriendBaseData o = (Tower.FriendBaseData) obj;
            string arg0 = ToLua.CheckString(L, 2);
            o.roleName = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index roleName on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int set_profession(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            Tower.FriendBaseData o = (Tower.FriendBaseData) obj;
            // luaL_checknumber returns a double, and the C# cast truncates toward zero. A script
            // assigning 3.7 stores 3, and -2.5 stores -2, with no error for the lost fraction.
            int arg0 = (int) LuaDLL.luaL_checknumber(L, 2);
            o.profession = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index profession on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int set_transLevel(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            Tower.FriendBaseData o = (Tower.FriendBaseData) obj;
            int arg0 = (int) LuaDLL.luaL_checknumber(L, 2);
            o.transLevel = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index transLevel on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int set_level(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            Tower.FriendBaseData o = (Tower.FriendBaseData) obj;
            int arg0 = (int) LuaDLL.luaL_checknumber(L, 2);
            o.level = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index level on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int set_hasTeam(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            Tower.FriendBaseData o = (Tower.FriendBaseData) obj;
            int arg0 = (int) LuaDLL.luaL_checknumber(L, 2);
            o.hasTeam = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index hasTeam on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int set_isOnLine(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            Tower.FriendBaseData o = (Tower.FriendBaseData) obj;
            // isOnLine takes a Lua boolean here, while hasTeam above takes a number, so scripts
            // must pass each field its own type.
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            o.isOnLine = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index isOnLine on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int set_intimacy(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            Tower.FriendBaseData o = (Tower.FriendBaseData) obj;
            int arg0 = (int) LuaDLL.luaL_checknumber(L, 2);
            o.intimacy = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index intimacy on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int set_photoFram(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            Tower.FriendBaseData o = (Tower.FriendBaseData) obj;
            int arg0 = (int) LuaDLL.luaL_checknumber(L, 2);
            o.photoFram = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index photoFram on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
    private static int set_isMarry(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            Tower.FriendBaseData o = (Tower.FriendBaseData) obj;
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            o.isMarry = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index isMarry on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// Must run against a LuaState before any script uses Tower.FriendBaseData. Every registration
    /// call sits between BeginClass and EndClass, which open and close the class table being
    /// filled.
    /// </summary>
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof (Tower.FriendBaseData), typeof (System.Object), null);
        L.RegFunction("New", _CreateTower_FriendBaseData);
        L.RegFunction("__tostring", Lua_ToString);
        // RegVar binds a field name to a getter and setter pair. Reading obj.roleId in Lua calls
        // get_roleId, and obj.roleId = x calls set_roleId.
        L.RegVar("roleId", get_roleId, set_roleId);
        L.RegVar("roleName", get_roleName, set_roleName);
        L.RegVar("profession", get_profession, set_profession);
        L.RegVar("transLevel", get_transLevel, set_transLevel);
        L.RegVar("level", get_level, set_level);
        L.RegVar("hasTeam", get_hasTeam, set_hasTeam);
        L.RegVar("isOnLine", get_isOnLine, set_isOnLine);
        L.RegVar("intimacy", get_intimacy, set_intimacy);
        L.RegVar("photoFram", get_photoFram, set_photoFram);
        L.RegVar("isMarry", get_isMarry, set_isMarry);
        L.EndClass();
    }
}
