/*
 * Exposes Tower.CNPCParam to Lua through tolua, using the same scheme as the hang-point wrapper.
 * Register builds the class table: New constructs an instance, __tostring forwards to ToString,
 * and the four fields npcId, entityId, spawerId and funId each get a getter that pushes one value
 * and a setter that reads position 2 and pushes nothing. Every callback other than __tostring
 * catches exceptions and hands them to toluaL_exception, naming the field when self is nil.
 */
using System;
using LuaInterface;
using Object = UnityEngine.Object;

public class Tower_CNPCParamWrap
{
	/// <summary>
	/// Only a zero-argument call constructs an instance. Any stack argument, including the class
	/// table passed by colon syntax, is rejected with the invalid-arguments message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateTower_CNPCParam(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				Tower.CNPCParam o = new Tower.CNPCParam();
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.CNPCParam.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Pushes ToString of the object at position 1, or nil for a null object, and always returns
	/// one value.
	/// </summary>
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
	/// A nil self makes the cast yield null, so the field read throws and the catch reports the
	/// nil-index message. A wrong type fails the cast and keeps its own message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_npcId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.CNPCParam cnpcparam = (Tower.CNPCParam)obj;
			int npcId = cnpcparam.npcId;
			LuaDLL.lua_pushinteger(L, npcId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index npcId on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_entityId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.CNPCParam cnpcparam = (Tower.CNPCParam)obj;
			int entityId = cnpcparam.entityId;
			LuaDLL.lua_pushinteger(L, entityId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index entityId on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_spawerId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.CNPCParam cnpcparam = (Tower.CNPCParam)obj;
			int spawerId = cnpcparam.spawerId;
			LuaDLL.lua_pushinteger(L, spawerId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index spawerId on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// The field is an int array, pushed as a single value with ToLua.Push. The nil-self handling
	/// matches the scalar getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_funId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.CNPCParam cnpcparam = (Tower.CNPCParam)obj;
			int[] funId = cnpcparam.funId;
			ToLua.Push(L, funId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index funId on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// luaL_checknumber yields a double that the cast truncates toward zero, so 2.5 becomes 2. The
	/// value is read before the field write, so a nil self fails only at the assignment.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_npcId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.CNPCParam cnpcparam = (Tower.CNPCParam)obj;
			int npcId = (int)LuaDLL.luaL_checknumber(L, 2);
			cnpcparam.npcId = npcId;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index npcId on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_entityId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.CNPCParam cnpcparam = (Tower.CNPCParam)obj;
			int entityId = (int)LuaDLL.luaL_checknumber(L, 2);
			cnpcparam.entityId = entityId;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index entityId on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_spawerId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.CNPCParam cnpcparam = (Tower.CNPCParam)obj;
			int spawerId = (int)LuaDLL.luaL_checknumber(L, 2);
			cnpcparam.spawerId = spawerId;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index spawerId on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// CheckNumberArray&lt;int&gt; must convert position 2 into an int array before the field
	/// changes, and the field is then replaced as a whole rather than updated element by element.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_funId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.CNPCParam cnpcparam = (Tower.CNPCParam)obj;
			int[] funId = ToLua.CheckNumberArray<int>(L, 2);
			cnpcparam.funId = funId;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index funId on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// BeginClass, the registrations, then EndClass must run in that order. Each RegVar ties a
	/// field name to its getter and setter pair.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Tower.CNPCParam), typeof(object), null);
		L.RegFunction("New", new LuaCSFunction(Tower_CNPCParamWrap._CreateTower_CNPCParam));
		L.RegFunction("__tostring", new LuaCSFunction(Tower_CNPCParamWrap.Lua_ToString));
		L.RegVar("npcId", new LuaCSFunction(Tower_CNPCParamWrap.get_npcId), new LuaCSFunction(Tower_CNPCParamWrap.set_npcId));
		L.RegVar("entityId", new LuaCSFunction(Tower_CNPCParamWrap.get_entityId), new LuaCSFunction(Tower_CNPCParamWrap.set_entityId));
		L.RegVar("spawerId", new LuaCSFunction(Tower_CNPCParamWrap.get_spawerId), new LuaCSFunction(Tower_CNPCParamWrap.set_spawerId));
		L.RegVar("funId", new LuaCSFunction(Tower_CNPCParamWrap.get_funId), new LuaCSFunction(Tower_CNPCParamWrap.set_funId));
		L.EndClass();
	}
}
