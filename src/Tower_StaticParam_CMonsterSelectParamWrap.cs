/// <summary>
/// Exposes Tower.StaticParam.CMonsterSelectParam to Lua through tolua: Register binds a no-argument
/// New, __tostring and two fields, the integer m_MonsterEntId and the boolean isGlobal, each as a
/// getter/setter pair reached by field access in Lua. Getters cast slot 1 to the class and push the
/// field, while setters also read slot 2 and then store it. Any exception becomes a Lua error,
/// using a nil-index message when slot 1 held nothing.
/// </summary>
public class Tower_StaticParam_CMonsterSelectParamWrap
{
	public Tower_StaticParam_CMonsterSelectParamWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Tower.StaticParam.CMonsterSelectParam), typeof(object), null);
		L.RegFunction("New", (LuaInterface.LuaCSFunction) _CreateTower_StaticParam_CMonsterSelectParam);
		L.RegFunction("__tostring", (LuaInterface.LuaCSFunction) Lua_ToString);
		L.RegVar("m_MonsterEntId", (LuaInterface.LuaCSFunction) get_m_MonsterEntId, (LuaInterface.LuaCSFunction) set_m_MonsterEntId);
		L.RegVar("isGlobal", (LuaInterface.LuaCSFunction) get_isGlobal, (LuaInterface.LuaCSFunction) set_isGlobal);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateTower_StaticParam_CMonsterSelectParam(System.IntPtr L)
	{
		try
		{
			int count;
			count = LuaInterface.LuaDLL.lua_gettop(L);

			// Any argument at all, including the class table passed by MonsterSelect:New(), makes
			// construction fail with luaL_throw.
			if (count == 0)
			{
				Tower.StaticParam.CMonsterSelectParam obj = new Tower.StaticParam.CMonsterSelectParam();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CMonsterSelectParam.New");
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
		// Nil in slot 1 makes this push nil rather than a string.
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
	private static int get_m_MonsterEntId(System.IntPtr L)
	{
		object arg0 = null;

		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			// Nil casts to null and the field read throws, so the catch can tell a nil object
			// apart from a wrong type by checking arg0.
			Tower.StaticParam.CMonsterSelectParam obj = (Tower.StaticParam.CMonsterSelectParam)arg0;
			int ret = obj.m_MonsterEntId;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index m_MonsterEntId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_isGlobal(System.IntPtr L)
	{
		object arg0 = null;

		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.CMonsterSelectParam obj = (Tower.StaticParam.CMonsterSelectParam)arg0;
			bool ret = obj.isGlobal;
			// isGlobal reaches Lua as a real boolean, not as 0 or 1.
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index isGlobal on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_m_MonsterEntId(System.IntPtr L)
	{
		object arg0 = null;

		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.CMonsterSelectParam obj = (Tower.StaticParam.CMonsterSelectParam)arg0;
			// The Lua number is truncated toward zero, so 12.8 stores entity id 12.
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.m_MonsterEntId = arg1;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index m_MonsterEntId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_isGlobal(System.IntPtr L)
	{
		object arg0 = null;

		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.CMonsterSelectParam obj = (Tower.StaticParam.CMonsterSelectParam)arg0;
			// The object is fetched before luaL_checkboolean reads slot 2, so a nil object and a
			// bad value fall into the same catch, where the message depends only on whether slot 1
			// held an object.
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.isGlobal = arg1;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index isGlobal on a nil value" : e.Message);
		}
	}
}
