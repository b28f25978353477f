/*
 * Exposes Tower.StaticParam.COpenRevivalWndParam to Lua scripts through ToLua, so Lua can create
 * the object with New, print it, and read or write its eight fields as plain properties. Register
 * must run once against a LuaState before any Lua code touches the class. It binds every field
 * name to a getter and setter pair that work on the Lua stack. Getters read the object from stack
 * slot 1 and push one value. Setters read the object from slot 1 and the new value from slot 2,
 * and push nothing. Each callback turns C# exceptions into Lua errors.
 */
using System;
using LuaInterface;

public class Tower_StaticParam_COpenRevivalWndParamWrap
{
	/// <summary>
	/// Builds the Lua-side class table; entries take effect only when added between BeginClass and
	/// EndClass.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Registers System.Object as the base type, so members are looked up on this class table
		// only.
		L.BeginClass(typeof(Tower.StaticParam.COpenRevivalWndParam), typeof(System.Object));
		L.RegFunction("New", _CreateTower_StaticParam_COpenRevivalWndParam);
		L.RegFunction("__tostring", Lua_ToString);
		// Each RegVar maps a field name to a getter and a setter. Reading obj.m_wndPath in Lua
		// calls get_m_wndPath, and assigning to it calls set_m_wndPath.
		L.RegVar("m_wndPath", get_m_wndPath, set_m_wndPath);
		L.RegVar("m_wndName", get_m_wndName, set_m_wndName);
		L.RegVar("m_rebirthTime", get_m_rebirthTime, set_m_rebirthTime);
		L.RegVar("m_killerName", get_m_killerName, set_m_killerName);
		L.RegVar("m_entityId", get_m_entityId, set_m_entityId);
		L.RegVar("m_killerRoleid", get_m_killerRoleid, set_m_killerRoleid);
		L.RegVar("m_flag", get_m_flag, set_m_flag);
		L.RegVar("m_revialTime", get_m_revialTime, set_m_revialTime);
		// Closes the class table; a RegFunction or RegVar call after this line would not attach to
		// this class.
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks the method as callable from native Lua under ahead-of-time
	/// compilation. Every callback here needs it, or the native call cannot be bound.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTower_StaticParam_COpenRevivalWndParam(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments Lua passed. New accepts none, so a call
			// such as New(1) goes to the error branch.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Tower.StaticParam.COpenRevivalWndParam obj = new Tower.StaticParam.COpenRevivalWndParam();
				ToLua.PushObject(L, obj);
				// A Lua C function returns the number of values it pushed; 1 means the new object
				// is the single result.
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.COpenRevivalWndParam.New");
			}
		}
		catch (Exception e)
		{
			// The exception is raised as a Lua error rather than left to escape into the native
			// Lua caller.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Backs the __tostring metamethod, so Lua's tostring(obj) shows the C# ToString text, or nil
	/// when slot 1 holds no object.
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

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_wndPath(IntPtr L)
	{
		// o is declared outside the try so the catch can tell a nil receiver from other failures.
		// For a nil receiver the cast gives null, the field read throws NullReferenceException,
		// and Lua sees "attempt to index m_wndPath on a nil value". A receiver of the wrong type
		// fails the cast, and the exception's own message is used.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.COpenRevivalWndParam obj = (Tower.StaticParam.COpenRevivalWndParam)o;
			string ret = obj.m_wndPath;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_wndPath on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_wndName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.COpenRevivalWndParam obj = (Tower.StaticParam.COpenRevivalWndParam)o;
			string ret = obj.m_wndName;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_wndName on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_rebirthTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.COpenRevivalWndParam obj = (Tower.StaticParam.COpenRevivalWndParam)o;
			// The float widens to a double exactly, so Lua receives the stored value unchanged.
			float ret = obj.m_rebirthTime;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_rebirthTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_killerName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.COpenRevivalWndParam obj = (Tower.StaticParam.COpenRevivalWndParam)o;
			string ret = obj.m_killerName;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_killerName on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_entityId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.COpenRevivalWndParam obj = (Tower.StaticParam.COpenRevivalWndParam)o;
			int ret = obj.m_entityId;
			// An int field goes to Lua as an integer, so no fractional part appears on the Lua
			// side.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_entityId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_killerRoleid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.COpenRevivalWndParam obj = (Tower.StaticParam.COpenRevivalWndParam)o;
			string ret = obj.m_killerRoleid;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_killerRoleid on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_flag(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.COpenRevivalWndParam obj = (Tower.StaticParam.COpenRevivalWndParam)o;
			int ret = obj.m_flag;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_flag on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_revialTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.COpenRevivalWndParam obj = (Tower.StaticParam.COpenRevivalWndParam)o;
			int ret = obj.m_revialTime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_revialTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_wndPath(IntPtr L)
	{
		// The setters follow the same pattern as the getters, but they take the new value from
		// stack slot 2. They return 0 because they push no result.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.COpenRevivalWndParam obj = (Tower.StaticParam.COpenRevivalWndParam)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.m_wndPath = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_wndPath on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_wndName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.COpenRevivalWndParam obj = (Tower.StaticParam.COpenRevivalWndParam)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.m_wndName = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_wndName on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_rebirthTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.COpenRevivalWndParam obj = (Tower.StaticParam.COpenRevivalWndParam)o;
			// luaL_checknumber raises a Lua error if slot 2 is not a number. The double is then
			// narrowed to float: 0.1 is stored as the nearest float, and a later read returns
			// 0.10000000149011612.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.m_rebirthTime = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_rebirthTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_killerName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.COpenRevivalWndParam obj = (Tower.StaticParam.COpenRevivalWndParam)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.m_killerName = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_killerName on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_entityId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.COpenRevivalWndParam obj = (Tower.StaticParam.COpenRevivalWndParam)o;
			// The cast to int truncates toward zero, so 2.9 is stored as 2 and -2.9 as -2.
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
	static int set_m_killerRoleid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.COpenRevivalWndParam obj = (Tower.StaticParam.COpenRevivalWndParam)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.m_killerRoleid = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_killerRoleid on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_flag(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.COpenRevivalWndParam obj = (Tower.StaticParam.COpenRevivalWndParam)o;
			// Same truncation as m_entityId: assigning 1.5 stores 1.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.m_flag = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_flag on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_revialTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.COpenRevivalWndParam obj = (Tower.StaticParam.COpenRevivalWndParam)o;
			// Same truncation applies: 7.99 is stored as 7, and reading it back gives 7.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.m_revialTime = arg0;
			return 0;
		}
		catch (Exception e)
		{
			// A receiver that is nil or of the wrong type leaves the field untouched, because the
			// error happens before the assignment.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_revialTime on a nil value" : e.Message);
		}
	}
}
