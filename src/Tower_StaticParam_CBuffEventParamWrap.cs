/*
 * Exposes Tower.StaticParam.CBuffEventParam to Lua via ToLua: a zero-argument New, a __tostring
 * metamethod and three integer fields, m_buffId, m_entityId and m_time, each read and written
 * through its own getter and setter callback. Register must run against a LuaState before scripts
 * can use the type. Callbacks work on the Lua stack: slot 1 is the instance, slot 2 the value
 * being assigned. Getters push one integer and return 1, and setters return 0. An exception inside
 * a callback reaches Lua as an error carrying either a nil-receiver message or the exception text.
 */
using LuaInterface;
using System;

public class Tower_StaticParam_CBuffEventParamWrap
{
	public static void Register(LuaState L)
	{
		// The class opened here receives every registration up to EndClass, so new fields must be
		// added in between.
		L.BeginClass(typeof(Tower.StaticParam.CBuffEventParam), typeof(System.Object), null);
		L.RegFunction("New", new LuaCSFunction(_CreateTower_StaticParam_CBuffEventParam));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		L.RegVar("m_buffId", new LuaCSFunction(get_m_buffId), new LuaCSFunction(set_m_buffId));
		L.RegVar("m_entityId", new LuaCSFunction(get_m_entityId), new LuaCSFunction(set_m_entityId));
		L.RegVar("m_time", new LuaCSFunction(get_m_time), new LuaCSFunction(set_m_time));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTower_StaticParam_CBuffEventParam(System.IntPtr L)
	{
		try
		{
			// Argument count decides the outcome: none creates and pushes a new instance, any
			// other count raises the ctor error.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Tower.StaticParam.CBuffEventParam obj = new Tower.StaticParam.CBuffEventParam();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CBuffEventParam.New");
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
	static int get_m_buffId(IntPtr L)
	{
		object o = null;

		try
		{
			// The instance comes from slot 1; a null or wrongly typed value throws at the cast or
			// field access and is handled by the catch below.
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CBuffEventParam obj = (Tower.StaticParam.CBuffEventParam)o;
			int ret = obj.m_buffId;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_buffId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_entityId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CBuffEventParam obj = (Tower.StaticParam.CBuffEventParam)o;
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
	static int get_m_time(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CBuffEventParam obj = (Tower.StaticParam.CBuffEventParam)o;
			int ret = obj.m_time;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// When slot 1 gave null the message names m_time; otherwise the exception's own
			// message is used.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_time on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_buffId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CBuffEventParam obj = (Tower.StaticParam.CBuffEventParam)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.m_buffId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_buffId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_entityId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CBuffEventParam obj = (Tower.StaticParam.CBuffEventParam)o;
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
	static int set_m_time(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CBuffEventParam obj = (Tower.StaticParam.CBuffEventParam)o;
			// luaL_checknumber rejects a non-number, then the cast to int truncates toward zero,
			// so 2.5 stores 2 and -0.5 stores 0.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.m_time = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_time on a nil value" : e.Message);
		}
	}
}
