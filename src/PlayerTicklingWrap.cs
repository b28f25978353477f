/*
 * Exposes PlayerTickling to Lua as a plain object type with no Unity base. The wrapper has no New,
 * so Lua gets the object from GetInstance and then calls UploadingTickling on it with a user ID, a
 * role level and a user name. Neither callback keeps state of its own; both forward straight to
 * PlayerTickling.
 */
using System;


public class PlayerTicklingWrap
{
	public PlayerTicklingWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(PlayerTickling), typeof(object), null);
		L.RegFunction("GetInstance", new LuaInterface.LuaCSFunction(PlayerTicklingWrap.GetInstance));
		L.RegFunction("UploadingTickling", new LuaInterface.LuaCSFunction(PlayerTicklingWrap.UploadingTickling));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(PlayerTicklingWrap.Lua_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetInstance(IntPtr L)
	{
		int result;
		try
		{
			// GetInstance takes no arguments, so it must be called with a dot. A colon call passes
			// one value and fails the count check.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			PlayerTickling instance = PlayerTickling.GetInstance();
			LuaInterface.ToLua.PushObject(L, instance);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UploadingTickling(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			PlayerTickling playerTickling = (PlayerTickling)LuaInterface.ToLua.CheckObject(L, 1, typeof(PlayerTickling));
			string userID = LuaInterface.ToLua.CheckString(L, 2);
			// Lua numbers arrive as doubles, and the cast truncates toward zero, so a level of
			// 12.9 reaches UploadingTickling as 12.
			int roleLevel = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			string userName = LuaInterface.ToLua.CheckString(L, 4);
			playerTickling.UploadingTickling(userID, roleLevel, userName);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		object obj = LuaInterface.ToLua.ToObject(L, 1);
		if (obj != null)
		{
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}
		return 1;
	}
}
