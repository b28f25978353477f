/// <summary>
/// Exposes the setting type to Lua scripts through tolua bindings: Register builds a Lua class with
/// a constructor, a string conversion and one read-write property named Value. Each static callback
/// reads its arguments from the Lua stack, calls into the managed object and pushes any result
/// back. The integer a callback returns is the number of values it left on the stack for Lua.
/// </summary>
public class Tower_CGameSetting_SettingWrap {
	public static void Register(LuaInterface.LuaState L) {
		L.BeginClass(typeof(Tower.CGameSetting.Setting), typeof(System.Object), null);
		L.RegFunction("New", _CreateTower_CGameSetting_Setting);
		L.RegFunction("__tostring", Lua_ToString);
		L.RegVar("Value", get_Value, set_Value);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateTower_CGameSetting_Setting(System.IntPtr L) {
		try {
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// The constructor accepts exactly three arguments: a string, a value of any type, and
			// a callback. Any other count falls through to the Lua error below.
			if (count == 3) {
				System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
				System.Object arg1 = LuaInterface.ToLua.ToVarObject(L, 2);
				Tower.CGameSetting.Setting.Fun arg2 = null;
				LuaInterface.LuaTypes funcType3 = LuaInterface.LuaDLL.lua_type(L, 3);

				// A Lua function is wrapped into the delegate type through DelegateFactory.
				// Anything else goes to CheckObject, which raises a Lua error unless the value is
				// already a delegate object of that type.
				if (funcType3 != LuaInterface.LuaTypes.LUA_TFUNCTION)  {
				 	arg2 = (Tower.CGameSetting.Setting.Fun)LuaInterface.ToLua.CheckObject(L, 3, typeof(Tower.CGameSetting.Setting.Fun));
				}
				else {
					LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 3);
					arg2 = DelegateFactory.CreateDelegate(typeof(Tower.CGameSetting.Setting.Fun), func) as Tower.CGameSetting.Setting.Fun;
				}

				Tower.CGameSetting.Setting obj = new Tower.CGameSetting.Setting(arg0, arg1, arg2);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.CGameSetting.Setting.New");
		}
		catch(System.Exception e) {
			// C# exceptions are turned into a Lua error here rather than left to propagate out of
			// the native callback.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L) {
		// There is no try block here. When slot 1 resolves to no managed object, nil is pushed
		// instead of raising an error.
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		if (obj != null) {
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		} else {
			LuaInterface.LuaDLL.lua_pushnil(L);
		}

		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Value(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);

			Tower.CGameSetting.Setting obj = (Tower.CGameSetting.Setting)o;
			System.Object ret = obj.Value;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			// If slot 1 held no object, o stays null and reading Value throws. The catch then
			// reports an index-on-nil message instead of the raw exception text.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Value on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Value(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);

			Tower.CGameSetting.Setting obj = (Tower.CGameSetting.Setting)o;
			// The new value is read as an untyped object, so a Lua value of any type is accepted.
			// The setter pushes nothing and returns 0.
			System.Object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
			obj.Value = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Value on a nil value" : e.Message);
		}
	}
}
