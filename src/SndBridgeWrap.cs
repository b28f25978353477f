/*
 * Binds the static sound functions of SndBridge into Lua through tolua. The play adapters take the
 * sound name (and, for effects, a louder flag), call SndBridge and push the returned int back to
 * Lua. That value is what StopSnd expects to receive later. Each adapter checks its exact argument
 * count and turns any C# exception into a Lua error.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for SndBridge: background music, music and one-shot sounds, and stopping a sound by
/// the id its start returned.
/// </summary>
public class SndBridgeWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(SndBridge), typeof(System.Object), null);
		L.RegFunction("PlayBGM", PlayBGM);
		L.RegFunction("StopBGM", StopBGM);
		L.RegFunction("PlayMusic", PlayMusic);
		L.RegFunction("PlayEffect", PlayEffect);
		L.RegFunction("StopSnd", StopSnd);
		L.RegFunction("__tostring", Lua_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PlayBGM(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 1);
			string name = ToLua.CheckString(L, 1);
			int o = SndBridge.PlayBGM(name);
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StopBGM(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 0);
			SndBridge.StopBGM();
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PlayMusic(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 1);
			string name = ToLua.CheckString(L, 1);
			int o = SndBridge.PlayMusic(name);
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PlayEffect(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 2);
			string name = ToLua.CheckString(L, 1);
			// The second argument is required, since the count check already demands two, and it
			// must be a Lua boolean.
			bool louder = LuaDLL.luaL_checkboolean(L, 2);
			int o = SndBridge.PlayEffect(name, louder);
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StopSnd(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 1);
			// luaL_checknumber accepts any Lua number and the cast truncates it, so 3.9 becomes 3.
			// Ids should therefore be passed back exactly as they were returned.
			int id = (int)LuaDLL.luaL_checknumber(L, 1);
			SndBridge.StopSnd(id);
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		// Used by Lua's tostring; it pushes nil rather than failing when the first argument is not
		// a C# object.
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
}
