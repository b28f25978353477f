/*
 * Binds Tower.IntParam into a tolua LuaState as a class deriving from System.Object, so Lua code
 * can create one with New, turn it into a string with __tostring and read or write its int field
 * value. Register has to run on the state before any script names the class. Each callback finds
 * its target in stack slot 1 and returns a C# exception to Lua as a Lua error, so the exception
 * does not cross the native boundary.
 */
using System;
using LuaInterface;

/// <summary>
/// Exposes IntParam, the event parameter that carries one int, with a no-argument constructor and
/// its read/write field value.
/// </summary>
public class Tower_IntParamWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Tower.IntParam), typeof(System.Object));
		L.RegFunction("New", _CreateTower_IntParam);
		L.RegFunction("__tostring", Lua_ToString);
		L.RegVar("value", get_value, set_value);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTower_IntParam(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// New accepts exactly zero arguments; any other count raises a Lua error and builds no
			// object.
			if (count == 0)
			{
				Tower.IntParam obj = new Tower.IntParam();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.IntParam.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		object obj = ToLua.ToObject(L, 1);

		// When slot 1 yields null, nil is pushed in place of a string, so printing a nil value
		// does not raise an error.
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
	static int get_value(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.IntParam obj = (Tower.IntParam)o;
			int ret = obj.value;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// A nil self gives a Lua-style indexing message; any other failure, such as a failed
			// cast of a non-IntParam, passes on its own message.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index value on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_value(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.IntParam obj = (Tower.IntParam)o;
			// The double from luaL_checknumber is truncated toward zero by the int cast, so 2.9
			// stores 2 and -2.9 stores -2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.value = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index value on a nil value" : e.Message);
		}
	}
}
