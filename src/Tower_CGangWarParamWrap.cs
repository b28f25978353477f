/// <summary>
/// Binds the gang-war parameter type to Lua as a class derived from the AI parameter type. It
/// offers a no-argument constructor, string conversion and four read-write fields: a Vector3
/// position and three integers. Getters push the current field value from the object in stack slot
/// 1. Setters convert stack slot 2, store it on that object and return no results. Every getter and
/// setter wraps its work in a try block, so a bad receiver or value surfaces as a Lua error naming
/// the field.
/// </summary>
public class Tower_CGangWarParamWrap {
	public static void Register(LuaInterface.LuaState L) {
		L.BeginClass(typeof(Tower.CGangWarParam), typeof(Tower.CNewAIParam), null);
		L.RegFunction("New", _CreateTower_CGangWarParam);
		L.RegFunction("__tostring", Lua_ToString);
		L.RegVar("targetPos", get_targetPos, set_targetPos);
		L.RegVar("state", get_state, set_state);
		L.RegVar("cloneId", get_cloneId, set_cloneId);
		L.RegVar("flagOwner", get_flagOwner, set_flagOwner);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateTower_CGangWarParam(System.IntPtr L) {
		try {
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only a call with no arguments constructs an object. Passing any argument reaches the
			// error below.
			if (count == 0) {
				Tower.CGangWarParam obj = new Tower.CGangWarParam();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.CGangWarParam.New");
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

		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_targetPos(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);

			// If slot 1 held no object, o stays null, the cast yields null and the field access
			// throws. The catch then reports indexing on nil. An object of the wrong type throws
			// from the cast and reports that exception's own message.
			Tower.CGangWarParam obj = (Tower.CGangWarParam)o;
			UnityEngine.Vector3 ret = obj.targetPos;
			// ret is a copy of the struct. Changing the pushed value in Lua therefore leaves
			// targetPos unchanged until set_targetPos is called.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index targetPos on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_state(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);

			Tower.CGangWarParam obj = (Tower.CGangWarParam)o;
			int ret = obj.state;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index state on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_cloneId(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);

			Tower.CGangWarParam obj = (Tower.CGangWarParam)o;
			int ret = obj.cloneId;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cloneId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_flagOwner(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);

			Tower.CGangWarParam obj = (Tower.CGangWarParam)o;
			int ret = obj.flagOwner;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index flagOwner on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_targetPos(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);

			Tower.CGangWarParam obj = (Tower.CGangWarParam)o;
			// ToVector3 converts the Lua value in slot 2. The whole struct is then assigned,
			// replacing all three components at once.
			UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 2);
			obj.targetPos = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index targetPos on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_state(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);

			Tower.CGangWarParam obj = (Tower.CGangWarParam)o;
			// luaL_checknumber raises a Lua error for a non-number. The cast truncates toward
			// zero, so 3.9 stores 3 and -3.9 stores -3.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.state = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index state on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_cloneId(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);

			Tower.CGangWarParam obj = (Tower.CGangWarParam)o;
			// This uses the same conversion as state, so a fractional cloneId loses its fraction
			// before it is stored.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.cloneId = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cloneId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_flagOwner(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);

			Tower.CGangWarParam obj = (Tower.CGangWarParam)o;
			// The conversion is the same again, and no range or validity check is made before the
			// owner value is written.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.flagOwner = arg0;
			return 0;
		}
		catch(System.Exception e) {
			// The message chosen here distinguishes a nil receiver from a failed conversion or
			// cast, as in the other accessors.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index flagOwner on a nil value" : e.Message);
		}
	}
}
