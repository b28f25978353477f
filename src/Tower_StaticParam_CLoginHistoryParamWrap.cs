/// <summary>
/// Exposes Tower.StaticParam.CLoginHistoryParam to Lua through the tolua runtime: Register declares
/// the class on a LuaState and binds New, __tostring and the two string fields m_reqPath and
/// m_history to the static callbacks below. Each callback reads its arguments from the Lua stack
/// behind the pointer it receives, works on the C# object and returns how many values it pushed
/// back. The Reg calls only take effect between BeginClass and EndClass, and Register has to run
/// before any Lua script uses the class.
/// </summary>
public class Tower_StaticParam_CLoginHistoryParamWrap
{
	public Tower_StaticParam_CLoginHistoryParamWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Tower.StaticParam.CLoginHistoryParam), typeof(object), null);
		L.RegFunction("New", (LuaInterface.LuaCSFunction) _CreateTower_StaticParam_CLoginHistoryParam);
		L.RegFunction("__tostring", (LuaInterface.LuaCSFunction) Lua_ToString);
		// RegVar pairs a getter with a setter, so reading obj.m_reqPath in Lua calls get_m_reqPath
		// and assigning to it calls set_m_reqPath.
		L.RegVar("m_reqPath", (LuaInterface.LuaCSFunction) get_m_reqPath, (LuaInterface.LuaCSFunction) set_m_reqPath);
		L.RegVar("m_history", (LuaInterface.LuaCSFunction) get_m_history, (LuaInterface.LuaCSFunction) set_m_history);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateTower_StaticParam_CLoginHistoryParam(System.IntPtr L)
	{
		try
		{
			int count;
			count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only a call with no arguments is accepted: CLoginHistoryParam.New() works, but
			// CLoginHistoryParam:New() passes the class table as one argument and is rejected.
			if (count == 0)
			{
				Tower.StaticParam.CLoginHistoryParam obj = new Tower.StaticParam.CLoginHistoryParam();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CLoginHistoryParam.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
	{
		// When slot 1 is nil, ToObject yields null and nil is pushed instead of a string.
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

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_m_reqPath(System.IntPtr L)
	{
		object arg0 = null;

		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			// The plain cast lets nil through as null, so the field read throws
			// NullReferenceException and the catch reports the nil-index message; a value of
			// another type fails the cast and its own message is used instead.
			Tower.StaticParam.CLoginHistoryParam obj = (Tower.StaticParam.CLoginHistoryParam)arg0;
			string ret = obj.m_reqPath;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index m_reqPath on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_m_history(System.IntPtr L)
	{
		object arg0 = null;

		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.CLoginHistoryParam obj = (Tower.StaticParam.CLoginHistoryParam)arg0;
			string ret = obj.m_history;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index m_history on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_m_reqPath(System.IntPtr L)
	{
		object arg0 = null;

		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.CLoginHistoryParam obj = (Tower.StaticParam.CLoginHistoryParam)arg0;
			// CheckString raises a Lua error if slot 2 cannot be read as a string, and the return
			// of 0 tells Lua the setter pushes no results.
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			obj.m_reqPath = arg1;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index m_reqPath on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_m_history(System.IntPtr L)
	{
		object arg0 = null;

		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			// The object is fetched before the value, so a nil object and a bad value both end in
			// the same catch, where the message depends only on whether slot 1 held an object.
			Tower.StaticParam.CLoginHistoryParam obj = (Tower.StaticParam.CLoginHistoryParam)arg0;
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			obj.m_history = arg1;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index m_history on a nil value" : e.Message);
		}
	}
}
