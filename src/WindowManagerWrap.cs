using System;
using LuaInterface;

/// <summary>
/// Lua binding for WindowManager: reading Singleton builds the UI root ([GlobalUI_Root] with its
/// canvas and layers) that HangPointManager and CJoystick find by path.
/// </summary>
public class WindowManagerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(WindowManager), typeof(System.Object), null);
		L.RegFunction("__tostring", Lua_ToString);
		L.RegVar("Singleton", get_Singleton, null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Singleton(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.PushObject(L, WindowManager.Singleton);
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
