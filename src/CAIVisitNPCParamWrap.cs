/*
 * Exposes CAIVisitNPCParam to Lua through tolua, following the same pattern. Register declares it
 * as a Lua class based on Tower.CNewAIParam and binds New, __tostring and four read/write fields,
 * three int and one UnityEngine.Vector3. Each callback reads the target object from stack slot 1,
 * converts managed exceptions into Lua errors, and returns the number of values it pushed: 1 for
 * getters and 0 for setters. Register has to run on the LuaState before Lua code uses these
 * members.
 */
using System;
using LuaInterface;
using UnityEngine;

public class CAIVisitNPCParamWrap
{
	/// <summary>
	/// The strings passed to RegVar are the Lua field names, and each one maps to the same-named
	/// field on CAIVisitNPCParam through its getter and setter.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(CAIVisitNPCParam), typeof(Tower.CNewAIParam), null);
		L.RegFunction("New", new LuaCSFunction(CAIVisitNPCParamWrap._CreateCAIVisitNPCParam));
		L.RegFunction("__tostring", new LuaCSFunction(CAIVisitNPCParamWrap.Lua_ToString));
		L.RegVar("spawerId", new LuaCSFunction(CAIVisitNPCParamWrap.get_spawerId), new LuaCSFunction(CAIVisitNPCParamWrap.set_spawerId));
		L.RegVar("pos", new LuaCSFunction(CAIVisitNPCParamWrap.get_pos), new LuaCSFunction(CAIVisitNPCParamWrap.set_pos));
		L.RegVar("mapId", new LuaCSFunction(CAIVisitNPCParamWrap.get_mapId), new LuaCSFunction(CAIVisitNPCParamWrap.set_mapId));
		L.RegVar("lineId", new LuaCSFunction(CAIVisitNPCParamWrap.get_lineId), new LuaCSFunction(CAIVisitNPCParamWrap.set_lineId));
		L.EndClass();
	}

	/// <summary>
	/// Only an empty argument list is accepted. With any argument, such as CAIVisitNPCParam.New(1),
	/// it raises a Lua error instead of constructing an object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateCAIVisitNPCParam(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				CAIVisitNPCParam o = new CAIVisitNPCParam();
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: CAIVisitNPCParam.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Returns 1 in both branches: either the object's ToString text, or nil when slot 1 holds no
	/// object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		object obj = ToLua.ToObject(L, 1);
		int result;
		if (obj != null)
		{
			LuaDLL.lua_pushstring(L, obj.ToString());
			result = 1;
		}
		else
		{
			LuaDLL.lua_pushnil(L);
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// For the int getters, a nil receiver makes the field access throw, which is reported as
	/// indexing a nil value. A receiver of another type fails the cast and reports that exception's
	/// message instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_spawerId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CAIVisitNPCParam cAIVisitNPCParam = (CAIVisitNPCParam)obj;
			int spawerId = cAIVisitNPCParam.spawerId;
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
	/// Vector3 is a struct, so the pushed value is a copy. Changing its components in Lua leaves
	/// the stored pos untouched until it is assigned back through set_pos.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_pos(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CAIVisitNPCParam cAIVisitNPCParam = (CAIVisitNPCParam)obj;
			Vector3 pos = cAIVisitNPCParam.pos;
			ToLua.Push(L, pos);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index pos on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mapId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CAIVisitNPCParam cAIVisitNPCParam = (CAIVisitNPCParam)obj;
			int mapId = cAIVisitNPCParam.mapId;
			LuaDLL.lua_pushinteger(L, mapId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mapId on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_lineId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CAIVisitNPCParam cAIVisitNPCParam = (CAIVisitNPCParam)obj;
			int lineId = cAIVisitNPCParam.lineId;
			LuaDLL.lua_pushinteger(L, lineId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index lineId on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// The int setters read slot 2 through luaL_checknumber and truncate toward zero when casting,
	/// so 12.8 stores 12.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_spawerId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CAIVisitNPCParam cAIVisitNPCParam = (CAIVisitNPCParam)obj;
			int spawerId = (int)LuaDLL.luaL_checknumber(L, 2);
			cAIVisitNPCParam.spawerId = spawerId;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index spawerId on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Slot 2 is read with ToLua.ToVector3, and the whole struct is written at once, so changing a
	/// single component from Lua means passing a full vector here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_pos(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CAIVisitNPCParam cAIVisitNPCParam = (CAIVisitNPCParam)obj;
			Vector3 pos = ToLua.ToVector3(L, 2);
			cAIVisitNPCParam.pos = pos;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index pos on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mapId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CAIVisitNPCParam cAIVisitNPCParam = (CAIVisitNPCParam)obj;
			int mapId = (int)LuaDLL.luaL_checknumber(L, 2);
			cAIVisitNPCParam.mapId = mapId;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mapId on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// This is the last of the setters. Like the others, it pushes nothing and returns 0, and it
	/// reports a nil receiver with the lineId message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_lineId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CAIVisitNPCParam cAIVisitNPCParam = (CAIVisitNPCParam)obj;
			int lineId = (int)LuaDLL.luaL_checknumber(L, 2);
			cAIVisitNPCParam.lineId = lineId;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index lineId on a nil value" : e.Message);
		}
		return result;
	}
}
