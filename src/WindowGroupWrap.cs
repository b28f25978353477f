using System;
using LuaInterface;

/// <summary>
/// Lua binding for WindowGroup: layerToInt is the UILayer a window's prefab goes under.
/// </summary>
public class WindowGroupWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(WindowGroup), typeof(UnityEngine.MonoBehaviour), null);
		L.RegVar("layerToInt", get_layerToInt, null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_layerToInt(IntPtr L)
	{
		try
		{
			WindowGroup obj = (WindowGroup)ToLua.CheckObject(L, 1, typeof(WindowGroup));
			ToLua.Push(L, obj.layerToInt);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
}
