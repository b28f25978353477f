/*
 * Exposes Tower.StaticParam.CBattleNumberAniParam to Lua scripts through the ToLua binding layer.
 * Register runs against a LuaState and builds the Lua class table: a zero-argument New
 * constructor, a __tostring metamethod and eight fields, each with its own getter and setter
 * callback. Each callback takes the raw Lua state. It reads the instance from stack slot 1 and,
 * for setters, the new value from slot 2. It then returns how many values it pushed: 1 for
 * getters, 0 for setters. Vector3 fields cross as ToLua vectors, the int fields as Lua integers
 * and m_describe as a string, and C# exceptions are turned into Lua errors inside each callback.
 */
using LuaInterface;
using System;
using UnityEngine;

public class Tower_StaticParam_CBattleNumberAniParamWrap
{
	public static void Register(LuaState L)
	{
		// BeginClass opens the class table for CBattleNumberAniParam with System.Object as its
		// base; new RegFunction or RegVar calls must stay between this call and EndClass, since
		// they add to the class opened here.
		L.BeginClass(typeof(Tower.StaticParam.CBattleNumberAniParam), typeof(System.Object), null);
		L.RegFunction("New", new LuaCSFunction(_CreateTower_StaticParam_CBattleNumberAniParam));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		// Each string is the exact key Lua scripts use, spelling included (m_postion), so renaming
		// one breaks any script using the old key; the first callback runs on a read and the
		// second on an assignment.
		L.RegVar("m_postion", new LuaCSFunction(get_m_postion), new LuaCSFunction(set_m_postion));
		L.RegVar("m_deltaHP", new LuaCSFunction(get_m_deltaHP), new LuaCSFunction(set_m_deltaHP));
		L.RegVar("heartType", new LuaCSFunction(get_heartType), new LuaCSFunction(set_heartType));
		L.RegVar("numberType", new LuaCSFunction(get_numberType), new LuaCSFunction(set_numberType));
		L.RegVar("m_showType", new LuaCSFunction(get_m_showType), new LuaCSFunction(set_m_showType));
		L.RegVar("m_showDir", new LuaCSFunction(get_m_showDir), new LuaCSFunction(set_m_showDir));
		L.RegVar("m_describe", new LuaCSFunction(get_m_describe), new LuaCSFunction(set_m_describe));
		L.RegVar("m_target", new LuaCSFunction(get_m_target), new LuaCSFunction(set_m_target));
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the static method so it can be handed to native Lua as a LuaCSFunction
	/// pointer on ahead-of-time platforms; every callback in this class carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTower_StaticParam_CBattleNumberAniParam(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments Lua passed, and New accepts only none:
			// CBattleNumberAniParam.New() pushes one fresh instance, while New(1) takes the error
			// branch.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Tower.StaticParam.CBattleNumberAniParam obj = new Tower.StaticParam.CBattleNumberAniParam();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CBattleNumberAniParam.New");
			}
		}
		catch (Exception e)
		{
			// Any exception while creating or pushing the object is reported to Lua as an error
			// instead of propagating through the native call.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// Slot 1 holds the value __tostring was called on; a null result pushes nil, otherwise the
		// instance's own ToString text, and one value is returned either way.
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
	static int get_m_postion(IntPtr L)
	{
		object o = null;

		try
		{
			// Slot 1 is the instance being read. The cast runs even when o is null, so a nil
			// receiver makes the cast or the field access throw, and a receiver of another type
			// makes the cast throw.
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CBattleNumberAniParam obj = (Tower.StaticParam.CBattleNumberAniParam)o;
			// Vector3 is a struct, so ret is a copy; the stored field changes only through
			// set_m_postion.
			UnityEngine.Vector3 ret = obj.m_postion;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// o tells the two failures apart: when slot 1 gave null, Lua sees a nil-indexing
			// message naming the field, otherwise the exception's own message, such as a failed
			// cast. Every getter and setter below uses the same pattern.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_postion on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_deltaHP(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CBattleNumberAniParam obj = (Tower.StaticParam.CBattleNumberAniParam)o;
			int ret = obj.m_deltaHP;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_deltaHP on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heartType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CBattleNumberAniParam obj = (Tower.StaticParam.CBattleNumberAniParam)o;
			int ret = obj.heartType;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index heartType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_numberType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CBattleNumberAniParam obj = (Tower.StaticParam.CBattleNumberAniParam)o;
			int ret = obj.numberType;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index numberType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_showType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CBattleNumberAniParam obj = (Tower.StaticParam.CBattleNumberAniParam)o;
			int ret = obj.m_showType;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_showType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_showDir(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CBattleNumberAniParam obj = (Tower.StaticParam.CBattleNumberAniParam)o;
			int ret = obj.m_showDir;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_showDir on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_describe(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CBattleNumberAniParam obj = (Tower.StaticParam.CBattleNumberAniParam)o;
			string ret = obj.m_describe;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_describe on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_target(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CBattleNumberAniParam obj = (Tower.StaticParam.CBattleNumberAniParam)o;
			// As with m_postion, a copy of the vector is pushed, not a live reference to the
			// field.
			UnityEngine.Vector3 ret = obj.m_target;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_target on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_postion(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CBattleNumberAniParam obj = (Tower.StaticParam.CBattleNumberAniParam)o;
			// Setters read the new value from slot 2, after the instance in slot 1; ToVector3
			// converts the Lua-side vector before it replaces the whole field.
			UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 2);
			obj.m_postion = arg0;
			// An assignment from Lua yields no values, hence 0.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_postion on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_deltaHP(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CBattleNumberAniParam obj = (Tower.StaticParam.CBattleNumberAniParam)o;
			// luaL_checknumber raises a Lua error when slot 2 is not a number; the double is then
			// cast to int, which truncates toward zero, e.g. 12.9 stores 12 and -12.9 stores -12.
			// The other int setters below follow the same rule.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.m_deltaHP = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_deltaHP on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heartType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CBattleNumberAniParam obj = (Tower.StaticParam.CBattleNumberAniParam)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.heartType = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index heartType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_numberType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CBattleNumberAniParam obj = (Tower.StaticParam.CBattleNumberAniParam)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.numberType = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index numberType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_showType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CBattleNumberAniParam obj = (Tower.StaticParam.CBattleNumberAniParam)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.m_showType = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_showType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_showDir(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CBattleNumberAniParam obj = (Tower.StaticParam.CBattleNumberAniParam)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.m_showDir = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_showDir on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_describe(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CBattleNumberAniParam obj = (Tower.StaticParam.CBattleNumberAniParam)o;
			// CheckString reads slot 2 as the new text for m_describe.
			string arg0 = ToLua.CheckString(L, 2);
			obj.m_describe = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_describe on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_target(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CBattleNumberAniParam obj = (Tower.StaticParam.CBattleNumberAniParam)o;
			UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 2);
			// Only the whole vector can be replaced here; no per-component setter is registered.
			obj.m_target = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_target on a nil value" : e.Message);
		}
	}
}
