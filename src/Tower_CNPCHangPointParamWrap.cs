/*
 * Exposes Tower.CNPCHangPointParam to Lua scripts through tolua. Register installs a class table
 * whose New, FakeCtr and __tostring entries and ten getter/setter pairs each route a Lua access to
 * one static callback here. Every callback receives the raw Lua state, reads its arguments from
 * stack positions counted from 1, and returns how many values it pushed back: 1 for New,
 * __tostring and getters, 0 for FakeCtr and setters. Getters and setters take the instance at
 * position 1 and, for setters, the new value at position 2. All callbacks except __tostring catch
 * exceptions and hand them to toluaL_exception instead of letting them escape into native Lua
 * code.
 */
using System;
using LuaInterface;
using Object = UnityEngine.Object;

/// <summary>
/// Its callbacks are private and are reached only through the LuaCSFunction delegates built in
/// Register; the MonoPInvokeCallback attribute marks each one as callable from native code, which
/// ahead-of-time compiled builds require for static callbacks.
/// </summary>
public class Tower_CNPCHangPointParamWrap
{
	/// <summary>
	/// Backs Lua's New. Only a call with zero stack arguments builds an instance and pushes it,
	/// giving 1 result. A call such as New(5), or Class:New(), where the colon passes the class
	/// table as argument 1, goes to luaL_throw with the invalid-arguments message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateTower_CNPCHangPointParam(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				Tower.CNPCHangPointParam o = new Tower.CNPCHangPointParam();
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				// Any nonzero argument count lands here, including extra arguments that plain Lua
				// functions would silently ignore.
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.CNPCHangPointParam.New");
			}
		}
		catch (Exception e)
		{
			// A constructor exception is passed on without a custom message, unlike the field
			// accessors below, which name the field when self is nil.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards to the instance's own FakeCtr with a saved IParam. The stack must hold exactly two
	/// values, so Lua calls it as p:FakeCtr(saved), where the colon supplies p at position 1.
	/// CheckObject checks each position against its expected type before the call runs. Nothing is
	/// pushed, so the result is 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FakeCtr(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Tower.CNPCHangPointParam cnpchangPointParam = (Tower.CNPCHangPointParam)ToLua.CheckObject(L, 1, typeof(Tower.CNPCHangPointParam));
			Tower.IParam savedParam = (Tower.IParam)ToLua.CheckObject(L, 2, typeof(Tower.IParam));
			cnpchangPointParam.FakeCtr(savedParam);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Serves as the __tostring metamethod. It pushes the C# ToString of the object at position 1,
	/// or nil when that object is null, so it always returns 1. Unlike the other callbacks, it has
	/// no try block.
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
	/// This is the getter pattern that every get_ callback below repeats. Position 1 is read with
	/// ToObject and cast without a type check. A nil self makes the cast yield null, and the field
	/// read then throws, which the catch reports as an attempt to index npcEntityId on a nil value.
	/// A non-null object of the wrong type fails the cast instead, and that exception's own message
	/// is used.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_npcEntityId(IntPtr L)
	{
		// Declared before the try so the catch can tell a nil self apart from every other failure.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.CNPCHangPointParam cnpchangPointParam = (Tower.CNPCHangPointParam)obj;
			int npcEntityId = cnpchangPointParam.npcEntityId;
			// The int field is pushed as a Lua integer, giving one return value.
			LuaDLL.lua_pushinteger(L, npcEntityId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index npcEntityId on a nil value" : e.Message);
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
			Tower.CNPCHangPointParam cnpchangPointParam = (Tower.CNPCHangPointParam)obj;
			int spawerId = cnpchangPointParam.spawerId;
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
	/// String fields use the same pattern, pushed with lua_pushstring.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_scriptName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.CNPCHangPointParam cnpchangPointParam = (Tower.CNPCHangPointParam)obj;
			string scriptName = cnpchangPointParam.scriptName;
			LuaDLL.lua_pushstring(L, scriptName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index scriptName on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_wndName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.CNPCHangPointParam cnpchangPointParam = (Tower.CNPCHangPointParam)obj;
			string wndName = cnpchangPointParam.wndName;
			LuaDLL.lua_pushstring(L, wndName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index wndName on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_npcName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.CNPCHangPointParam cnpchangPointParam = (Tower.CNPCHangPointParam)obj;
			string npcName = cnpchangPointParam.npcName;
			LuaDLL.lua_pushstring(L, npcName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index npcName on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bangName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.CNPCHangPointParam cnpchangPointParam = (Tower.CNPCHangPointParam)obj;
			string bangName = cnpchangPointParam.bangName;
			LuaDLL.lua_pushstring(L, bangName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index bangName on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_flag(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.CNPCHangPointParam cnpchangPointParam = (Tower.CNPCHangPointParam)obj;
			// The bool field becomes a Lua boolean rather than a number.
			bool flag = cnpchangPointParam.flag;
			LuaDLL.lua_pushboolean(L, flag);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index flag on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// The field is typed object, so it is pushed with the general ToLua.Push, which chooses the
	/// Lua form from the runtime value instead of from a fixed type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_obj(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.CNPCHangPointParam cnpchangPointParam = (Tower.CNPCHangPointParam)obj;
			object value = cnpchangPointParam.obj;
			ToLua.Push(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index obj on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same getter pattern as npcEntityId, for an int field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_title(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.CNPCHangPointParam cnpchangPointParam = (Tower.CNPCHangPointParam)obj;
			int title = cnpchangPointParam.title;
			LuaDLL.lua_pushinteger(L, title);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index title on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same getter pattern, for an int field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_vip(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.CNPCHangPointParam cnpchangPointParam = (Tower.CNPCHangPointParam)obj;
			int vip = cnpchangPointParam.vip;
			LuaDLL.lua_pushinteger(L, vip);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index vip on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// This is the setter pattern that every set_ callback below repeats. Position 1 is the
	/// instance and position 2 is the new value, and the result is 0 because nothing is pushed.
	/// Position 2 is read before the assignment, so with a nil self the value check still runs
	/// first, and only the field write throws, which gives the nil-value message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_npcEntityId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.CNPCHangPointParam cnpchangPointParam = (Tower.CNPCHangPointParam)obj;
			// luaL_checknumber returns a double, and the int cast drops any fraction toward zero,
			// so writing 3.9 stores 3 and -3.9 stores -3.
			int npcEntityId = (int)LuaDLL.luaL_checknumber(L, 2);
			cnpchangPointParam.npcEntityId = npcEntityId;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index npcEntityId on a nil value" : e.Message);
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
			Tower.CNPCHangPointParam cnpchangPointParam = (Tower.CNPCHangPointParam)obj;
			// Same truncating int conversion as npcEntityId: 7.5 is stored as 7.
			int spawerId = (int)LuaDLL.luaL_checknumber(L, 2);
			cnpchangPointParam.spawerId = spawerId;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index spawerId on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_scriptName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.CNPCHangPointParam cnpchangPointParam = (Tower.CNPCHangPointParam)obj;
			// CheckString reads position 2 as a string before the field is touched.
			string scriptName = ToLua.CheckString(L, 2);
			cnpchangPointParam.scriptName = scriptName;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index scriptName on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_wndName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.CNPCHangPointParam cnpchangPointParam = (Tower.CNPCHangPointParam)obj;
			string wndName = ToLua.CheckString(L, 2);
			cnpchangPointParam.wndName = wndName;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index wndName on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_npcName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.CNPCHangPointParam cnpchangPointParam = (Tower.CNPCHangPointParam)obj;
			string npcName = ToLua.CheckString(L, 2);
			cnpchangPointParam.npcName = npcName;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index npcName on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bangName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.CNPCHangPointParam cnpchangPointParam = (Tower.CNPCHangPointParam)obj;
			// Same string setter pattern as scriptName.
			string bangName = ToLua.CheckString(L, 2);
			cnpchangPointParam.bangName = bangName;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index bangName on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_flag(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.CNPCHangPointParam cnpchangPointParam = (Tower.CNPCHangPointParam)obj;
			// luaL_checkboolean requires position 2 to be a Lua boolean rather than accepting any
			// truthy value.
			bool flag = LuaDLL.luaL_checkboolean(L, 2);
			cnpchangPointParam.flag = flag;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index flag on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_obj(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.CNPCHangPointParam cnpchangPointParam = (Tower.CNPCHangPointParam)obj;
			// ToVarObject converts position 2 without demanding one specific type, matching the
			// object-typed field it fills.
			object value = ToLua.ToVarObject(L, 2);
			cnpchangPointParam.obj = value;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index obj on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_title(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.CNPCHangPointParam cnpchangPointParam = (Tower.CNPCHangPointParam)obj;
			// Fractions are truncated, as in the other int setters: 2.9 becomes 2.
			int title = (int)LuaDLL.luaL_checknumber(L, 2);
			cnpchangPointParam.title = title;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index title on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_vip(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.CNPCHangPointParam cnpchangPointParam = (Tower.CNPCHangPointParam)obj;
			// Same truncating int conversion: 10.5 is stored as 10.
			int vip = (int)LuaDLL.luaL_checknumber(L, 2);
			cnpchangPointParam.vip = vip;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index vip on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Calls must run in order. BeginClass opens the table for Tower.CNPCHangPointParam with object
	/// as its base, each RegFunction and RegVar adds to that open table, and EndClass closes it.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Tower.CNPCHangPointParam), typeof(object), null);
		L.RegFunction("FakeCtr", new LuaCSFunction(Tower_CNPCHangPointParamWrap.FakeCtr));
		L.RegFunction("New", new LuaCSFunction(Tower_CNPCHangPointParamWrap._CreateTower_CNPCHangPointParam));
		// Because __tostring is a metamethod name, tostring(p) in Lua reaches Lua_ToString.
		L.RegFunction("__tostring", new LuaCSFunction(Tower_CNPCHangPointParamWrap.Lua_ToString));
		// RegVar pairs a field name with its getter and setter, so reading p.npcEntityId in Lua
		// runs get_npcEntityId, and assigning to it runs set_npcEntityId.
		L.RegVar("npcEntityId", new LuaCSFunction(Tower_CNPCHangPointParamWrap.get_npcEntityId), new LuaCSFunction(Tower_CNPCHangPointParamWrap.set_npcEntityId));
		L.RegVar("spawerId", new LuaCSFunction(Tower_CNPCHangPointParamWrap.get_spawerId), new LuaCSFunction(Tower_CNPCHangPointParamWrap.set_spawerId));
		L.RegVar("scriptName", new LuaCSFunction(Tower_CNPCHangPointParamWrap.get_scriptName), new LuaCSFunction(Tower_CNPCHangPointParamWrap.set_scriptName));
		L.RegVar("wndName", new LuaCSFunction(Tower_CNPCHangPointParamWrap.get_wndName), new LuaCSFunction(Tower_CNPCHangPointParamWrap.set_wndName));
		L.RegVar("npcName", new LuaCSFunction(Tower_CNPCHangPointParamWrap.get_npcName), new LuaCSFunction(Tower_CNPCHangPointParamWrap.set_npcName));
		L.RegVar("bangName", new LuaCSFunction(Tower_CNPCHangPointParamWrap.get_bangName), new LuaCSFunction(Tower_CNPCHangPointParamWrap.set_bangName));
		L.RegVar("flag", new LuaCSFunction(Tower_CNPCHangPointParamWrap.get_flag), new LuaCSFunction(Tower_CNPCHangPointParamWrap.set_flag));
		L.RegVar("obj", new LuaCSFunction(Tower_CNPCHangPointParamWrap.get_obj), new LuaCSFunction(Tower_CNPCHangPointParamWrap.set_obj));
		L.RegVar("title", new LuaCSFunction(Tower_CNPCHangPointParamWrap.get_title), new LuaCSFunction(Tower_CNPCHangPointParamWrap.set_title));
		L.RegVar("vip", new LuaCSFunction(Tower_CNPCHangPointParamWrap.get_vip), new LuaCSFunction(Tower_CNPCHangPointParamWrap.set_vip));
		L.EndClass();
	}
}
