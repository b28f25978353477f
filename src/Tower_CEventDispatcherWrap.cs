using System;
using LuaInterface;

/// <summary>
/// Lua binding for Tower.CEventDispatcher. Lua subscribes with AddLuaEventListener(id, func, obj)
/// (func receives obj and the event param), drops its subscriptions with
/// RemoveEventListenerOfObj(obj) and raises events with DispatchEvent(id[, param]).
/// </summary>
public class Tower_CEventDispatcherWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Tower.CEventDispatcher), typeof(System.Object), null);
		L.RegFunction("AddLuaEventListener", AddLuaEventListener);
		L.RegFunction("RemoveEventListenerOfObj", RemoveEventListenerOfObj);
		L.RegFunction("DispatchEvent", DispatchEvent);
		L.RegFunction("__tostring", Lua_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddLuaEventListener(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 4);
			Tower.CEventDispatcher dispatcher = (Tower.CEventDispatcher)ToLua.CheckObject(L, 1, typeof(Tower.CEventDispatcher));
			// A number is accepted for the id as well as an EEventID value.
			Tower.EEventID id = (Tower.EEventID)ToLua.CheckObject(L, 2, typeof(Tower.EEventID));
			LuaFunction func = ToLua.CheckLuaFunction(L, 3);
			object callObj = ToLua.ToVarObject(L, 4);
			dispatcher.AddLuaEventListener(id, func, callObj);
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveEventListenerOfObj(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 2);
			Tower.CEventDispatcher dispatcher = (Tower.CEventDispatcher)ToLua.CheckObject(L, 1, typeof(Tower.CEventDispatcher));
			// Listeners are matched by reference, so obj must be the same C# object that was
			// passed to AddLuaEventListener.
			object callObj = ToLua.ToVarObject(L, 2);
			dispatcher.RemoveEventListenerOfObj(callObj);
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DispatchEvent(IntPtr L)
	{
		int returnValue;

		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2 || count == 3)
			{
				Tower.CEventDispatcher dispatcher = (Tower.CEventDispatcher)ToLua.CheckObject(L, 1, typeof(Tower.CEventDispatcher));
				Tower.EEventID id = (Tower.EEventID)ToLua.CheckObject(L, 2, typeof(Tower.EEventID));
				// A missing or nil param dispatches null, as the C# default does.
				Tower.IParam param = count == 3 ? (Tower.IParam)ToLua.CheckObject(L, 3, typeof(Tower.IParam)) : null;
				dispatcher.DispatchEvent(id, param);
				return 0;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to method: Tower.CEventDispatcher.DispatchEvent");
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
