/*
 * Exposes Tower.StaticParam.CBossOwnerChangeParam to Lua via ToLua, with a no-argument New
 * constructor, __tostring and two integer fields, m_BossId and m_OwnerId. Register builds the
 * class table on a LuaState. Each callback then reads the instance from Lua stack slot 1, and
 * setters read the new value from slot 2. Getters push one integer and return 1, setters store the
 * value and return 0, and a C# exception is converted into a Lua error.
 */
using LuaInterface;
using System;

public class Tower_StaticParam_CBossOwnerChangeParamWrap
{
	public static void Register(LuaState L)
	{
		// Registrations below attach to the class opened here and must stay before EndClass.
		L.BeginClass(typeof(Tower.StaticParam.CBossOwnerChangeParam), typeof(System.Object), null);
		L.RegFunction("New", new LuaCSFunction(_CreateTower_StaticParam_CBossOwnerChangeParam));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		L.RegVar("m_BossId", new LuaCSFunction(get_m_BossId), new LuaCSFunction(set_m_BossId));
		L.RegVar("m_OwnerId", new LuaCSFunction(get_m_OwnerId), new LuaCSFunction(set_m_OwnerId));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTower_StaticParam_CBossOwnerChangeParam(System.IntPtr L)
	{
		try
		{
			// Only a zero-argument call creates an instance; any argument, e.g. New(5), raises the
			// ctor error instead.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Tower.StaticParam.CBossOwnerChangeParam obj = new Tower.StaticParam.CBossOwnerChangeParam();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CBossOwnerChangeParam.New");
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
		// A null instance yields nil; otherwise the object's own ToString text is pushed.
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
	static int get_m_BossId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CBossOwnerChangeParam obj = (Tower.StaticParam.CBossOwnerChangeParam)o;
			int ret = obj.m_BossId;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// A null receiver reports the field name in the error; other failures pass the
			// exception message through.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_BossId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_OwnerId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CBossOwnerChangeParam obj = (Tower.StaticParam.CBossOwnerChangeParam)o;
			int ret = obj.m_OwnerId;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_OwnerId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_BossId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CBossOwnerChangeParam obj = (Tower.StaticParam.CBossOwnerChangeParam)o;
			// The Lua number is truncated to int, so 7.9 stores 7; luaL_checknumber rejects a
			// non-number in slot 2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.m_BossId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_BossId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_OwnerId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CBossOwnerChangeParam obj = (Tower.StaticParam.CBossOwnerChangeParam)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.m_OwnerId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_OwnerId on a nil value" : e.Message);
		}
	}
}
