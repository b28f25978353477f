/*
 * Exposes Tower.CAIGoToMapUseItemParam to Lua scripts through the tolua runtime. Register builds a
 * Lua class that inherits from the Tower.CNewAIParam binding. It adds a zero-argument New
 * constructor, a __tostring handler and five read-write properties, each backed by a static get_
 * or set_ callback. Every callback reads the target object from Lua stack slot 1, and setters take
 * the new value from slot 2. The int each callback returns tells Lua how many results were pushed:
 * 1 for getters and 0 for setters.
 */
using System;
using LuaInterface;

public class Tower_CAIGoToMapUseItemParamWrap
{
	public Tower_CAIGoToMapUseItemParamWrap() { }

	/// <summary>
	/// Must run on a LuaState before scripts use the class; BeginClass and EndClass bracket the
	/// registrations, so every RegFunction and RegVar call has to stay between them.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Tower.CAIGoToMapUseItemParam), typeof(Tower.CNewAIParam), null);
		L.RegFunction("New", new LuaCSFunction(_CreateTower_CAIGoToMapUseItemParam));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		// RegVar pairs a getter and a setter under one Lua field name, so a script reading p.mapId
		// calls get_mapId and assigning p.mapId = 3 calls set_mapId.
		L.RegVar("mapId", new LuaCSFunction(get_mapId), new LuaCSFunction(set_mapId));
		L.RegVar("itemId", new LuaCSFunction(get_itemId), new LuaCSFunction(set_itemId));
		L.RegVar("itemNum", new LuaCSFunction(get_itemNum), new LuaCSFunction(set_itemNum));
		L.RegVar("pos", new LuaCSFunction(get_pos), new LuaCSFunction(set_pos));
		L.RegVar("strPos", new LuaCSFunction(get_strPos), new LuaCSFunction(set_strPos));
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the static method as callable from native Lua code, which ahead-of-time
	/// compiled platforms need for methods handed over as delegates.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateTower_CAIGoToMapUseItemParam(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only the no-argument form is accepted: New() builds an object, while New(5) sees
			// count 1 and falls through to the error below.
			if (count == 0)
			{
				Tower.CAIGoToMapUseItemParam obj = new Tower.CAIGoToMapUseItemParam();
				ToLua.PushObject(L, obj);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.CAIGoToMapUseItemParam.New");
		}
		catch (Exception e)
		{
			// Any exception from construction or pushing is turned into a Lua error instead of
			// escaping into native code.
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		object obj = ToLua.ToObject(L, 1);

		// A null object yields nil rather than a call on a null reference.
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
	private static int get_mapId(IntPtr L)
	{
		// Declared outside the try so the catch can tell a nil receiver apart from other failures.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CAIGoToMapUseItemParam obj = (Tower.CAIGoToMapUseItemParam)o;
			int ret = obj.mapId;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// If slot 1 held nil, o is null and the field read threw NullReferenceException, so
			// Lua gets an index-on-nil message; a receiver of the wrong type makes the cast throw
			// instead, and that exception's own message is passed on.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mapId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_itemId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CAIGoToMapUseItemParam obj = (Tower.CAIGoToMapUseItemParam)o;
			int ret = obj.itemId;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index itemId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_itemNum(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CAIGoToMapUseItemParam obj = (Tower.CAIGoToMapUseItemParam)o;
			int ret = obj.itemNum;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index itemNum on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_pos(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CAIGoToMapUseItemParam obj = (Tower.CAIGoToMapUseItemParam)o;
			// Vector3 is a struct, so ret is a copy of the field; changing pos from Lua takes an
			// assignment through set_pos.
			UnityEngine.Vector3 ret = obj.pos;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index pos on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_strPos(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CAIGoToMapUseItemParam obj = (Tower.CAIGoToMapUseItemParam)o;
			string ret = obj.strPos;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index strPos on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mapId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CAIGoToMapUseItemParam obj = (Tower.CAIGoToMapUseItemParam)o;
			// luaL_checknumber rejects a non-number second argument with a Lua error; the cast to
			// int drops any fraction toward zero, so 3.9 stores 3 and -2.5 stores -2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.mapId = arg0;
			// Returning 0 tells Lua the assignment pushes no results.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mapId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_itemId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CAIGoToMapUseItemParam obj = (Tower.CAIGoToMapUseItemParam)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.itemId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index itemId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_itemNum(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CAIGoToMapUseItemParam obj = (Tower.CAIGoToMapUseItemParam)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.itemNum = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index itemNum on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_pos(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CAIGoToMapUseItemParam obj = (Tower.CAIGoToMapUseItemParam)o;
			// The converted Vector3 is stored by value, so later changes to the Lua-side value do
			// not affect obj.pos.
			UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 2);
			obj.pos = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index pos on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_strPos(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CAIGoToMapUseItemParam obj = (Tower.CAIGoToMapUseItemParam)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.strPos = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index strPos on a nil value" : e.Message);
		}
	}
}
