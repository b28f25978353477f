/*
 * Binds Tower.StaticParam.CPetEventParam for Lua so scripts can create it and read or write its
 * four fields directly. Register attaches New, __tostring and one getter and setter pair for each
 * field. The callbacks use the same stack layout as the other field wrappers: the object sits in
 * slot 1, and a setter's value in slot 2. The field types decide the stack conversion: string,
 * int, or double.
 */
using System;
using LuaInterface;

public class Tower_StaticParam_CPetEventParamWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Tower.StaticParam.CPetEventParam), typeof(System.Object));
		L.RegFunction("New", _CreateTower_StaticParam_CPetEventParam);
		L.RegFunction("__tostring", Lua_ToString);
		// Each name here is the field name Lua code uses. A getter pushes one value, and a setter
		// pushes none.
		L.RegVar("m_name", get_m_name, set_m_name);
		L.RegVar("m_entityId", get_m_entityId, set_m_entityId);
		L.RegVar("m_templateId", get_m_templateId, set_m_templateId);
		L.RegVar("m_WndId", get_m_WndId, set_m_WndId);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTower_StaticParam_CPetEventParam(IntPtr L)
	{
		try
		{
			// Counts the Lua arguments; the parameterless constructor is the only one reachable,
			// so any argument is rejected.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Tower.StaticParam.CPetEventParam obj = new Tower.StaticParam.CPetEventParam();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CPetEventParam.New");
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
	static int get_m_name(IntPtr L)
	{
		// Starting o at null lets the catch choose its message. If o is still null, the receiver
		// was nil, so Lua sees the "attempt to index" text. Otherwise the exception's own message
		// is shown.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CPetEventParam obj = (Tower.StaticParam.CPetEventParam)o;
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
	static int get_m_entityId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CPetEventParam obj = (Tower.StaticParam.CPetEventParam)o;
			int ret = obj.m_entityId;
			// An int field goes to Lua as an integer.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_entityId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_templateId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CPetEventParam obj = (Tower.StaticParam.CPetEventParam)o;
			int ret = obj.m_templateId;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_templateId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_WndId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CPetEventParam obj = (Tower.StaticParam.CPetEventParam)o;
			// m_WndId is a double and is pushed as a Lua number without conversion, so fractional
			// values survive the trip.
			double ret = obj.m_WndId;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_WndId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_name(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CPetEventParam obj = (Tower.StaticParam.CPetEventParam)o;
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
	static int set_m_entityId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CPetEventParam obj = (Tower.StaticParam.CPetEventParam)o;
			// The Lua number is truncated toward zero: 12.7 is stored as 12.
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
	static int set_m_templateId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CPetEventParam obj = (Tower.StaticParam.CPetEventParam)o;
			// Same truncation: assigning -3.5 stores -3.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.m_templateId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_templateId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_WndId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CPetEventParam obj = (Tower.StaticParam.CPetEventParam)o;
			// No narrowing takes place here, unlike the int setters: assigning 3.5 stores 3.5, and
			// reading it back gives 3.5.
			double arg0 = (double)LuaDLL.luaL_checknumber(L, 2);
			obj.m_WndId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			// A nil receiver reports "attempt to index m_WndId on a nil value". A non-number value
			// is rejected earlier, by luaL_checknumber.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_WndId on a nil value" : e.Message);
		}
	}
}
