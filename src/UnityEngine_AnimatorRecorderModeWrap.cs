/*
 * Exposes the AnimatorRecorderMode enum to Lua: Register builds an enum table with three read-only
 * values and IntToEnum, each backed by a callback that pushes one value and returns 1, the count
 * of Lua results.
 */
using UnityEngine;
using System;
using LuaInterface;
public class UnityEngine_AnimatorRecorderModeWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(AnimatorRecorderMode));
		L.RegVar("Offline", get_Offline, null);
		L.RegVar("Playback", get_Playback, null);
		L.RegVar("Record", get_Record, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Offline(IntPtr L)
	{
		ToLua.Push(L, AnimatorRecorderMode.Offline);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Playback(IntPtr L)
	{
		ToLua.Push(L, AnimatorRecorderMode.Playback);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Record(IntPtr L)
	{
		ToLua.Push(L, AnimatorRecorderMode.Record);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// The cast truncates toward zero, so 1.9 gives 1, and integers outside the named values
		// still pass through as enum values.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		AnimatorRecorderMode o = (AnimatorRecorderMode)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
