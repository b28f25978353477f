/*
 * Exposes Tower.StaticParam.CEntitySelectParam to Lua scripts. Register declares the class in a
 * LuaState and binds a zero-argument New constructor, a __tostring metamethod, and a getter and
 * setter for each of the twelve fields it lists. Each callback receives the raw Lua state and
 * reads the target object from stack slot 1. Setters also read the new value from slot 2. Each
 * callback returns the number of values it left on the Lua stack. Exceptions inside the callbacks
 * are turned into Lua errors by toluaL_exception instead of propagating out of the callback.
 */
using LuaInterface;

public class Tower_StaticParam_CEntitySelectParamWrap
{
	/// <summary>
	/// Run this with the LuaState before any script touches the class. BeginClass opens the class
	/// with System.Object as its base, every RegFunction and RegVar call in between attaches to it,
	/// and EndClass closes it, so any new member must be registered between those two calls.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Tower.StaticParam.CEntitySelectParam), typeof(System.Object), null);
		L.RegFunction("New", _CreateTower_StaticParam_CEntitySelectParam);
		L.RegFunction("__tostring", Lua_ToString);

		// Each RegVar pairs a Lua field name with a getter and a setter callback, so a Lua read
		// such as p.hp runs get_hp and an assignment runs set_hp. The Lua names are the same
		// strings as the C# field names.
		L.RegVar("m_targetId", get_m_targetId, set_m_targetId);
		L.RegVar("entType", get_entType, set_entType);
		L.RegVar("hp", get_hp, set_hp);
		L.RegVar("maxhp", get_maxhp, set_maxhp);
		L.RegVar("name", get_name, set_name);
		L.RegVar("job", get_job, set_job);
		L.RegVar("head_atlas", get_head_atlas, set_head_atlas);
		L.RegVar("head", get_head, set_head);
		L.RegVar("bloodnum", get_bloodnum, set_bloodnum);
		L.RegVar("level", get_level, set_level);
		L.RegVar("playerSelect", get_playerSelect, set_playerSelect);
		L.RegVar("touxiangfasId", get_touxiangfasId, set_touxiangfasId);
		L.EndClass();
	}

	/// <summary>
	/// Marks the static method as a callback of the LuaCSFunction delegate type so it can be passed
	/// to the native Lua runtime. Every callback in this class carries the attribute.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateTower_StaticParam_CEntitySelectParam(System.IntPtr L)
	{
		try
		{
			// lua_gettop is the argument count. A plain New() call passes zero arguments, but
			// calling New with colon syntax passes the class table, makes count 1 and takes the
			// error branch.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Tower.StaticParam.CEntitySelectParam obj = new Tower.StaticParam.CEntitySelectParam();
				// Pushes the new object for the Lua caller. Returning 1 tells Lua that one result
				// is on the stack.
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CEntitySelectParam.New");
			}
		}
		catch (System.Exception e)
		{
			// Any exception from construction or the push is raised as a Lua error. The null
			// argument supplies no custom message.
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
	{
		// There is no try/catch here. When ToObject yields null, the metamethod returns nil
		// instead of raising an error.
		object obj = ToLua.ToObject(L, 1);

		if (obj != null)
		{
			// Uses whatever ToString the wrapped type defines. Without an override, that is the
			// type's full name.
			LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaDLL.lua_pushnil(L);
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_m_targetId(System.IntPtr L)
	{
		// o is declared outside the try so the catch can tell a nil receiver from other failures.
		// If slot 1 is nil, o stays null and the cast of null succeeds. Reading obj.m_targetId
		// then throws NullReferenceException, and the catch reports "attempt to index m_targetId
		// on a nil value". If slot 1 holds some other type, the cast throws InvalidCastException
		// and its own message is reported. Every getter and setter below uses this pattern with
		// its own field name.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CEntitySelectParam obj = (Tower.StaticParam.CEntitySelectParam)o;
			int ret = obj.m_targetId;
			// Pushes the value as a Lua integer and returns 1 result.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_targetId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_entType(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CEntitySelectParam obj = (Tower.StaticParam.CEntitySelectParam)o;
			int ret = obj.entType;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index entType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_hp(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CEntitySelectParam obj = (Tower.StaticParam.CEntitySelectParam)o;
			int ret = obj.hp;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hp on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_maxhp(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CEntitySelectParam obj = (Tower.StaticParam.CEntitySelectParam)o;
			int ret = obj.maxhp;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index maxhp on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_name(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CEntitySelectParam obj = (Tower.StaticParam.CEntitySelectParam)o;
			string ret = obj.name;
			// Fields are pushed as native Lua values, not wrapped objects: strings use
			// lua_pushstring, int fields use lua_pushinteger, and playerSelect uses
			// lua_pushboolean.
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index name on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_job(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CEntitySelectParam obj = (Tower.StaticParam.CEntitySelectParam)o;
			int ret = obj.job;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index job on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_head_atlas(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CEntitySelectParam obj = (Tower.StaticParam.CEntitySelectParam)o;
			string ret = obj.head_atlas;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index head_atlas on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_head(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CEntitySelectParam obj = (Tower.StaticParam.CEntitySelectParam)o;
			string ret = obj.head;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index head on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_bloodnum(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CEntitySelectParam obj = (Tower.StaticParam.CEntitySelectParam)o;
			int ret = obj.bloodnum;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bloodnum on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_level(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CEntitySelectParam obj = (Tower.StaticParam.CEntitySelectParam)o;
			int ret = obj.level;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index level on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_playerSelect(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CEntitySelectParam obj = (Tower.StaticParam.CEntitySelectParam)o;
			bool ret = obj.playerSelect;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index playerSelect on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_touxiangfasId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CEntitySelectParam obj = (Tower.StaticParam.CEntitySelectParam)o;
			int ret = obj.touxiangfasId;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index touxiangfasId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_m_targetId(System.IntPtr L)
	{
		// Setters handle the receiver in slot 1 the same way as the getters.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CEntitySelectParam obj = (Tower.StaticParam.CEntitySelectParam)o;
			// luaL_checknumber rejects a second argument that Lua cannot read as a number. The
			// cast to int then drops the fraction toward zero, so assigning 3.7 stores 3 and -2.5
			// stores -2. Every int setter in this class converts this way.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			// The argument is read and checked before this assignment, so a failed check leaves
			// the field unchanged. Returning 0 tells Lua that the assignment produced no results.
			obj.m_targetId = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_targetId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_entType(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CEntitySelectParam obj = (Tower.StaticParam.CEntitySelectParam)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.entType = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index entType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_hp(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CEntitySelectParam obj = (Tower.StaticParam.CEntitySelectParam)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			// No relation to maxhp or any range is enforced here. The truncated number is stored
			// as given.
			obj.hp = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hp on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_maxhp(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CEntitySelectParam obj = (Tower.StaticParam.CEntitySelectParam)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.maxhp = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index maxhp on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_name(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CEntitySelectParam obj = (Tower.StaticParam.CEntitySelectParam)o;
			// CheckString validates slot 2 as a string before name is overwritten.
			string arg0 = ToLua.CheckString(L, 2);
			obj.name = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index name on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_job(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CEntitySelectParam obj = (Tower.StaticParam.CEntitySelectParam)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.job = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index job on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_head_atlas(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CEntitySelectParam obj = (Tower.StaticParam.CEntitySelectParam)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.head_atlas = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index head_atlas on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_head(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CEntitySelectParam obj = (Tower.StaticParam.CEntitySelectParam)o;
			// As with name and head_atlas, the string check comes before the assignment, so head
			// keeps its old value if the check fails.
			string arg0 = ToLua.CheckString(L, 2);
			obj.head = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index head on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_bloodnum(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CEntitySelectParam obj = (Tower.StaticParam.CEntitySelectParam)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.bloodnum = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bloodnum on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_level(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CEntitySelectParam obj = (Tower.StaticParam.CEntitySelectParam)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.level = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index level on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_playerSelect(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CEntitySelectParam obj = (Tower.StaticParam.CEntitySelectParam)o;
			// luaL_checkboolean reads slot 2 as a bool for playerSelect, in place of the number
			// conversion the int setters use.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.playerSelect = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index playerSelect on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_touxiangfasId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.StaticParam.CEntitySelectParam obj = (Tower.StaticParam.CEntitySelectParam)o;
			// Truncated like the other int setters: 12.9 is stored as 12.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.touxiangfasId = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index touxiangfasId on a nil value" : e.Message);
		}
	}
}
