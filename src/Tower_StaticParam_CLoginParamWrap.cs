/// <summary>
/// Exposes Tower.StaticParam.CLoginParam to Lua through tolua: Register binds a no-argument New,
/// __tostring and five getter/setter method pairs (channel id, user name, user id, user token and
/// extra), all of them strings. Unlike field accessors, every method here first checks the exact
/// argument count and uses CheckObject on slot 1, so scripts must call them with colon syntax; for
/// example, p:SetUserId(id) puts p in slot 1 and id in slot 2. Each callback forwards to the C#
/// method of the same name and returns the number of values it pushed.
/// </summary>
public class Tower_StaticParam_CLoginParamWrap
{
	public Tower_StaticParam_CLoginParamWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Tower.StaticParam.CLoginParam), typeof(object), null);
		L.RegFunction("GetChannelId", (LuaInterface.LuaCSFunction) GetChannelId);
		L.RegFunction("SetChannelId", (LuaInterface.LuaCSFunction) SetChannelId);
		L.RegFunction("GetUserName", (LuaInterface.LuaCSFunction) GetUserName);
		L.RegFunction("SetUserName", (LuaInterface.LuaCSFunction) SetUserName);
		L.RegFunction("GetUserId", (LuaInterface.LuaCSFunction) GetUserId);
		L.RegFunction("SetUserId", (LuaInterface.LuaCSFunction) SetUserId);
		L.RegFunction("GetUserToken", (LuaInterface.LuaCSFunction) GetUserToken);
		L.RegFunction("SetUserToken", (LuaInterface.LuaCSFunction) SetUserToken);
		L.RegFunction("SetExtra", (LuaInterface.LuaCSFunction) SetExtra);
		L.RegFunction("GetExtra", (LuaInterface.LuaCSFunction) GetExtra);
		L.RegFunction("New", (LuaInterface.LuaCSFunction) _CreateTower_StaticParam_CLoginParam);
		L.RegFunction("__tostring", (LuaInterface.LuaCSFunction) Lua_ToString);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateTower_StaticParam_CLoginParam(System.IntPtr L)
	{
		try
		{
			int count;
			count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only New() with no arguments builds an object; any argument, including the class
			// table passed by colon syntax, leads to luaL_throw.
			if (count == 0)
			{
				Tower.StaticParam.CLoginParam obj = new Tower.StaticParam.CLoginParam();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CLoginParam.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetChannelId(System.IntPtr L)
	{
		try
		{
			// CheckArgsCount(L, 1) raises a Lua error unless exactly one value, the object itself,
			// is on the stack; a dot call such as p.GetChannelId() leaves the stack empty and
			// fails here.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject raises a Lua error when slot 1 holds a value of another type, so the
			// method is never called on a foreign object.
			Tower.StaticParam.CLoginParam obj = (Tower.StaticParam.CLoginParam)LuaInterface.ToLua.CheckObject(L, 1, typeof(Tower.StaticParam.CLoginParam));
			string o = obj.GetChannelId();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			// No custom message is passed here, unlike the nil-index messages used by field
			// accessors.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetChannelId(System.IntPtr L)
	{
		try
		{
			// Setters need exactly two values, the object and the new string, so p:SetChannelId()
			// with nothing after it fails the count check.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Tower.StaticParam.CLoginParam obj = (Tower.StaticParam.CLoginParam)LuaInterface.ToLua.CheckObject(L, 1, typeof(Tower.StaticParam.CLoginParam));
			// The string is read only after the object check passes, so a bad object is reported
			// before a bad value.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.SetChannelId(arg0);
			// Returning 0 tells Lua that nothing was pushed back.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetUserName(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Tower.StaticParam.CLoginParam obj = (Tower.StaticParam.CLoginParam)LuaInterface.ToLua.CheckObject(L, 1, typeof(Tower.StaticParam.CLoginParam));
			// The user name comes back as the string the C# method returns, pushed with
			// lua_pushstring.
			string o = obj.GetUserName();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetUserName(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Tower.StaticParam.CLoginParam obj = (Tower.StaticParam.CLoginParam)LuaInterface.ToLua.CheckObject(L, 1, typeof(Tower.StaticParam.CLoginParam));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.SetUserName(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetUserId(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Tower.StaticParam.CLoginParam obj = (Tower.StaticParam.CLoginParam)LuaInterface.ToLua.CheckObject(L, 1, typeof(Tower.StaticParam.CLoginParam));
			// Like all five getters, this pushes a string, so Lua receives the user id as text and
			// not as a number.
			string o = obj.GetUserId();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetUserId(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Tower.StaticParam.CLoginParam obj = (Tower.StaticParam.CLoginParam)LuaInterface.ToLua.CheckObject(L, 1, typeof(Tower.StaticParam.CLoginParam));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.SetUserId(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetUserToken(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Tower.StaticParam.CLoginParam obj = (Tower.StaticParam.CLoginParam)LuaInterface.ToLua.CheckObject(L, 1, typeof(Tower.StaticParam.CLoginParam));
			// The token follows the same one-argument check as the other getters.
			string o = obj.GetUserToken();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetUserToken(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Tower.StaticParam.CLoginParam obj = (Tower.StaticParam.CLoginParam)LuaInterface.ToLua.CheckObject(L, 1, typeof(Tower.StaticParam.CLoginParam));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.SetUserToken(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetExtra(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Tower.StaticParam.CLoginParam obj = (Tower.StaticParam.CLoginParam)LuaInterface.ToLua.CheckObject(L, 1, typeof(Tower.StaticParam.CLoginParam));
			// SetExtra keeps the same two-argument rule as the other setters, although Register
			// lists it before GetExtra.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.SetExtra(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetExtra(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Tower.StaticParam.CLoginParam obj = (Tower.StaticParam.CLoginParam)LuaInterface.ToLua.CheckObject(L, 1, typeof(Tower.StaticParam.CLoginParam));
			// GetExtra hands Lua whatever string the C# GetExtra returns.
			string o = obj.GetExtra();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
	{
		// A nil slot 1 makes ToObject return null, and nil is pushed in place of a string.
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
