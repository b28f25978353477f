using System;
using LuaInterface;

/// <summary>
/// Lua binding for NetworkManager: Lua starts the game connection's threads with
/// NetworkManager.GetInstance():StartNetworkManager() before MessageHandle's BeginConnect, which
/// does nothing while they are stopped.
/// </summary>
public class NetworkManagerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(NetworkManager), typeof(System.Object), null);
		L.RegFunction("GetInstance", GetInstance);
		L.RegFunction("StartNetworkManager", StartNetworkManager);
		L.RegFunction("__tostring", Lua_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetInstance(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 0);
			ToLua.PushObject(L, NetworkManager.GetInstance());
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StartNetworkManager(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 1);
			NetworkManager networkManager = (NetworkManager)ToLua.CheckObject(L, 1, typeof(NetworkManager));
			networkManager.StartNetworkManager();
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
