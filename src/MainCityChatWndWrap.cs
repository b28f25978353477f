/*
 * Registers Init, the __eq metamethod and __tostring on the Lua class table of MainCityChatWnd.
 * Each callback reads its arguments from the Lua stack and returns how many values it pushed; Init
 * and __eq turn a C# exception into a Lua error through toluaL_exception.
 */
using System;
using LuaInterface;

/// <summary>
/// ToLua binding that exposes MainCityChatWnd's Init, equality and tostring to Lua.
/// </summary>
public class MainCityChatWndWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(MainCityChatWnd), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("Init", Init);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", Lua_ToString);
		L.EndClass();
	}

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			MainCityChatWnd obj = (MainCityChatWnd)ToLua.CheckObject(L, 1, typeof(MainCityChatWnd));
			obj.Init();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Uses UnityEngine.Object's equality, so a destroyed window compares equal to nil.
			bool o = arg0 == arg1;
		    LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		object obj = ToLua.ToObject(L, 1);

		// A nil argument yields nil instead of a string.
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
