/// <summary>
/// Exposes Tower.StaticParam.CMiniMapParam to Lua through tolua: Register binds a no-argument New,
/// __tostring and two integer fields, entityID and entityType, each as a getter/setter pair that
/// Lua reaches by plain field access. The getters push the int with lua_pushinteger, and the
/// setters read a Lua number and truncate it to int. Field access casts slot 1 directly, without a
/// type check, and any failure becomes a Lua error, with a nil-index message when the object is
/// nil.
/// </summary>
public class Tower_StaticParam_CMiniMapParamWrap
{
	public Tower_StaticParam_CMiniMapParamWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Tower.StaticParam.CMiniMapParam), typeof(object), null);
		L.RegFunction("New", (LuaInterface.LuaCSFunction) _CreateTower_StaticParam_CMiniMapParam);
		L.RegFunction("__tostring", (LuaInterface.LuaCSFunction) Lua_ToString);
		L.RegVar("entityID", (LuaInterface.LuaCSFunction) get_entityID, (LuaInterface.LuaCSFunction) set_entityID);
		L.RegVar("entityType", (LuaInterface.LuaCSFunction) get_entityType, (LuaInterface.LuaCSFunction) set_entityType);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateTower_StaticParam_CMiniMapParam(System.IntPtr L)
	{
		try
		{
			int count;
			count = LuaInterface.LuaDLL.lua_gettop(L);

			// Zero arguments are required, so Lua must call CMiniMapParam.New() with a dot.
			if (count == 0)
			{
				Tower.StaticParam.CMiniMapParam obj = new Tower.StaticParam.CMiniMapParam();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CMiniMapParam.New");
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
		// Nil in slot 1 gives null here, so __tostring returns nil.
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
	private static int get_entityID(System.IntPtr L)
	{
		object arg0 = null;

		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			// Nil casts to null and the field read throws NullReferenceException, which the catch
			// turns into "attempt to index entityID on a nil value"; a wrong type throws
			// InvalidCastException and that exception's message is used.
			Tower.StaticParam.CMiniMapParam obj = (Tower.StaticParam.CMiniMapParam)arg0;
			int ret = obj.entityID;
			// The int is pushed as a Lua integer.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index entityID on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_entityType(System.IntPtr L)
	{
		object arg0 = null;

		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.CMiniMapParam obj = (Tower.StaticParam.CMiniMapParam)arg0;
			int ret = obj.entityType;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index entityType on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_entityID(System.IntPtr L)
	{
		object arg0 = null;

		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.CMiniMapParam obj = (Tower.StaticParam.CMiniMapParam)arg0;
			// luaL_checknumber raises a Lua error for a value that is not a number and returns a
			// double; the cast drops any fraction toward zero, so 3.9 stores 3 and -2.5 stores -2.
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.entityID = arg1;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index entityID on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_entityType(System.IntPtr L)
	{
		object arg0 = null;

		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.CMiniMapParam obj = (Tower.StaticParam.CMiniMapParam)arg0;
			// entityType goes through the same double-to-int conversion, so 1.0 and 1.5 both store
			// 1.
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.entityType = arg1;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index entityType on a nil value" : e.Message);
		}
	}
}
