/*
 * Binds Tower.CAIMisstionParam into Lua as a subclass of the Tower.CNewAIParam binding. The
 * binding has a zero-argument New, a __tostring handler and two integer properties, missionType
 * and missionId. Getters push the field from the object in stack slot 1, setters read slot 2 and
 * write it back, and each callback turns exceptions into Lua errors.
 */
using System;
using LuaInterface;

public class Tower_CAIMisstionParamWrap
{
	public Tower_CAIMisstionParamWrap() { }

	/// <summary>
	/// Passing Tower.CNewAIParam as the base type makes this Lua class inherit from that type's
	/// binding.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Tower.CAIMisstionParam), typeof(Tower.CNewAIParam), null);
		L.RegFunction("New", new LuaCSFunction(_CreateTower_CAIMisstionParam));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		L.RegVar("missionType", new LuaCSFunction(get_missionType), new LuaCSFunction(set_missionType));
		L.RegVar("missionId", new LuaCSFunction(get_missionId), new LuaCSFunction(set_missionId));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateTower_CAIMisstionParam(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Any argument at all, as in New(1, 2), makes count nonzero and raises the ctor error.
			if (count == 0)
			{
				Tower.CAIMisstionParam obj = new Tower.CAIMisstionParam();
				ToLua.PushObject(L, obj);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.CAIMisstionParam.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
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

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_missionType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CAIMisstionParam obj = (Tower.CAIMisstionParam)o;
			int ret = obj.missionType;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// A nil receiver arrives here as a NullReferenceException with o still null, and is
			// reported as an index-on-nil error naming missionType.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index missionType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_missionId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CAIMisstionParam obj = (Tower.CAIMisstionParam)o;
			int ret = obj.missionId;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index missionId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_missionType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CAIMisstionParam obj = (Tower.CAIMisstionParam)o;
			// A fractional Lua number is truncated toward zero before it is stored, so 7.8 becomes
			// mission type 7.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.missionType = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index missionType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_missionId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CAIMisstionParam obj = (Tower.CAIMisstionParam)o;
			// Same conversion as set_missionType: non-numbers raise a Lua error and fractions are
			// truncated.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.missionId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index missionId on a nil value" : e.Message);
		}
	}
}
