/*
 * Exposes Tower.StaticParam.CGoodEventParam to Lua with the same scheme as the other wrapper.
 * Register adds a zero-argument New, a __tostring metamethod, and a getter and setter for m_name,
 * m_WndId and m_entity. The two string fields pass as Lua strings, while m_entity holds a
 * Tower.CGoods that crosses the boundary as an object.
 */
using LuaInterface;

public class Tower_StaticParam_CGoodEventParamWrap
{
	/// <summary>
	/// Members must be registered between BeginClass and EndClass. The names given to RegVar are
	/// the keys that Lua code indexes.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Tower.StaticParam.CGoodEventParam), typeof(System.Object), null);
		L.RegFunction("New", _CreateTower_StaticParam_CGoodEventParam);
		L.RegFunction("__tostring", Lua_ToString);

		L.RegVar("m_name", get_m_name, set_m_name);
		L.RegVar("m_WndId", get_m_WndId, set_m_WndId);
		L.RegVar("m_entity", get_m_entity, set_m_entity);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateTower_StaticParam_CGoodEventParam(System.IntPtr L)
	{
		try
		{
			// Only a call with no arguments constructs an object. Any argument makes count
			// non-zero and raises the constructor error.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Tower.StaticParam.CGoodEventParam obj = new Tower.StaticParam.CGoodEventParam();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CGoodEventParam.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
	{
		object obj = ToLua.ToObject(L, 1);

		if (obj != null)
		{
			LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			// A nil receiver yields nil, not an error.
			LuaDLL.lua_pushnil(L);
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_m_name(System.IntPtr L)
	{
		// If slot 1 is nil, o stays null and reading the field throws. The catch then reports
		// "attempt to index m_name on a nil value". A wrongly typed receiver reports the cast's
		// own message.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CGoodEventParam obj = (Tower.StaticParam.CGoodEventParam)o;
			string ret = obj.m_name;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_name on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_m_WndId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CGoodEventParam obj = (Tower.StaticParam.CGoodEventParam)o;
			// m_WndId is a string field, so it goes out through lua_pushstring like m_name.
			string ret = obj.m_WndId;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_WndId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_m_entity(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CGoodEventParam obj = (Tower.StaticParam.CGoodEventParam)o;
			Tower.CGoods ret = obj.m_entity;
			// PushObject passes the CGoods value to Lua as an object rather than as a primitive.
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_entity on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_m_name(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CGoodEventParam obj = (Tower.StaticParam.CGoodEventParam)o;
			// The string is checked before the assignment, so m_name keeps its value if the check
			// fails.
			string arg0 = ToLua.CheckString(L, 2);
			obj.m_name = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_name on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_m_WndId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CGoodEventParam obj = (Tower.StaticParam.CGoodEventParam)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.m_WndId = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_WndId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_m_entity(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CGoodEventParam obj = (Tower.StaticParam.CGoodEventParam)o;
			// CheckObject validates that slot 2 holds a Tower.CGoods before the cast. If it does
			// not, the assignment is skipped and m_entity keeps its old value.
			Tower.CGoods arg0 = (Tower.CGoods)ToLua.CheckObject(L, 2, typeof(Tower.CGoods));
			obj.m_entity = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_entity on a nil value" : e.Message);
		}
	}
}
