/// <summary>
/// Exposes the tips MonoBehaviour to Lua: a static accessor for the instance, its Awake and
/// OnDestroy methods, two display methods, and equality and string metamethods. Instance methods
/// take the component as argument 1, so each checked argument count includes it. Those calls
/// type-check and cast the receiver, convert the remaining stack values and invoke the C# method.
/// Any exception is converted into a Lua error.
/// </summary>
public class Tower_CLevelTipsWrap {
	public static void Register(LuaInterface.LuaState L) {
		L.BeginClass(typeof(Tower.CLevelTips), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("GetInstance", GetInstance);
		L.RegFunction("Awake", Awake);
		L.RegFunction("OnDestroy", OnDestroy);
		L.RegFunction("ShowTips", ShowTips);
		L.RegFunction("ShowPropertyTips", ShowPropertyTips);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", Lua_ToString);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetInstance(System.IntPtr L) {
		try {
			// GetInstance is static, so it requires an empty argument list. Whatever the C#
			// accessor returns is pushed as the single result.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			Tower.CLevelTips o = Tower.CLevelTips.GetInstance();
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Awake(System.IntPtr L) {
		try {
			// The single argument is the receiver. CheckObject raises a Lua error if it is not a
			// tips component.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Tower.CLevelTips obj = (Tower.CLevelTips)LuaInterface.ToLua.CheckObject(L, 1, typeof(Tower.CLevelTips));
			obj.Awake();
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnDestroy(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Tower.CLevelTips obj = (Tower.CLevelTips)LuaInterface.ToLua.CheckObject(L, 1, typeof(Tower.CLevelTips));
			obj.OnDestroy();
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ShowTips(System.IntPtr L) {
		try {
			// The two arguments are the receiver and the tip text. CheckString requires a string
			// in slot 2.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Tower.CLevelTips obj = (Tower.CLevelTips)LuaInterface.ToLua.CheckObject(L, 1, typeof(Tower.CLevelTips));
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.ShowTips(arg0);
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ShowPropertyTips(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			Tower.CLevelTips obj = (Tower.CLevelTips)LuaInterface.ToLua.CheckObject(L, 1, typeof(Tower.CLevelTips));
			// Both values are truncated from Lua numbers and passed in stack order. For example,
			// ShowPropertyTips(1.5, 2) passes 1 and 2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.ShowPropertyTips(arg0, arg1);
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Both operands are cast to UnityEngine.Object so that Unity's overloaded == is used,
			// which treats a destroyed object as equal to null. An operand of another type makes
			// the cast throw, and the catch reports it as a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L) {
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		if (obj != null) {
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		} else {
			LuaInterface.LuaDLL.lua_pushnil(L);
		}

		// Exactly one result is returned, either the text or nil.
		return 1;
	}
}
