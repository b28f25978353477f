/*
 * Exposes the GameRoleInfo data class to Lua through tolua. Lua can construct an instance, convert
 * it to text, and read or write its ten string fields as if they were plain table fields. Register
 * binds each Lua field name to a getter and a setter callback. Those callbacks take the receiver
 * from stack slot 1, and setters take the new value from slot 2. Every field crosses the boundary
 * as a Lua string, including ones whose names suggest numbers or times. Failures in the
 * constructor, ToString and the accessors are converted into Lua errors instead of escaping as C#
 * exceptions.
 */
using System;
using LuaInterface;

public class GameRoleInfoWrap
{
	public GameRoleInfoWrap()
	{
	}

	/// <summary>
	/// Registers the class with object as its base, so no inherited C# members are exposed to Lua.
	/// "New" is the Lua-side constructor. The Lua-facing names must match the GameRoleInfo field
	/// names only by convention, because each accessor reads or writes its field explicitly.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(GameRoleInfo), typeof(object), null);
		L.RegFunction("ToString", ToString);
		L.RegFunction("New", _CreateGameRoleInfo);
		L.RegFunction("__tostring", Lua_ToString);
		// Each RegVar pair makes obj.serverName in Lua call get_serverName when read and
		// set_serverName when assigned. The same applies to the other nine fields.
		L.RegVar("serverName", get_serverName, set_serverName);
		L.RegVar("serverID", get_serverID, set_serverID);
		L.RegVar("gameRoleName", get_gameRoleName, set_gameRoleName);
		L.RegVar("gameRoleID", get_gameRoleID, set_gameRoleID);
		L.RegVar("gameRoleBalance", get_gameRoleBalance, set_gameRoleBalance);
		L.RegVar("vipLevel", get_vipLevel, set_vipLevel);
		L.RegVar("gameRoleLevel", get_gameRoleLevel, set_gameRoleLevel);
		L.RegVar("partyName", get_partyName, set_partyName);
		L.RegVar("roleCreateTime", get_roleCreateTime, set_roleCreateTime);
		L.RegVar("type", get_type, set_type);
		L.EndClass();
	}

	/// <summary>
	/// Accepts only a call with no arguments. GameRoleInfo.New() returns one new object, while
	/// GameRoleInfo.New("x") leaves one item on the stack and raises "invalid arguments to ctor
	/// method".
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateGameRoleInfo(IntPtr L)
	{
		int returnValue;

		try
		{
			int num = LuaDLL.lua_gettop(L);

			// lua_gettop counts every value on the stack, so here 0 means the caller passed
			// nothing at all.
			if (num == 0)
			{
				GameRoleInfo gameRoleInfo = new GameRoleInfo();
				ToLua.PushObject(L, gameRoleInfo);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: GameRoleInfo.New");
			}
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	/// <summary>
	/// Explicit method form of ToString. It requires exactly one argument of type GameRoleInfo,
	/// whereas the __tostring metamethod below accepts any object or nil.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ToString(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 1);
			GameRoleInfo gameRoleInfo = (GameRoleInfo)ToLua.CheckObject(L, 1, typeof(GameRoleInfo));
			string s = gameRoleInfo.ToString();
			LuaDLL.lua_pushstring(L, s);
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	/// <summary>
	/// Backs Lua's tostring() on these objects. It calls the C# ToString on whatever is in slot 1
	/// and returns nil rather than raising an error when the slot holds nothing.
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
	/// All ten getters follow this pattern. They do not check the argument count and cast slot 1
	/// directly. A null receiver survives the cast, then fails on the field access, which is
	/// reported with the Lua-style nil message below. A non-null object of another type fails the
	/// cast instead, and that exception's own message is reported.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_serverName(IntPtr L)
	{
		object obj = null;

		int returnValue;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GameRoleInfo gameRoleInfo = (GameRoleInfo)obj;
			string serverName = gameRoleInfo.serverName;
			LuaDLL.lua_pushstring(L, serverName);
			return 1;
		}
		catch (Exception ex)
		{
			// obj is declared outside the try so that the catch can tell a nil receiver from a
			// wrong-typed one and choose the message.
			returnValue = LuaDLL.toluaL_exception(L, ex, (obj == null) ? "attempt to index serverName on a nil value" : ex.Message);
		}

		return returnValue;
	}

	/// <summary>
	/// The field is a string, so Lua receives a string value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_serverID(IntPtr L)
	{
		object obj = null;

		int returnValue;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GameRoleInfo gameRoleInfo = (GameRoleInfo)obj;
			string serverID = gameRoleInfo.serverID;
			LuaDLL.lua_pushstring(L, serverID);
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, (obj == null) ? "attempt to index serverID on a nil value" : ex.Message);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gameRoleName(IntPtr L)
	{
		object obj = null;

		int returnValue;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GameRoleInfo gameRoleInfo = (GameRoleInfo)obj;
			string gameRoleName = gameRoleInfo.gameRoleName;
			LuaDLL.lua_pushstring(L, gameRoleName);
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, (obj == null) ? "attempt to index gameRoleName on a nil value" : ex.Message);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gameRoleID(IntPtr L)
	{
		object obj = null;

		int returnValue;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GameRoleInfo gameRoleInfo = (GameRoleInfo)obj;
			string gameRoleID = gameRoleInfo.gameRoleID;
			LuaDLL.lua_pushstring(L, gameRoleID);
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, (obj == null) ? "attempt to index gameRoleID on a nil value" : ex.Message);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gameRoleBalance(IntPtr L)
	{
		object obj = null;

		int returnValue;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GameRoleInfo gameRoleInfo = (GameRoleInfo)obj;
			// The balance is pushed as a Lua string, not a number, so Lua code doing arithmetic on
			// it relies on Lua's string-to-number coercion.
			string gameRoleBalance = gameRoleInfo.gameRoleBalance;
			LuaDLL.lua_pushstring(L, gameRoleBalance);
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, (obj == null) ? "attempt to index gameRoleBalance on a nil value" : ex.Message);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_vipLevel(IntPtr L)
	{
		object obj = null;

		int returnValue;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GameRoleInfo gameRoleInfo = (GameRoleInfo)obj;
			// The level is held and pushed as a string, matching every other field of this class.
			string vipLevel = gameRoleInfo.vipLevel;
			LuaDLL.lua_pushstring(L, vipLevel);
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, (obj == null) ? "attempt to index vipLevel on a nil value" : ex.Message);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gameRoleLevel(IntPtr L)
	{
		object obj = null;

		int returnValue;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GameRoleInfo gameRoleInfo = (GameRoleInfo)obj;
			string gameRoleLevel = gameRoleInfo.gameRoleLevel;
			LuaDLL.lua_pushstring(L, gameRoleLevel);
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, (obj == null) ? "attempt to index gameRoleLevel on a nil value" : ex.Message);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_partyName(IntPtr L)
	{
		object obj = null;

		int returnValue;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GameRoleInfo gameRoleInfo = (GameRoleInfo)obj;
			string partyName = gameRoleInfo.partyName;
			LuaDLL.lua_pushstring(L, partyName);
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, (obj == null) ? "attempt to index partyName on a nil value" : ex.Message);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_roleCreateTime(IntPtr L)
	{
		object obj = null;

		int returnValue;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GameRoleInfo gameRoleInfo = (GameRoleInfo)obj;
			// The creation time is passed through as an unparsed string, and no conversion happens
			// on either side.
			string roleCreateTime = gameRoleInfo.roleCreateTime;
			LuaDLL.lua_pushstring(L, roleCreateTime);
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, (obj == null) ? "attempt to index roleCreateTime on a nil value" : ex.Message);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_type(IntPtr L)
	{
		object obj = null;

		int returnValue;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GameRoleInfo gameRoleInfo = (GameRoleInfo)obj;
			string @type = gameRoleInfo.type;
			LuaDLL.lua_pushstring(L, @type);
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, (obj == null) ? "attempt to index type on a nil value" : ex.Message);
		}

		return returnValue;
	}

	/// <summary>
	/// All ten setters follow this pattern. The receiver comes from slot 1 and the new value from
	/// slot 2. The value must pass ToLua.CheckString, and the setter returns 0 because nothing is
	/// pushed back. Lua's assignment syntax obj.serverName = v supplies the object and value in
	/// that order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_serverName(IntPtr L)
	{
		object obj = null;

		int returnValue;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GameRoleInfo gameRoleInfo = (GameRoleInfo)obj;
			// The receiver is cast before the value is checked. If the receiver is nil but the
			// value is valid, the failure comes from the assignment and is reported with the
			// nil-index message.
			string text = ToLua.CheckString(L, 2);
			gameRoleInfo.serverName = text;
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, (obj == null) ? "attempt to index serverName on a nil value" : ex.Message);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_serverID(IntPtr L)
	{
		object obj = null;

		int returnValue;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GameRoleInfo gameRoleInfo = (GameRoleInfo)obj;
			string text = ToLua.CheckString(L, 2);
			gameRoleInfo.serverID = text;
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, (obj == null) ? "attempt to index serverID on a nil value" : ex.Message);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gameRoleName(IntPtr L)
	{
		object obj = null;

		int returnValue;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GameRoleInfo gameRoleInfo = (GameRoleInfo)obj;
			string text = ToLua.CheckString(L, 2);
			gameRoleInfo.gameRoleName = text;
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, (obj == null) ? "attempt to index gameRoleName on a nil value" : ex.Message);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gameRoleID(IntPtr L)
	{
		object obj = null;

		int returnValue;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GameRoleInfo gameRoleInfo = (GameRoleInfo)obj;
			// The ID is stored as a string, and Lua numbers are accepted only as far as
			// CheckString accepts them.
			string text = ToLua.CheckString(L, 2);
			gameRoleInfo.gameRoleID = text;
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, (obj == null) ? "attempt to index gameRoleID on a nil value" : ex.Message);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gameRoleBalance(IntPtr L)
	{
		object obj = null;

		int returnValue;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GameRoleInfo gameRoleInfo = (GameRoleInfo)obj;
			string text = ToLua.CheckString(L, 2);
			gameRoleInfo.gameRoleBalance = text;
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, (obj == null) ? "attempt to index gameRoleBalance on a nil value" : ex.Message);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_vipLevel(IntPtr L)
	{
		object obj = null;

		int returnValue;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GameRoleInfo gameRoleInfo = (GameRoleInfo)obj;
			string text = ToLua.CheckString(L, 2);
			gameRoleInfo.vipLevel = text;
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, (obj == null) ? "attempt to index vipLevel on a nil value" : ex.Message);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gameRoleLevel(IntPtr L)
	{
		object obj = null;

		int returnValue;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GameRoleInfo gameRoleInfo = (GameRoleInfo)obj;
			string text = ToLua.CheckString(L, 2);
			gameRoleInfo.gameRoleLevel = text;
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, (obj == null) ? "attempt to index gameRoleLevel on a nil value" : ex.Message);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_partyName(IntPtr L)
	{
		object obj = null;

		int returnValue;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GameRoleInfo gameRoleInfo = (GameRoleInfo)obj;
			string text = ToLua.CheckString(L, 2);
			gameRoleInfo.partyName = text;
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, (obj == null) ? "attempt to index partyName on a nil value" : ex.Message);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_roleCreateTime(IntPtr L)
	{
		object obj = null;

		int returnValue;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GameRoleInfo gameRoleInfo = (GameRoleInfo)obj;
			string text = ToLua.CheckString(L, 2);
			gameRoleInfo.roleCreateTime = text;
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, (obj == null) ? "attempt to index roleCreateTime on a nil value" : ex.Message);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_type(IntPtr L)
	{
		object obj = null;

		int returnValue;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GameRoleInfo gameRoleInfo = (GameRoleInfo)obj;
			string text = ToLua.CheckString(L, 2);
			gameRoleInfo.type = text;
			return 0;
		}
		catch (Exception ex)
		{
			// Uses the same message rule as the getters, so read and write errors on a nil object
			// read alike.
			returnValue = LuaDLL.toluaL_exception(L, ex, (obj == null) ? "attempt to index type on a nil value" : ex.Message);
		}

		return returnValue;
	}
}
