/*
 * Exposes Tower.StaticParam.CMountWingsUpDownEventParam to Lua through tolua. Register declares
 * the class with a New constructor, a __tostring metamethod and five read/write fields, and each
 * field is served by its own static getter and setter. Every callback reads the C# object from Lua
 * stack slot 1; a setter also reads the new value from slot 2. The int a callback returns is how
 * many results it left on the Lua stack. Exceptions thrown inside the field callbacks and New are
 * caught and turned into Lua errors instead of escaping into native code.
 */
using System;
using LuaInterface;

public class Tower_StaticParam_CMountWingsUpDownEventParamWrap
{
	public Tower_StaticParam_CMountWingsUpDownEventParamWrap()
	{
	}

	/// <summary>
	/// Must run against a LuaState before Lua code can use the class. Every RegFunction and RegVar
	/// call adds to the class table opened by BeginClass, so they have to stay between BeginClass
	/// and EndClass.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Tower.StaticParam.CMountWingsUpDownEventParam), typeof(object));
		L.RegFunction("New", new LuaCSFunction(Tower_StaticParam_CMountWingsUpDownEventParamWrap._CreateTower_StaticParam_CMountWingsUpDownEventParam));
		L.RegFunction("__tostring", new LuaCSFunction(Tower_StaticParam_CMountWingsUpDownEventParamWrap.Lua_ToString));
		// Each RegVar pairs a getter with a setter, so each of the five fields can be both read
		// and assigned from Lua, as in obj.m_entityId or obj.m_entityId = 5.
		L.RegVar("m_entityId", new LuaCSFunction(Tower_StaticParam_CMountWingsUpDownEventParamWrap.get_m_entityId), new LuaCSFunction(Tower_StaticParam_CMountWingsUpDownEventParamWrap.set_m_entityId));
		L.RegVar("m_active", new LuaCSFunction(Tower_StaticParam_CMountWingsUpDownEventParamWrap.get_m_active), new LuaCSFunction(Tower_StaticParam_CMountWingsUpDownEventParamWrap.set_m_active));
		L.RegVar("m_showId", new LuaCSFunction(Tower_StaticParam_CMountWingsUpDownEventParamWrap.get_m_showId), new LuaCSFunction(Tower_StaticParam_CMountWingsUpDownEventParamWrap.set_m_showId));
		L.RegVar("m_system", new LuaCSFunction(Tower_StaticParam_CMountWingsUpDownEventParamWrap.get_m_system), new LuaCSFunction(Tower_StaticParam_CMountWingsUpDownEventParamWrap.set_m_system));
		L.RegVar("m_curId", new LuaCSFunction(Tower_StaticParam_CMountWingsUpDownEventParamWrap.get_m_curId), new LuaCSFunction(Tower_StaticParam_CMountWingsUpDownEventParamWrap.set_m_curId));
		L.EndClass();
	}

	/// <summary>
	/// Backs New: it accepts only an empty argument list and pushes one new instance. Calling
	/// CMountWingsUpDownEventParam:New() with a colon passes the class table as an argument, so
	/// lua_gettop returns 1 and the call raises the invalid-arguments error instead of building an
	/// object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateTower_StaticParam_CMountWingsUpDownEventParam(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				Tower.StaticParam.CMountWingsUpDownEventParam o = new Tower.StaticParam.CMountWingsUpDownEventParam();
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CMountWingsUpDownEventParam.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Backs __tostring. The text comes from the C# type's ToString, and nil is pushed when slot 1
	/// gives back no object; one result is returned either way.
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
	/// All five getters follow the same pattern: fetch the object, cast it, read the field and push
	/// exactly one value, returning 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_entityId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// If slot 1 held no object, obj is null, the cast passes and the field read throws
			// NullReferenceException. If it held another C# type, the cast throws
			// InvalidCastException. Both cases land in the catch below.
			Tower.StaticParam.CMountWingsUpDownEventParam cMountWingsUpDownEventParam = (Tower.StaticParam.CMountWingsUpDownEventParam)obj;
			int m_entityId = cMountWingsUpDownEventParam.m_entityId;
			LuaDLL.lua_pushinteger(L, m_entityId);
			result = 1;
		}
		catch (Exception e)
		{
			// obj is declared outside the try so the catch can tell the two failures apart. A null
			// object gets the nil-index message naming the field; anything else keeps the
			// exception's own message.
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_entityId on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_active(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.CMountWingsUpDownEventParam cMountWingsUpDownEventParam = (Tower.StaticParam.CMountWingsUpDownEventParam)obj;
			bool m_active = cMountWingsUpDownEventParam.m_active;
			LuaDLL.lua_pushboolean(L, m_active);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_active on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_showId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.CMountWingsUpDownEventParam cMountWingsUpDownEventParam = (Tower.StaticParam.CMountWingsUpDownEventParam)obj;
			string m_showId = cMountWingsUpDownEventParam.m_showId;
			LuaDLL.lua_pushstring(L, m_showId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_showId on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_system(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.CMountWingsUpDownEventParam cMountWingsUpDownEventParam = (Tower.StaticParam.CMountWingsUpDownEventParam)obj;
			int m_system = cMountWingsUpDownEventParam.m_system;
			LuaDLL.lua_pushinteger(L, m_system);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_system on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_curId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.CMountWingsUpDownEventParam cMountWingsUpDownEventParam = (Tower.StaticParam.CMountWingsUpDownEventParam)obj;
			string m_curId = cMountWingsUpDownEventParam.m_curId;
			LuaDLL.lua_pushstring(L, m_curId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_curId on a nil value");
		}
		return result;
	}

	/// <summary>
	/// All five setters follow the same pattern: the target is in slot 1 and the assigned value in
	/// slot 2. Each returns 0 because it pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_entityId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.CMountWingsUpDownEventParam cMountWingsUpDownEventParam = (Tower.StaticParam.CMountWingsUpDownEventParam)obj;
			// The checked Lua number is cast to int, which drops the fraction toward zero:
			// assigning 3.7 stores 3, and -2.5 stores -2.
			int m_entityId = (int)LuaDLL.luaL_checknumber(L, 2);
			cMountWingsUpDownEventParam.m_entityId = m_entityId;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_entityId on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_active(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.CMountWingsUpDownEventParam cMountWingsUpDownEventParam = (Tower.StaticParam.CMountWingsUpDownEventParam)obj;
			bool m_active = LuaDLL.luaL_checkboolean(L, 2);
			cMountWingsUpDownEventParam.m_active = m_active;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_active on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_showId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.CMountWingsUpDownEventParam cMountWingsUpDownEventParam = (Tower.StaticParam.CMountWingsUpDownEventParam)obj;
			// CheckString validates slot 2 before the field is touched, so a rejected value leaves
			// m_showId as it was.
			string m_showId = ToLua.CheckString(L, 2);
			cMountWingsUpDownEventParam.m_showId = m_showId;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_showId on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_system(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.CMountWingsUpDownEventParam cMountWingsUpDownEventParam = (Tower.StaticParam.CMountWingsUpDownEventParam)obj;
			int m_system = (int)LuaDLL.luaL_checknumber(L, 2);
			cMountWingsUpDownEventParam.m_system = m_system;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_system on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_curId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.CMountWingsUpDownEventParam cMountWingsUpDownEventParam = (Tower.StaticParam.CMountWingsUpDownEventParam)obj;
			string m_curId = ToLua.CheckString(L, 2);
			cMountWingsUpDownEventParam.m_curId = m_curId;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_curId on a nil value");
		}
		return result;
	}
}
