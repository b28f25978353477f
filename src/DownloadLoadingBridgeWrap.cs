/*
 * Registers DownloadLoadingBridge with tolua: one method, a read-only Singleton field and a
 * __tostring. Each is a static callback that reads the Lua stack, calls the C# side and returns
 * how many values it pushed.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for DownloadLoadingBridge: the in-game download screen (CWndFakeLoading) confirms
/// its popups through DownloadLoadingBridge.Singleton:OnChooseYes().
/// </summary>
public class DownloadLoadingBridgeWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(DownloadLoadingBridge), typeof(System.Object), null);
		L.RegFunction("OnChooseYes", OnChooseYes);
		L.RegFunction("__tostring", Lua_ToString);
		// The null setter makes Singleton read-only from Lua.
		L.RegVar("Singleton", get_Singleton, null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnChooseYes(IntPtr L)
	{
		int returnValue;

		try
		{
			// The one argument is the bridge itself, which the colon call passes; any other count
			// raises a Lua error.
			ToLua.CheckArgsCount(L, 1);
			DownloadLoadingBridge downloadLoadingBridge = (DownloadLoadingBridge)ToLua.CheckObject(L, 1, typeof(DownloadLoadingBridge));
			downloadLoadingBridge.OnChooseYes();
			return 0;
		}
		catch (Exception ex)
		{
			// Turns the C# exception into a Lua error so it does not cross into native code.
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Singleton(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.PushObject(L, DownloadLoadingBridge.Singleton);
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
