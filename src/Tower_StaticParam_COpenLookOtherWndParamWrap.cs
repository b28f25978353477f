/*
 * Binds Tower.StaticParam.COpenLookOtherWndParam for Lua with a New constructor, tostring support
 * and two int fields, m_entityId and m_roleId, each with a getter and a setter. Both fields cross
 * into Lua as numbers. Getters push them as integers, and setters read a checked number and
 * truncate it to int before storing it.
 */
using System;
using LuaInterface;

public class Tower_StaticParam_COpenLookOtherWndParamWrap
{
	public Tower_StaticParam_COpenLookOtherWndParamWrap()
	{
	}

	/// <summary>
	/// BeginClass and EndClass bracket the entries that make up this type's Lua class, so any new
	/// entry belongs between them.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Tower.StaticParam.COpenLookOtherWndParam), typeof(object));
		L.RegFunction("New", new LuaCSFunction(Tower_StaticParam_COpenLookOtherWndParamWrap._CreateTower_StaticParam_COpenLookOtherWndParam));
		L.RegFunction("__tostring", new LuaCSFunction(Tower_StaticParam_COpenLookOtherWndParamWrap.Lua_ToString));
		L.RegVar("m_entityId", new LuaCSFunction(Tower_StaticParam_COpenLookOtherWndParamWrap.get_m_entityId), new LuaCSFunction(Tower_StaticParam_COpenLookOtherWndParamWrap.set_m_entityId));
		L.RegVar("m_roleId", new LuaCSFunction(Tower_StaticParam_COpenLookOtherWndParamWrap.get_m_roleId), new LuaCSFunction(Tower_StaticParam_COpenLookOtherWndParamWrap.set_m_roleId));
		L.EndClass();
	}

	/// <summary>
	/// Zero arguments is the only accepted form: X.New() builds an instance, while X.New(1) takes
	/// the invalid-arguments branch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateTower_StaticParam_COpenLookOtherWndParam(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				Tower.StaticParam.COpenLookOtherWndParam o = new Tower.StaticParam.COpenLookOtherWndParam();
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.COpenLookOtherWndParam.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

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
	/// Returns 1 after pushing m_entityId. If the lookup or cast fails, the catch supplies the
	/// callback's result instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_entityId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.COpenLookOtherWndParam cOpenLookOtherWndParam = (Tower.StaticParam.COpenLookOtherWndParam)obj;
			int m_entityId = cOpenLookOtherWndParam.m_entityId;
			LuaDLL.lua_pushinteger(L, m_entityId);
			result = 1;
		}
		catch (Exception e)
		{
			// A nil or missing target yields a message naming m_entityId, which tells the Lua
			// caller which field access failed.
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_entityId on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_roleId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.COpenLookOtherWndParam cOpenLookOtherWndParam = (Tower.StaticParam.COpenLookOtherWndParam)obj;
			int m_roleId = cOpenLookOtherWndParam.m_roleId;
			LuaDLL.lua_pushinteger(L, m_roleId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_roleId on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_entityId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.COpenLookOtherWndParam cOpenLookOtherWndParam = (Tower.StaticParam.COpenLookOtherWndParam)obj;
			// luaL_checknumber checks slot 2 before the cast, and the cast drops any fraction: a
			// value such as 7.9 is stored as 7.
			int m_entityId = (int)LuaDLL.luaL_checknumber(L, 2);
			cOpenLookOtherWndParam.m_entityId = m_entityId;
			// An assignment returns no value to Lua, so the setter returns 0.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_entityId on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_roleId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.COpenLookOtherWndParam cOpenLookOtherWndParam = (Tower.StaticParam.COpenLookOtherWndParam)obj;
			int m_roleId = (int)LuaDLL.luaL_checknumber(L, 2);
			cOpenLookOtherWndParam.m_roleId = m_roleId;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_roleId on a nil value");
		}
		return result;
	}
}
