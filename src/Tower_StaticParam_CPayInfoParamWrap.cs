/*
 * Lets Lua scripts create Tower.StaticParam.CPayInfoParam and move role and order data in and out
 * of it through four methods. Register installs the bindings, and each callback forwards directly
 * to the instance method of the same name. Lua code sets the data with SetRoleInfo and
 * SetOrderInfo, then reads it back with GetRoleInfo and GetOrderInfo.
 */
using System;
using LuaInterface;

public class Tower_StaticParam_CPayInfoParamWrap
{
	public static void Register(LuaState L)
	{
		// Only functions are registered, so the object's state can be reached from Lua only
		// through these getter and setter methods.
		L.BeginClass(typeof(Tower.StaticParam.CPayInfoParam), typeof(System.Object));
		L.RegFunction("GetOrderInfo", GetOrderInfo);
		L.RegFunction("GetRoleInfo", GetRoleInfo);
		L.RegFunction("SetRoleInfo", SetRoleInfo);
		L.RegFunction("SetOrderInfo", SetOrderInfo);
		L.RegFunction("New", _CreateTower_StaticParam_CPayInfoParam);
		L.RegFunction("__tostring", Lua_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTower_StaticParam_CPayInfoParam(IntPtr L)
	{
		try
		{
			// As with the other wrappers, New works only with zero arguments; any argument raises
			// a Lua error.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Tower.StaticParam.CPayInfoParam obj = new Tower.StaticParam.CPayInfoParam();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CPayInfoParam.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOrderInfo(IntPtr L)
	{
		try
		{
			// Exactly one argument is required, the receiver, as passed by Lua's
			// obj:GetOrderInfo() colon syntax. CheckObject raises a Lua error if slot 1 is not a
			// CPayInfoParam.
			ToLua.CheckArgsCount(L, 1);
			Tower.StaticParam.CPayInfoParam obj = (Tower.StaticParam.CPayInfoParam)ToLua.CheckObject(L, 1, typeof(Tower.StaticParam.CPayInfoParam));
			OrderInfo o = obj.GetOrderInfo();
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRoleInfo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Tower.StaticParam.CPayInfoParam obj = (Tower.StaticParam.CPayInfoParam)ToLua.CheckObject(L, 1, typeof(Tower.StaticParam.CPayInfoParam));
			GameRoleInfo o = obj.GetRoleInfo();
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRoleInfo(IntPtr L)
	{
		try
		{
			// Two arguments are needed, the receiver and the value. A call like
			// obj.SetRoleInfo(info) without the colon shifts the slots, so CheckObject fails on
			// the receiver type.
			ToLua.CheckArgsCount(L, 2);
			Tower.StaticParam.CPayInfoParam obj = (Tower.StaticParam.CPayInfoParam)ToLua.CheckObject(L, 1, typeof(Tower.StaticParam.CPayInfoParam));
			GameRoleInfo arg0 = (GameRoleInfo)ToLua.CheckObject(L, 2, typeof(GameRoleInfo));
			obj.SetRoleInfo(arg0);
			// Returns 0 because the call leaves no result on the Lua stack.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetOrderInfo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Tower.StaticParam.CPayInfoParam obj = (Tower.StaticParam.CPayInfoParam)ToLua.CheckObject(L, 1, typeof(Tower.StaticParam.CPayInfoParam));
			OrderInfo arg0 = (OrderInfo)ToLua.CheckObject(L, 2, typeof(OrderInfo));
			obj.SetOrderInfo(arg0);
			return 0;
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
}
