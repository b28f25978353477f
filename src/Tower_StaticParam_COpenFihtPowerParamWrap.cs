/*
 * Gives Lua scripts access to Tower.StaticParam.COpenFihtPowerParam, with two string fields and
 * two int fields, all readable and writable. Register builds the class table. After that, Lua's
 * New, tostring and field reads and writes go to the static callbacks below. Each callback works
 * on the object in Lua stack slot 1 and returns its count of pushed results.
 */
using System;
using LuaInterface;

public class Tower_StaticParam_COpenFihtPowerParamWrap
{
	public Tower_StaticParam_COpenFihtPowerParamWrap()
	{
	}

	/// <summary>
	/// Nothing is reachable from Lua until this runs. The four RegVar entries decide which fields
	/// scripts can read and write; a field with no entry here cannot be reached from Lua.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Tower.StaticParam.COpenFihtPowerParam), typeof(object));
		L.RegFunction("New", new LuaCSFunction(Tower_StaticParam_COpenFihtPowerParamWrap._CreateTower_StaticParam_COpenFihtPowerParam));
		L.RegFunction("__tostring", new LuaCSFunction(Tower_StaticParam_COpenFihtPowerParamWrap.Lua_ToString));
		L.RegVar("m_wndPath", new LuaCSFunction(Tower_StaticParam_COpenFihtPowerParamWrap.get_m_wndPath), new LuaCSFunction(Tower_StaticParam_COpenFihtPowerParamWrap.set_m_wndPath));
		L.RegVar("m_wndName", new LuaCSFunction(Tower_StaticParam_COpenFihtPowerParamWrap.get_m_wndName), new LuaCSFunction(Tower_StaticParam_COpenFihtPowerParamWrap.set_m_wndName));
		L.RegVar("m_changeFightPower", new LuaCSFunction(Tower_StaticParam_COpenFihtPowerParamWrap.get_m_changeFightPower), new LuaCSFunction(Tower_StaticParam_COpenFihtPowerParamWrap.set_m_changeFightPower));
		L.RegVar("m_fightPower", new LuaCSFunction(Tower_StaticParam_COpenFihtPowerParamWrap.get_m_fightPower), new LuaCSFunction(Tower_StaticParam_COpenFihtPowerParamWrap.set_m_fightPower));
		L.EndClass();
	}

	/// <summary>
	/// Builds objects with the parameterless constructor only. Any argument, even nil as in
	/// New(nil), makes the stack count 1 and raises the invalid-arguments error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateTower_StaticParam_COpenFihtPowerParam(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				Tower.StaticParam.COpenFihtPowerParam o = new Tower.StaticParam.COpenFihtPowerParam();
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.COpenFihtPowerParam.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Returns one result in both branches: the object's ToString text, or nil when slot 1 gives
	/// back no object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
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
	/// Reads m_wndPath from the wrapped object and pushes it as a Lua string, one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_wndPath(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.COpenFihtPowerParam cOpenFihtPowerParam = (Tower.StaticParam.COpenFihtPowerParam)obj;
			string m_wndPath = cOpenFihtPowerParam.m_wndPath;
			LuaDLL.lua_pushstring(L, m_wndPath);
			result = 1;
		}
		catch (Exception e)
		{
			// The value returned by toluaL_exception becomes the callback's result. The nil-index
			// text is used only when slot 1 gave back no object; a wrong C# type passes on the
			// InvalidCastException message.
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_wndPath on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_wndName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.COpenFihtPowerParam cOpenFihtPowerParam = (Tower.StaticParam.COpenFihtPowerParam)obj;
			string m_wndName = cOpenFihtPowerParam.m_wndName;
			LuaDLL.lua_pushstring(L, m_wndName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_wndName on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_changeFightPower(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.COpenFihtPowerParam cOpenFihtPowerParam = (Tower.StaticParam.COpenFihtPowerParam)obj;
			int m_changeFightPower = cOpenFihtPowerParam.m_changeFightPower;
			// m_changeFightPower is pushed as a Lua integer, so Lua reads it back as a whole
			// number.
			LuaDLL.lua_pushinteger(L, m_changeFightPower);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_changeFightPower on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_fightPower(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.COpenFihtPowerParam cOpenFihtPowerParam = (Tower.StaticParam.COpenFihtPowerParam)obj;
			int m_fightPower = cOpenFihtPowerParam.m_fightPower;
			LuaDLL.lua_pushinteger(L, m_fightPower);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_fightPower on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Assigns the string from slot 2. CheckString runs before the assignment, so a bad value
	/// aborts with m_wndPath unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_wndPath(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.COpenFihtPowerParam cOpenFihtPowerParam = (Tower.StaticParam.COpenFihtPowerParam)obj;
			string m_wndPath = ToLua.CheckString(L, 2);
			cOpenFihtPowerParam.m_wndPath = m_wndPath;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_wndPath on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_wndName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.COpenFihtPowerParam cOpenFihtPowerParam = (Tower.StaticParam.COpenFihtPowerParam)obj;
			string m_wndName = ToLua.CheckString(L, 2);
			cOpenFihtPowerParam.m_wndName = m_wndName;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_wndName on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_changeFightPower(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.COpenFihtPowerParam cOpenFihtPowerParam = (Tower.StaticParam.COpenFihtPowerParam)obj;
			// A fractional Lua number is truncated toward zero before it is stored, so assigning
			// 99.9 leaves 99 in m_changeFightPower.
			int m_changeFightPower = (int)LuaDLL.luaL_checknumber(L, 2);
			cOpenFihtPowerParam.m_changeFightPower = m_changeFightPower;
			// Zero results, because a Lua assignment expects nothing back.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_changeFightPower on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_fightPower(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.COpenFihtPowerParam cOpenFihtPowerParam = (Tower.StaticParam.COpenFihtPowerParam)obj;
			int m_fightPower = (int)LuaDLL.luaL_checknumber(L, 2);
			cOpenFihtPowerParam.m_fightPower = m_fightPower;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_fightPower on a nil value");
		}
		return result;
	}
}
