/*
 * Exposes Tower.Global to Lua with one read-only variable that pushes the current static
 * g_eventDispatcher each time it is read.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for Tower.Global: Lua reaches the shared event dispatcher as
/// Tower.Global.g_eventDispatcher.
/// </summary>
public class Tower_GlobalWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Tower.Global), typeof(System.Object), null);
		L.RegFunction("__tostring", Lua_ToString);
		// With no setter, Lua cannot replace the dispatcher. Because the getter reads the static
		// field on every access, a dispatcher replaced in C# is seen by Lua at once.
		L.RegVar("g_eventDispatcher", get_g_eventDispatcher, null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_g_eventDispatcher(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.PushObject(L, Tower.Global.g_eventDispatcher);
			return 1;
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
