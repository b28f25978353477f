/*
 * Exposes the ZUIEventType enum to Lua. Register opens an enum table on the LuaState and binds
 * each member name to a getter that pushes that enum value. It also adds IntToEnum for turning a
 * Lua number into the enum. Lua scripts can read these names only after Register has run on their
 * state.
 */
using System;
using LuaInterface;

public class ZUIEventTypeWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(ZUIEventType));
		// Each member gets a null setter, so Lua can read ZUIEventType.Click and the others but
		// cannot assign to them.
		L.RegVar("Click", get_Click, null);
		L.RegVar("Enter", get_Enter, null);
		L.RegVar("Exit", get_Exit, null);
		L.RegVar("Down", get_Down, null);
		L.RegVar("Up", get_Up, null);
		L.RegVar("Drag", get_Drag, null);
		L.RegVar("EndDrag", get_EndDrag, null);
		L.RegVar("BeginDrag", get_BeginDrag, null);
		L.RegVar("Drop", get_Drop, null);
		L.RegVar("DoubleClick", get_DoubleClick, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	/// <summary>
	/// A getter takes nothing from the stack, pushes one enum value and returns 1, the count of
	/// results handed back to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Click(IntPtr L)
	{
		ToLua.Push(L, ZUIEventType.Click);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Enter(IntPtr L)
	{
		ToLua.Push(L, ZUIEventType.Enter);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Exit(IntPtr L)
	{
		ToLua.Push(L, ZUIEventType.Exit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Down(IntPtr L)
	{
		ToLua.Push(L, ZUIEventType.Down);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Up(IntPtr L)
	{
		ToLua.Push(L, ZUIEventType.Up);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Drag(IntPtr L)
	{
		ToLua.Push(L, ZUIEventType.Drag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EndDrag(IntPtr L)
	{
		ToLua.Push(L, ZUIEventType.EndDrag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BeginDrag(IntPtr L)
	{
		ToLua.Push(L, ZUIEventType.BeginDrag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Drop(IntPtr L)
	{
		ToLua.Push(L, ZUIEventType.Drop);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DoubleClick(IntPtr L)
	{
		ToLua.Push(L, ZUIEventType.DoubleClick);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// Argument 1 is read as a Lua number and cast to int, which truncates toward zero, so 2.7
		// becomes 2 and -1.5 becomes -1 before the enum cast.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		ZUIEventType o = (ZUIEventType)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
