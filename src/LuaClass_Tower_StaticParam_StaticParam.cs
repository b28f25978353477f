/// <summary>
/// Exposes Tower.StaticParam.EventTypeParam to Lua scripts as a class with a zero-argument New, a
/// __tostring metamethod and a read-write m_type field. Register binds the static callbacks below
/// on a LuaState under those names, between BeginClass and EndClass. Lua then calls them with the
/// object at stack index 1 and, for setters, the new value at index 2. Each callback moves values
/// between the Lua stack and the C# object and returns how many results it pushed. The constructor
/// and the field accessors turn exceptions into Lua errors.
/// </summary>
public class Tower_StaticParam_EventTypeParamWrap
{
	/// <summary>
	/// The attribute lets native Lua call this static method as a callback on ahead-of-time
	/// compiled platforms. Every binding below carries it for the same reason.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateTower_StaticParam_EventTypeParam(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments passed to New. Only a call with none builds
			// an object, so EventTypeParam.New(5) goes to the error branch.
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				Tower.StaticParam.EventTypeParam obj = new Tower.StaticParam.EventTypeParam();
				// PushObject leaves the new instance on the stack, and returning 1 reports it as
				// the single result.
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// A call with one or more arguments raises a Lua error that names the constructor.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.EventTypeParam.New");
			}
		}
		catch (System.Exception e)
		{
			// Any exception thrown during construction is turned into a Lua error here, so it does
			// not travel back through the native caller.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
	{
		// There is no try block here: if the slot at index 1 holds no object, nil is pushed
		// instead of raising an error.
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		if (obj != null)
		{
			// The text comes from the C# object's own ToString.
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}

		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_m_type(System.IntPtr L)
	{
		object obj = null;

		try
		{
			// Index 1 holds the object whose field is read, the self in obj.m_type.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			// If index 1 is nil, the cast or the field read throws, and the catch reports an
			// index-on-nil message. A value of another type also throws, and its own message is
			// passed on.
			Tower.StaticParam.EventTypeParam o = (Tower.StaticParam.EventTypeParam)obj;
			int ret = o.m_type;
			// The int goes back as a Lua integer, and returning 1 tells Lua that one value was
			// pushed.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// obj is declared outside the try so the catch can tell a nil self from other failures
			// when it picks the message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_type on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_m_type(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.EventTypeParam o = (Tower.StaticParam.EventTypeParam)obj;
			// luaL_checknumber raises a Lua error unless index 2 is a number. The cast to int
			// truncates toward zero, so assigning 3.9 stores 3 and -3.9 stores -3.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			o.m_type = arg0;
			// A setter leaves nothing on the stack, so it reports 0 results.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_type on a nil value" : e.Message);
		}
	}

	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass opens the Lua class for EventTypeParam with object as its base. Every
		// RegFunction and RegVar up to EndClass attaches to it, so these calls must stay in this
		// order.
		L.BeginClass(typeof(Tower.StaticParam.EventTypeParam), typeof(object), null);
		L.RegFunction("New", _CreateTower_StaticParam_EventTypeParam);
		L.RegFunction("__tostring", Lua_ToString);
		// RegVar pairs the getter and setter: reading m_type in Lua calls get_m_type, and
		// assigning it calls set_m_type.
		L.RegVar("m_type", get_m_type, set_m_type);
		L.EndClass();
	}
}
/// <summary>
/// Binds FrindTipsParam in the same way, with a string roleId and a Tower.FriendReqType type field.
/// </summary>
public class Tower_StaticParam_FrindTipsParamWrap
{
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateTower_StaticParam_FrindTipsParam(System.IntPtr L)
	{
		try
		{
			// Only a zero-argument New builds the object. Any other argument count raises the
			// constructor error below.
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				Tower.StaticParam.FrindTipsParam obj = new Tower.StaticParam.FrindTipsParam();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.FrindTipsParam.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
	{
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		if (obj != null)
		{
			// Whatever the type's ToString returns becomes the Lua string.
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}

		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_roleId(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			// A nil or mistyped self throws on the cast or the read, and the catch turns that into
			// a Lua error.
			Tower.StaticParam.FrindTipsParam o = (Tower.StaticParam.FrindTipsParam)obj;
			string ret = o.roleId;
			// roleId goes back to Lua as a string.
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index roleId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_type(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.FrindTipsParam o = (Tower.StaticParam.FrindTipsParam)obj;
			Tower.FriendReqType ret = o.type;
			// The enum value is pushed through ToLua.Push instead of lua_pushinteger, so Lua gets
			// it in the form ToLua uses for FriendReqType.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index type on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_roleId(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.FrindTipsParam o = (Tower.StaticParam.FrindTipsParam)obj;
			// The new value sits at index 2, after the object at index 1, and CheckString reads it
			// as the roleId.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			o.roleId = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index roleId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_type(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.FrindTipsParam o = (Tower.StaticParam.FrindTipsParam)obj;
			// CheckObject checks index 2 against FriendReqType and returns it as object, so the
			// cast unboxes it back to the enum.
			Tower.FriendReqType arg0 = (Tower.FriendReqType)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.FriendReqType));
			o.type = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index type on a nil value" : e.Message);
		}
	}

	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Tower.StaticParam.FrindTipsParam), typeof(object), null);
		L.RegFunction("New", _CreateTower_StaticParam_FrindTipsParam);
		L.RegFunction("__tostring", Lua_ToString);
		// The names given to RegVar are the keys that scripts index, so renaming one breaks Lua
		// code that uses the old name.
		L.RegVar("roleId", get_roleId, set_roleId);
		L.RegVar("type", get_type, set_type);
		L.EndClass();
	}
}
/// <summary>
/// Binds GuildMsgState in the same way, with one bool field, m_isRead.
/// </summary>
public class Tower_StaticParam_GuildMsgStateWrap
{
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateTower_StaticParam_GuildMsgState(System.IntPtr L)
	{
		try
		{
			// Arguments given to New are counted, and any count other than zero is rejected.
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				Tower.StaticParam.GuildMsgState obj = new Tower.StaticParam.GuildMsgState();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.GuildMsgState.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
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

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_m_isRead(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			// A nil self makes the cast or the field read throw, and the catch reports it as
			// indexing m_isRead on nil.
			Tower.StaticParam.GuildMsgState o = (Tower.StaticParam.GuildMsgState)obj;
			bool ret = o.m_isRead;
			// The bool maps to a Lua boolean, so scripts see true or false.
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_isRead on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_m_isRead(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.GuildMsgState o = (Tower.StaticParam.GuildMsgState)obj;
			// luaL_checkboolean reads index 2 as the new flag before it is stored.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			o.m_isRead = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_isRead on a nil value" : e.Message);
		}
	}

	public static void Register(LuaInterface.LuaState L)
	{
		// The class is opened with object as its base, and only New, __tostring and m_isRead are
		// registered on it.
		L.BeginClass(typeof(Tower.StaticParam.GuildMsgState), typeof(object), null);
		L.RegFunction("New", _CreateTower_StaticParam_GuildMsgState);
		L.RegFunction("__tostring", Lua_ToString);
		L.RegVar("m_isRead", get_m_isRead, set_m_isRead);
		L.EndClass();
	}
}
/// <summary>
/// Binds LogoutParam in the same way, with one int field, languageId.
/// </summary>
public class Tower_StaticParam_LogoutParamWrap
{
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateTower_StaticParam_LogoutParam(System.IntPtr L)
	{
		try
		{
			// Only an empty argument list reaches the constructor.
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				Tower.StaticParam.LogoutParam obj = new Tower.StaticParam.LogoutParam();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.LogoutParam.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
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

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_languageId(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.LogoutParam o = (Tower.StaticParam.LogoutParam)obj;
			// languageId is returned as a Lua integer.
			int ret = o.languageId;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index languageId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_languageId(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.LogoutParam o = (Tower.StaticParam.LogoutParam)obj;
			// The Lua number is truncated to int before it is stored, so 1.5 stores 1.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			o.languageId = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index languageId on a nil value" : e.Message);
		}
	}

	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Tower.StaticParam.LogoutParam), typeof(object), null);
		L.RegFunction("New", _CreateTower_StaticParam_LogoutParam);
		L.RegFunction("__tostring", Lua_ToString);
		// Reading and writing languageId in Lua goes through this getter and setter pair.
		L.RegVar("languageId", get_languageId, set_languageId);
		L.EndClass();
	}
}
/// <summary>
/// Binds MountWingsUpDownRoleParam in the same way, with four fields: a bool active, two strings
/// showid and m_curId, and an int system.
/// </summary>
public class Tower_StaticParam_MountWingsUpDownRoleParamWrap
{
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateTower_StaticParam_MountWingsUpDownRoleParam(System.IntPtr L)
	{
		try
		{
			// New takes no arguments, and passing any raises the constructor error.
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				Tower.StaticParam.MountWingsUpDownRoleParam obj = new Tower.StaticParam.MountWingsUpDownRoleParam();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.MountWingsUpDownRoleParam.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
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

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_active(System.IntPtr L)
	{
		object obj = null;

		try
		{
			// The object at index 1 is cast to MountWingsUpDownRoleParam, and a nil or mistyped
			// value throws into the catch.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.MountWingsUpDownRoleParam o = (Tower.StaticParam.MountWingsUpDownRoleParam)obj;
			bool ret = o.active;
			// active is pushed as a Lua boolean.
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index active on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_showid(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.MountWingsUpDownRoleParam o = (Tower.StaticParam.MountWingsUpDownRoleParam)obj;
			string ret = o.showid;
			// showid is pushed as a Lua string.
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index showid on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_system(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.MountWingsUpDownRoleParam o = (Tower.StaticParam.MountWingsUpDownRoleParam)obj;
			int ret = o.system;
			// system is pushed as a Lua integer.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index system on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_m_curId(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.MountWingsUpDownRoleParam o = (Tower.StaticParam.MountWingsUpDownRoleParam)obj;
			string ret = o.m_curId;
			// m_curId is pushed as a Lua string, in the same way as showid.
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_curId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_active(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.MountWingsUpDownRoleParam o = (Tower.StaticParam.MountWingsUpDownRoleParam)obj;
			// The flag is taken from index 2, after the object at index 1.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			o.active = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index active on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_showid(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.MountWingsUpDownRoleParam o = (Tower.StaticParam.MountWingsUpDownRoleParam)obj;
			// CheckString reads index 2 as the new showid.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			o.showid = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index showid on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_system(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.MountWingsUpDownRoleParam o = (Tower.StaticParam.MountWingsUpDownRoleParam)obj;
			// The number at index 2 is truncated toward zero, so 7.8 stores 7.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			o.system = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index system on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_m_curId(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.MountWingsUpDownRoleParam o = (Tower.StaticParam.MountWingsUpDownRoleParam)obj;
			// m_curId is set from index 2 through the same string check as showid.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			o.m_curId = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_curId on a nil value" : e.Message);
		}
	}

	public static void Register(LuaInterface.LuaState L)
	{
		// All four fields are registered between BeginClass and EndClass. Each has both a getter
		// and a setter, so none of them is read-only from Lua.
		L.BeginClass(typeof(Tower.StaticParam.MountWingsUpDownRoleParam), typeof(object), null);
		L.RegFunction("New", _CreateTower_StaticParam_MountWingsUpDownRoleParam);
		L.RegFunction("__tostring", Lua_ToString);
		L.RegVar("active", get_active, set_active);
		L.RegVar("showid", get_showid, set_showid);
		L.RegVar("system", get_system, set_system);
		L.RegVar("m_curId", get_m_curId, set_m_curId);
		L.EndClass();
	}
}
/// <summary>
/// Binds ObtainTitleParam in the same way, with an int titleId and a bool isAdd.
/// </summary>
public class Tower_StaticParam_ObtainTitleParamWrap
{
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateTower_StaticParam_ObtainTitleParam(System.IntPtr L)
	{
		try
		{
			// Only a New call with no arguments creates an ObtainTitleParam.
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				Tower.StaticParam.ObtainTitleParam obj = new Tower.StaticParam.ObtainTitleParam();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.ObtainTitleParam.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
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

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_titleId(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.ObtainTitleParam o = (Tower.StaticParam.ObtainTitleParam)obj;
			int ret = o.titleId;
			// titleId is returned as a Lua integer.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index titleId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_isAdd(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.ObtainTitleParam o = (Tower.StaticParam.ObtainTitleParam)obj;
			bool ret = o.isAdd;
			// isAdd is returned as a Lua boolean.
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index isAdd on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_titleId(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.ObtainTitleParam o = (Tower.StaticParam.ObtainTitleParam)obj;
			// luaL_checknumber requires a number at index 2, and the int cast drops any fraction,
			// so 12.6 stores 12.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			o.titleId = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index titleId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_isAdd(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.ObtainTitleParam o = (Tower.StaticParam.ObtainTitleParam)obj;
			// isAdd takes its value from index 2 as a boolean.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			o.isAdd = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index isAdd on a nil value" : e.Message);
		}
	}

	public static void Register(LuaInterface.LuaState L)
	{
		// The class is opened on object as its base before its members are attached, and EndClass
		// closes it after the last RegVar.
		L.BeginClass(typeof(Tower.StaticParam.ObtainTitleParam), typeof(object), null);
		L.RegFunction("New", _CreateTower_StaticParam_ObtainTitleParam);
		L.RegFunction("__tostring", Lua_ToString);
		L.RegVar("titleId", get_titleId, set_titleId);
		L.RegVar("isAdd", get_isAdd, set_isAdd);
		L.EndClass();
	}
}
