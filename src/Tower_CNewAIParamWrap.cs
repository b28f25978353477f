/*
 * Registers Tower.CNewAIParam with tolua: a no-argument constructor and three read/write fields,
 * evtId, boolValue and objValue. Each getter and setter takes the object as argument 1, casts it
 * and reads or assigns the field; setters take the new value as argument 2. When argument 1 is
 * nil, o stays null and the catch reports "attempt to index <field> on a nil value" instead of the
 * raw exception text.
 */
using System;
using LuaInterface;

/// <summary>
/// The base of the AI parameters Lua fills (LuaParam.RoleMoveParam and the others): the event the
/// AI manager switches on, and the two values it clears after each event.
/// </summary>
public class Tower_CNewAIParamWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Tower.CNewAIParam), typeof(System.Object), null);
		// Wrapping each adapter in an explicit LuaCSFunction delegate has the same effect as
		// passing the method group.
		L.RegFunction("New", new LuaCSFunction(_CreateTower_CNewAIParam));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		L.RegVar("evtId", new LuaCSFunction(get_evtId), new LuaCSFunction(set_evtId));
		L.RegVar("boolValue", new LuaCSFunction(get_boolValue), new LuaCSFunction(set_boolValue));
		L.RegVar("objValue", new LuaCSFunction(get_objValue), new LuaCSFunction(set_objValue));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateTower_CNewAIParam(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Passing any argument makes New fail with a Lua error; the fields are meant to be set
			// afterwards, one by one.
			if (count == 0)
			{
				Tower.CNewAIParam obj = new Tower.CNewAIParam();
				ToLua.PushObject(L, obj);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.CNewAIParam.New");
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
	private static int get_evtId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CNewAIParam obj = (Tower.CNewAIParam)o;
			Tower.EEventID ret = obj.evtId;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index evtId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_boolValue(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CNewAIParam obj = (Tower.CNewAIParam)o;
			bool ret = obj.boolValue;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index boolValue on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_objValue(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CNewAIParam obj = (Tower.CNewAIParam)o;
			object ret = obj.objValue;
			// objValue can hold any C# object or value. ToLua.Push chooses the Lua form from its
			// runtime type, and null becomes nil.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index objValue on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_evtId(IntPtr L)
	{
		object o = null;

		try
		{
			// Lua's p.evtId = v reaches this adapter with p as argument 1 and v as argument 2.
			o = ToLua.ToObject(L, 1);
			Tower.CNewAIParam obj = (Tower.CNewAIParam)o;
			// An EEventID value or a number.
			Tower.EEventID arg0 = (Tower.EEventID)ToLua.CheckObject(L, 2, typeof(Tower.EEventID));
			obj.evtId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index evtId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_boolValue(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CNewAIParam obj = (Tower.CNewAIParam)o;
			// The value must be a Lua boolean; a number or nil raises an error rather than being
			// coerced.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.boolValue = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index boolValue on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_objValue(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CNewAIParam obj = (Tower.CNewAIParam)o;
			// ToVarObject takes any Lua value, so assigning nil sets objValue to null.
			object arg0 = ToLua.ToVarObject(L, 2);
			obj.objValue = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index objValue on a nil value" : e.Message);
		}
	}
}
