/*
 * Registers the static SerialBridge functions with a tolua LuaState and adapts each one to the Lua
 * C calling convention. Every adapter checks how many arguments Lua passed, reads them from the
 * stack by position, calls the matching SerialBridge method, pushes any result and returns how
 * many values it pushed. Any C# exception is turned into a Lua error by toluaL_exception rather
 * than crossing into native code. The functions take no self, so Lua must call them with a dot:
 * SerialBridge.Stop() works, while SerialBridge:Stop() adds an argument and fails the count check.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for SerialBridge: playing a cutscene (uSequencer sequence) with a Lua callback at
/// its end, stopping, pausing, resuming and seeking it, and the loading sequence.
/// </summary>
public class SerialBridgeWrap
{
	/// <summary>
	/// Each RegFunction binds a Lua-visible name to an adapter below. Names registered between
	/// BeginClass and EndClass land on the SerialBridge class table, and __tostring gives its
	/// objects a printable form.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(SerialBridge), typeof(System.Object), null);
		L.RegFunction("Play", Play);
		L.RegFunction("Stop", Stop);
		L.RegFunction("Pause", Pause);
		L.RegFunction("Resume", Resume);
		L.RegFunction("IsPlaying", IsPlaying);
		L.RegFunction("GetCurrentSerialDuration", GetCurrentSerialDuration);
		L.RegFunction("JumpToTime", JumpToTime);
		L.RegFunction("SerialLoading", SerialLoading);
		L.RegFunction("SerialLoadingWithLuaCb", SerialLoadingWithLuaCb);
		L.RegFunction("HideSerialLoading", HideSerialLoading);
		L.RegFunction("__tostring", Lua_ToString);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as called back from native Lua code, which ahead-of-time
	/// compiled builds need in order to produce a callable entry point.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Play(IntPtr L)
	{
		int returnValue;

		try
		{
			// Exactly six arguments are required: name, async flag, callback, callback parameter,
			// and the fade-in and fade-out flags. Any other count raises a Lua error.
			ToLua.CheckArgsCount(L, 6);
			string serialName = ToLua.CheckString(L, 1);
			bool async = LuaDLL.luaL_checkboolean(L, 2);
			LuaFunction func = ToLua.CheckLuaFunction(L, 3);
			// ToVarObject accepts any Lua value, so the parameter may be a table, number, nil or
			// userdata.
			object param = ToLua.ToVarObject(L, 4);
			bool fadeIn = LuaDLL.luaL_checkboolean(L, 5);
			bool fadeOut = LuaDLL.luaL_checkboolean(L, 6);
			SerialBridge.Play(serialName, async, func, param, fadeIn, fadeOut);
			return 0;
		}
		catch (Exception ex)
		{
			// Converts the exception into a Lua error; its return value goes back to Lua as the
			// adapter's result.
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Stop(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 0);
			SerialBridge.Stop();
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Pause(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 0);
			SerialBridge.Pause();
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Resume(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 0);
			SerialBridge.Resume();
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsPlaying(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 1);
			bool orResume = LuaDLL.luaL_checkboolean(L, 1);
			bool o = SerialBridge.IsPlaying(orResume);
			LuaDLL.lua_pushboolean(L, o);
			// Returns 1 because exactly one boolean is left on the stack for Lua.
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCurrentSerialDuration(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 0);
			float o = SerialBridge.GetCurrentSerialDuration();
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int JumpToTime(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 1);
			// Lua numbers arrive as double and are narrowed to float, so very fine fractions of a
			// second are rounded.
			float time = (float)LuaDLL.luaL_checknumber(L, 1);
			SerialBridge.JumpToTime(time);
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SerialLoading(IntPtr L)
	{
		int returnValue;

		try
		{
			// lua_gettop gives the argument count, which picks the overload. One argument calls
			// SerialLoading(hideUI), two also pass the name, and any other count raises a Lua
			// error.
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				bool hideUI = LuaDLL.luaL_checkboolean(L, 1);
				SerialBridge.SerialLoading(hideUI);
				return 0;
			}
			else if (count == 2)
			{
				bool hideUI = LuaDLL.luaL_checkboolean(L, 1);
				string serialName = ToLua.CheckString(L, 2);
				SerialBridge.SerialLoading(hideUI, serialName);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: SerialBridge.SerialLoading");
			}
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SerialLoadingWithLuaCb(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 4);
			bool hideUI = LuaDLL.luaL_checkboolean(L, 1);
			string serialName = ToLua.CheckString(L, 2);
			LuaFunction func = ToLua.CheckLuaFunction(L, 3);
			object param = ToLua.ToVarObject(L, 4);
			SerialBridge.SerialLoadingWithLuaCb(hideUI, serialName, func, param);
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int HideSerialLoading(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 0);
			SerialBridge.HideSerialLoading();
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
		// There is no count check and no try block here: a missing or non-object first argument
		// just yields nil instead of an error.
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
