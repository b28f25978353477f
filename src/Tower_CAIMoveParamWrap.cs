/*
 * Exposes Tower.CAIMoveParam to Lua through tolua as a class derived from the Tower.CNewAIParam
 * binding. Register attaches a zero-argument New, a __tostring handler and five read-write
 * properties: an integer moveType, a Vector3 targetPos and three booleans. Each property resolves
 * to a static getter that reads the object from Lua stack slot 1 and pushes one value. Its setter
 * converts slot 2 to the field's type and stores it. Failures inside any callback are caught and
 * handed back to Lua as errors instead of escaping into native code.
 */
using System;
using LuaInterface;

public class Tower_CAIMoveParamWrap
{
	public Tower_CAIMoveParamWrap() { }

	/// <summary>
	/// All RegFunction and RegVar calls must fall between BeginClass and EndClass so they attach to
	/// this class.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Tower.CAIMoveParam), typeof(Tower.CNewAIParam), null);
		L.RegFunction("New", new LuaCSFunction(_CreateTower_CAIMoveParam));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		L.RegVar("moveType", new LuaCSFunction(get_moveType), new LuaCSFunction(set_moveType));
		L.RegVar("targetPos", new LuaCSFunction(get_targetPos), new LuaCSFunction(set_targetPos));
		L.RegVar("showTranfor", new LuaCSFunction(get_showTranfor), new LuaCSFunction(set_showTranfor));
		L.RegVar("doOffset", new LuaCSFunction(get_doOffset), new LuaCSFunction(set_doOffset));
		L.RegVar("stopMoveWhenEnd", new LuaCSFunction(get_stopMoveWhenEnd), new LuaCSFunction(set_stopMoveWhenEnd));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateTower_CAIMoveParam(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// The stack top gives the argument count; only an empty call builds a CAIMoveParam,
			// leaving its fields at the values its constructor gives them.
			if (count == 0)
			{
				Tower.CAIMoveParam obj = new Tower.CAIMoveParam();
				ToLua.PushObject(L, obj);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.CAIMoveParam.New");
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

		// Null leads to nil rather than a call on a null reference.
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
	private static int get_moveType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CAIMoveParam obj = (Tower.CAIMoveParam)o;
			int ret = obj.moveType;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index moveType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_targetPos(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CAIMoveParam obj = (Tower.CAIMoveParam)o;
			UnityEngine.Vector3 ret = obj.targetPos;
			// targetPos is a struct copy, so edits to the pushed vector in Lua reach obj only
			// through set_targetPos.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index targetPos on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_showTranfor(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CAIMoveParam obj = (Tower.CAIMoveParam)o;
			bool ret = obj.showTranfor;
			// The C# bool is pushed as a Lua boolean true or false.
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index showTranfor on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_doOffset(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CAIMoveParam obj = (Tower.CAIMoveParam)o;
			bool ret = obj.doOffset;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index doOffset on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_stopMoveWhenEnd(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CAIMoveParam obj = (Tower.CAIMoveParam)o;
			bool ret = obj.stopMoveWhenEnd;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// The null check on o separates a nil receiver, which is reported with the field name,
			// from other exceptions, which keep their own message.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index stopMoveWhenEnd on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_moveType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CAIMoveParam obj = (Tower.CAIMoveParam)o;
			// A non-number in slot 2 raises a Lua error; otherwise the fraction is dropped, so 2.5
			// stores moveType 2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.moveType = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index moveType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_targetPos(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CAIMoveParam obj = (Tower.CAIMoveParam)o;
			UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 2);
			obj.targetPos = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index targetPos on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_showTranfor(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CAIMoveParam obj = (Tower.CAIMoveParam)o;
			// luaL_checkboolean checks slot 2 as a boolean argument and raises a Lua error when
			// the check fails, before the field is touched.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.showTranfor = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index showTranfor on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_doOffset(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CAIMoveParam obj = (Tower.CAIMoveParam)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.doOffset = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index doOffset on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_stopMoveWhenEnd(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CAIMoveParam obj = (Tower.CAIMoveParam)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.stopMoveWhenEnd = arg0;
			// Setters push nothing, so they report 0 results to Lua.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index stopMoveWhenEnd on a nil value" : e.Message);
		}
	}
}
