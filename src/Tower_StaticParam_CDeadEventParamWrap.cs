/*
 * Binds CDeadEventParam to Lua in the same way as the hanging-point wrapper: a zero-argument New,
 * a __tostring handler, and one read/write property for the entity id. Callbacks take the object
 * from stack slot 1 and report failures as Lua errors.
 */
using System;
using LuaInterface;
using static Tower.StaticParam;

public class Tower_StaticParam_CDeadEventParamWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(CDeadEventParam), typeof(object), null);
		L.RegFunction("New", _CreateTower_StaticParam_CDeadEventParam);
		L.RegFunction("__tostring", Lua_ToString);
		L.RegVar("m_entityId", get_m_entityId, set_m_entityId);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateTower_StaticParam_CDeadEventParam(IntPtr L)
	{
		try
		{
			// Any argument count other than zero reaches the error below; for example, New(5)
			// fails.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				CDeadEventParam obj = new CDeadEventParam();
				ToLua.PushObject(L, obj);
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CDeadEventParam.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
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

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_entityId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CDeadEventParam obj = (CDeadEventParam)o;
			int ret = obj.m_entityId;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// When slot 1 is nil, o stays null and the field read throws, so the nil-value message
			// is reported instead of the exception text.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_entityId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_entityId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CDeadEventParam obj = (CDeadEventParam)o;
			// The Lua number is truncated to int, so 7.8 becomes id 7; a failed number check
			// leaves m_entityId unchanged.
			int value = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.m_entityId = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_entityId on a nil value" : e.Message);
		}
	}
}
