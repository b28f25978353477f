using System;
using LuaInterface;

/// <summary>
/// Lua binding for WindowManager: reading Singleton builds the UI root ([GlobalUI_Root] with its
/// canvas and layers) that HangPointManager and CJoystick find by path; AddToLayer puts a window
/// under its layer; canvasScaler is the root canvas's scaler that windows are started with.
/// </summary>
public class WindowManagerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(WindowManager), typeof(System.Object), null);
		L.RegFunction("AddToLayer", AddToLayer);
		L.RegFunction("__tostring", Lua_ToString);
		L.RegVar("Singleton", get_Singleton, null);
		L.RegVar("canvasScaler", get_canvasScaler, null);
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
	private static int get_canvasScaler(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			WindowManager o = (WindowManager)obj;
			ToLua.PushObject(L, o.canvasScaler);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index canvasScaler on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddToLayer(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			WindowManager obj = (WindowManager)ToLua.CheckObject(L, 1, typeof(WindowManager));
			UILayer arg0 = (UILayer)ToLua.CheckObject(L, 2, typeof(UILayer));
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 3, typeof(UnityEngine.GameObject));
			obj.AddToLayer(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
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
