/*
 * Exposes one class to Lua scripts as a class with a constructor, a string conversion and five
 * read-write fields, each field backed by its own getter and setter callback. Every callback reads
 * the target object from Lua stack slot 1, reads the new value for a setter from slot 2, and
 * reports how many values it pushed back. Any .NET exception is caught and turned into a Lua
 * error, so no exception crosses back into native Lua code.
 */
using System;
using UnityEngine;
using LuaInterface;


public class Tower_CBossMapPlayerInfoWrap
{
	/// <summary>
	/// Registration has to happen between BeginClass and EndClass, and the class is given object as
	/// its base. Each RegVar pairs a field name with a getter and setter, so reading or assigning
	/// that name on a Lua instance calls the matching method below.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Tower.CBossMapPlayerInfo), typeof(object), null);
		L.RegFunction("New", _CreateTower_CBossMapPlayerInfo);
		L.RegFunction("__tostring", Lua_ToString);
		L.RegVar("m_name", get_m_name, set_m_name);
		L.RegVar("m_roleId", get_m_roleId, set_m_roleId);
		L.RegVar("m_entityId", get_m_entityId, set_m_entityId);
		L.RegVar("m_dis", get_m_dis, set_m_dis);
		L.RegVar("m_isTrue", get_m_isTrue, set_m_isTrue);
		L.EndClass();
	}

	/// <summary>
	/// The constructor accepts only a call with no arguments, so New(5) raises the "invalid
	/// arguments" Lua error and does not build an object; on success the new object is pushed and 1
	/// is returned.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateTower_CBossMapPlayerInfo(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Tower.CBossMapPlayerInfo obj = new Tower.CBossMapPlayerInfo();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.CBossMapPlayerInfo.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// If slot 1 does not resolve to an object, nil is pushed instead of a string, so the result
	/// count stays 1 either way.
	/// </summary>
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

	/// <summary>
	/// Any mistake ends up in the catch. A nil or missing self makes the cast yield null and the
	/// field read throw, which is reported with the friendlier nil-index message. A self of another
	/// type throws an invalid cast, and since o is then non-null its own message is used.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_name(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CBossMapPlayerInfo obj = (Tower.CBossMapPlayerInfo)o;
			string ret = obj.m_name;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_name on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_roleId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CBossMapPlayerInfo obj = (Tower.CBossMapPlayerInfo)o;
			string ret = obj.m_roleId;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_roleId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_entityId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CBossMapPlayerInfo obj = (Tower.CBossMapPlayerInfo)o;
			// The int goes to Lua through lua_pushinteger, not lua_pushnumber as the float field
			// below does.
			int ret = obj.m_entityId;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_entityId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_dis(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CBossMapPlayerInfo obj = (Tower.CBossMapPlayerInfo)o;
			float ret = obj.m_dis;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_dis on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_isTrue(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CBossMapPlayerInfo obj = (Tower.CBossMapPlayerInfo)o;
			bool ret = obj.m_isTrue;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_isTrue on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setters return 0 because they push nothing. The value in slot 2 is checked and converted
	/// before the field is touched, so a wrong value type fails without changing the object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_name(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CBossMapPlayerInfo obj = (Tower.CBossMapPlayerInfo)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.m_name = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_name on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_roleId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CBossMapPlayerInfo obj = (Tower.CBossMapPlayerInfo)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.m_roleId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_roleId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_entityId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CBossMapPlayerInfo obj = (Tower.CBossMapPlayerInfo)o;
			// The Lua number arrives as a double and the int cast truncates toward zero, so 3.7 is
			// stored as 3 and -2.5 as -2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.m_entityId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_entityId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_dis(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CBossMapPlayerInfo obj = (Tower.CBossMapPlayerInfo)o;
			// Narrowing the double to float can drop precision, so reading the field back may not
			// return the exact number that was assigned.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.m_dis = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_dis on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_isTrue(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CBossMapPlayerInfo obj = (Tower.CBossMapPlayerInfo)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.m_isTrue = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_isTrue on a nil value" : e.Message);
		}
	}

}
