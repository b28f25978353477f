/*
 * Registers ZUIGoingAround.EdgeFrame as a Lua enum: the read-only Cirle and Rect fields push their
 * C# values, and IntToEnum converts a Lua number into an EdgeFrame.
 */
using System;
using LuaInterface;

public class ZUIGoingAround_EdgeFrameWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(ZUIGoingAround.EdgeFrame));
		L.RegVar("Cirle", get_Cirle, null);
		L.RegVar("Rect", get_Rect, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Cirle(IntPtr L)
	{
		ToLua.Push(L, ZUIGoingAround.EdgeFrame.Cirle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Rect(IntPtr L)
	{
		ToLua.Push(L, ZUIGoingAround.EdgeFrame.Rect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// The int cast truncates the Lua number, so 1.9 becomes 1, and C# lets any int be cast to
		// the enum.
		int num = (int)LuaDLL.lua_tonumber(L, 1);
		ZUIGoingAround.EdgeFrame obj = (ZUIGoingAround.EdgeFrame)num;
		ToLua.Push(L, obj);
		return 1;
	}
}
