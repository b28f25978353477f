/*
 * Registers NetworkManager with tolua so Lua can fetch the instance and send a message id with a
 * byte array. Each callback checks its Lua arguments, calls into NetworkManager and returns how
 * many values it pushed. Any managed exception is turned into a Lua error through
 * toluaL_exception.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for NetworkManager: Lua sends its requests (login, character list...) with
/// NetworkManager.GetInstance():SendToGame(id, bytes), the bytes as a Lua string.
/// </summary>
public class NetworkManagerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(NetworkManager), typeof(System.Object), null);
		L.RegFunction("GetInstance", GetInstance);
		L.RegFunction("SendToGame", SendToGame);
		L.RegFunction("__tostring", Lua_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetInstance(IntPtr L)
	{
		int returnValue;

		try
		{
			// Zero arguments are required, so Lua must call NetworkManager.GetInstance() with a
			// dot; the colon form passes the class as an extra argument and fails this check.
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
	private static int SendToGame(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 3);
			NetworkManager networkManager = (NetworkManager)ToLua.CheckObject(L, 1, typeof(NetworkManager));
			// luaL_checknumber returns a double and the cast truncates it, so 1032101.9 becomes
			// 1032101.
			int msgId = (int)LuaDLL.luaL_checknumber(L, 2);
			byte[] content = (byte[])ToLua.CheckObject(L, 3, typeof(byte[]));
			networkManager.SendToGame(msgId, content);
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
