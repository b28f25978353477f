/*
 * Binds PingWnd to Lua as a MonoBehaviour subclass with Init, Close, equality and string
 * conversion. Each callback checks the stack, calls the matching PingWnd member and returns the
 * number of values it pushed: zero for Init and Close, one for the metamethods. Exceptions become
 * Lua errors through toluaL_exception.
 */
using System;


public class PingWndWrap
{
	public PingWndWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(PingWnd), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("Init", new LuaInterface.LuaCSFunction(PingWndWrap.Init));
		L.RegFunction("Close", new LuaInterface.LuaCSFunction(PingWndWrap.Close));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(PingWndWrap.op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(PingWndWrap.Lua_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		int result;
		try
		{
			// Only self is expected. An extra argument fails the count check; it is not silently
			// ignored.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			PingWnd pingWnd = (PingWnd)LuaInterface.ToLua.CheckObject(L, 1, typeof(PingWnd));
			pingWnd.Init();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Close(IntPtr L)
	{
		int result;
		try
		{
			// Close is checked the same way as Init: the window is the only argument, and nothing
			// is returned to Lua.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			PingWnd pingWnd = (PingWnd)LuaInterface.ToLua.CheckObject(L, 1, typeof(PingWnd));
			pingWnd.Close();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object lhs = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// This uses Unity's overloaded equality, so a destroyed window equals nil. An operand
			// that is not a Unity object fails the cast above and raises a Lua error.
			bool b = lhs == rhs;
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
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
