/*
 * Exposes the StartUpLuaBridge instance and its two choice methods to Lua through tolua. Singleton
 * is a read-only variable whose getter pushes the current C# instance on every read. The two
 * methods are instance methods, so Lua passes that instance as the first argument with a colon
 * call.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for StartUpLuaBridge: the startup screen answers its popups through
/// StartUpLuaBridge.Singleton:OnChooseYes() and :OnChooseNo().
/// </summary>
public class StartUpLuaBridgeWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(StartUpLuaBridge), typeof(System.Object), null);
		L.RegFunction("OnChooseYes", OnChooseYes);
		L.RegFunction("OnChooseNo", OnChooseNo);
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
			ToLua.CheckArgsCount(L, 1);
			// CheckArgsCount wants exactly the instance, so a dot call without it fails.
			// CheckObject then rejects anything that is not a StartUpLuaBridge.
			StartUpLuaBridge startUpLuaBridge = (StartUpLuaBridge)ToLua.CheckObject(L, 1, typeof(StartUpLuaBridge));
			startUpLuaBridge.OnChooseYes();
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnChooseNo(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 1);
			StartUpLuaBridge startUpLuaBridge = (StartUpLuaBridge)ToLua.CheckObject(L, 1, typeof(StartUpLuaBridge));
			startUpLuaBridge.OnChooseNo();
			return 0;
		}
		catch (Exception ex)
		{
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
			// If Singleton is still null, Lua receives nil.
			ToLua.PushObject(L, StartUpLuaBridge.Singleton);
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
