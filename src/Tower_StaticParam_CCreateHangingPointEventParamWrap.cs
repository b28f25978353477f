/*
 * Exposes CCreateHangingPointEventParam to Lua through tolua: Register binds a constructor, a
 * __tostring handler and a getter/setter pair for each public field. Every callback reads its
 * target object from Lua stack slot 1, and setters take the new value from slot 2. The integer
 * each callback returns tells Lua how many results it pushed. Exceptions are caught and turned
 * into Lua errors, with a nil-target message when slot 1 held no object. Register must run on a
 * LuaState before scripts call New or touch the fields.
 */
using System;
using LuaInterface;
using static Tower.StaticParam;

public class Tower_StaticParam_CCreateHangingPointEventParamWrap
{
	/// <summary>
	/// The string keys passed to RegFunction and RegVar are the names Lua scripts use, so they must
	/// keep matching those scripts whatever the C# members are called.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Opens the class table with object as its base type; each registration up to EndClass
		// attaches to it, so EndClass must come last.
		L.BeginClass(typeof(CCreateHangingPointEventParam), typeof(object), null);
		L.RegFunction("New", _CreateTower_StaticParam_CCreateHangingPointEventParam);
		L.RegFunction("__tostring", Lua_ToString);
		L.RegVar("m_role", get_m_role, set_m_role);
		L.RegVar("m_name", get_m_name, set_m_name);
		L.RegVar("m_goodEvilState", get_m_goodEvilState, set_m_goodEvilState);
		L.RegVar("m_attackSign", get_m_attackSign, set_m_attackSign);
		L.RegVar("m_isShowHp", get_m_isShowHp, set_m_isShowHp);
		L.RegVar("m_HasOwnBoss", get_m_HasOwnBoss, set_m_HasOwnBoss);
		L.RegVar("m_GuildName", get_m_GuildName, set_m_GuildName);
		L.RegVar("m_GuildJob", get_m_GuildJob, set_m_GuildJob);
		L.RegVar("m_partName", get_m_partName, set_m_partName);
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks the static method as callable from native Lua code, which
	/// ahead-of-time compiled builds need for these callbacks.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateTower_StaticParam_CCreateHangingPointEventParam(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments passed to New; only the no-argument call
			// builds an object, so New(x) falls through to the Lua error below.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				CCreateHangingPointEventParam obj = new CCreateHangingPointEventParam();
				// The new object is pushed onto the Lua stack and 1 is returned as the count of
				// results.
				ToLua.PushObject(L, obj);
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CCreateHangingPointEventParam.New");
		}
		catch (Exception e)
		{
			// Any managed exception is turned into a Lua error here, with no custom message.
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// Unlike the field accessors, this has no try block; when slot 1 does not resolve to an
		// object it returns nil instead of raising an error.
		object obj = ToLua.ToObject(L, 1);

		if (obj != null)
		{
			// The class declares no ToString override, so object.ToString yields its full type
			// name.
			LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaDLL.lua_pushnil(L);
		}

		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_role(IntPtr L)
	{
		// o is declared outside the try block so the catch can tell a nil target apart from other
		// failures.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// If slot 1 is nil, o is null and the cast succeeds, so reading the field throws; if
			// slot 1 holds another type, the cast itself throws InvalidCastException.
			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;
			Tower.CPlayer ret = obj.m_role;
			ToLua.PushObject(L, ret);
			// Returns 1 because exactly one value, the field, was pushed.
			return 1;
		}
		catch (Exception e)
		{
			// Example: calling the getter on nil reports "attempt to index m_role on a nil value",
			// while a wrongly typed object reports the cast exception's own message; every
			// accessor below follows this pattern.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_role on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_name(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;
			// m_name starts as null, so it stays null here until a script or C# code assigns it.
			string ret = obj.m_name;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_name on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_goodEvilState(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;
			Tower.CPlayer.EGoodEvilState ret = obj.m_goodEvilState;
			// Casting to Enum boxes the value so that the Enum overload of ToLua.Push is chosen
			// for the state.
			ToLua.Push(L, (Enum)ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_goodEvilState on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_attackSign(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;
			// Bool fields are pushed as Lua booleans, so scripts can test them directly.
			bool ret = obj.m_attackSign;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_attackSign on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_isShowHp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;
			bool ret = obj.m_isShowHp;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_isShowHp on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_HasOwnBoss(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;
			bool ret = obj.m_HasOwnBoss;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_HasOwnBoss on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_GuildName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;
			string ret = obj.m_GuildName;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_GuildName on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_GuildJob(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;
			// m_GuildJob defaults to 0, so an object that was never assigned a job yields 0 here.
			int ret = obj.m_GuildJob;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_GuildJob on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_partName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;
			// Unless overwritten, this returns the default part name set in the class definition.
			string ret = obj.m_partName;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_partName on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_role(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;
			// CheckObject validates argument 2 against CPlayer and raises a Lua error otherwise;
			// the cast then only narrows the returned object.
			Tower.CPlayer value = (Tower.CPlayer)ToLua.CheckObject(L, 2, typeof(Tower.CPlayer));
			obj.m_role = value;
			// Returns 0 because a setter leaves no results for Lua.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_role on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_name(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;
			string value = ToLua.CheckString(L, 2);
			obj.m_name = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_name on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_goodEvilState(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;
			// The enum value is read through CheckObject against the enum type and then unboxed by
			// the cast.
			Tower.CPlayer.EGoodEvilState value = (Tower.CPlayer.EGoodEvilState)ToLua.CheckObject(L, 2, typeof(Tower.CPlayer.EGoodEvilState));
			obj.m_goodEvilState = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_goodEvilState on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_attackSign(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;
			// The boolean check runs before the assignment, so if it fails the exception skips the
			// store and the old flag stays in place.
			bool value = LuaDLL.luaL_checkboolean(L, 2);
			obj.m_attackSign = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_attackSign on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_isShowHp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;
			bool value = LuaDLL.luaL_checkboolean(L, 2);
			obj.m_isShowHp = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_isShowHp on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_HasOwnBoss(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;
			bool value = LuaDLL.luaL_checkboolean(L, 2);
			obj.m_HasOwnBoss = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_HasOwnBoss on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_GuildName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;
			// A failed string check throws before the assignment, leaving m_GuildName unchanged.
			string value = ToLua.CheckString(L, 2);
			obj.m_GuildName = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_GuildName on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_GuildJob(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;
			// Lua numbers arrive as double and the cast truncates toward zero: 3.9 stores 3 and
			// -2.7 stores -2.
			int value = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.m_GuildJob = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_GuildJob on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_partName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;
			// The check only ensures a string is passed; the part name is stored without any
			// further validation.
			string value = ToLua.CheckString(L, 2);
			obj.m_partName = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_partName on a nil value" : e.Message);
		}
	}
}
