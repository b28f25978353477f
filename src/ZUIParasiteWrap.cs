/*
 * Exposes the ZUIParasite component to Lua through the ToLua binding library. Register declares
 * the class and binds its two methods, the equality and string metamethods, and six properties,
 * each backed by a getter and a setter callback. Every callback takes its arguments from the Lua
 * stack at L and returns how many values it pushed back. Argument 1 is always the ZUIParasite
 * instance, which Lua passes as self. Any exception is handed to toluaL_exception so that it
 * surfaces in Lua as an error rather than escaping into native code.
 */
using System;
using LuaInterface;

public class ZUIParasiteWrap
{
	public static void Register(LuaState L)
	{
		// Naming MonoBehaviour as the base type links this Lua class to the base class's
		// registration. Every RegFunction and RegVar call between BeginClass and EndClass is added
		// to this class, so EndClass has to come after all of them.
		L.BeginClass(typeof(ZUIParasite), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("IsInited", ZUIParasiteWrap.IsInited);
		L.RegFunction("Back", ZUIParasiteWrap.Back);
		// These two names are Lua metamethods, so == and tostring on a ZUIParasite in Lua run the
		// callbacks below.
		L.RegFunction("__eq", ZUIParasiteWrap.op_Equality);
		L.RegFunction("__tostring", ZUIParasiteWrap.Lua_ToString);
		// RegVar pairs each Lua field name with a getter and a setter: reading the field runs
		// get_X and assigning to it runs set_X.
		L.RegVar("Parasite", ZUIParasiteWrap.get_Parasite, ZUIParasiteWrap.set_Parasite);
		L.RegVar("KillWhenDeActive", ZUIParasiteWrap.get_KillWhenDeActive, ZUIParasiteWrap.set_KillWhenDeActive);
		L.RegVar("BackWhenDeActive", ZUIParasiteWrap.get_BackWhenDeActive, ZUIParasiteWrap.set_BackWhenDeActive);
		L.RegVar("RelyActive", ZUIParasiteWrap.get_RelyActive, ZUIParasiteWrap.set_RelyActive);
		L.RegVar("DetachFromParent", ZUIParasiteWrap.get_DetachFromParent, ZUIParasiteWrap.set_DetachFromParent);
		L.RegVar("Parasitifer", ZUIParasiteWrap.get_Parasitifer, ZUIParasiteWrap.set_Parasitifer);
		L.EndClass();
	}

	/// <summary>
	/// Requires exactly one argument, the instance passed by a colon call. CheckObject raises an
	/// error when argument 1 is not a ZUIParasite, and the return value 1 tells Lua that one
	/// boolean was pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsInited(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ZUIParasite zUIParasite = (ZUIParasite)ToLua.CheckObject(L, 1, typeof(ZUIParasite));
			bool value = zUIParasite.IsInited();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			// Passing null gives toluaL_exception no message of its own, so the Lua error is built
			// from the caught exception.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Returns 0 because Back only has an effect and pushes nothing onto the Lua stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Back(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ZUIParasite zUIParasite = (ZUIParasite)ToLua.CheckObject(L, 1, typeof(ZUIParasite));
			zUIParasite.Back();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Neither argument is type-checked. A non-Unity value makes the cast throw, and the catch
	/// block turns that into a Lua error. Because the comparison uses UnityEngine.Object's ==
	/// operator, a destroyed component compares equal to nil, which arrives here as null.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object o = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object o2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool value = o == o2;
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		// Unlike the other callbacks this one has no try block. A nil argument pushes nil, and
		// both branches return 1.
		object obj = ToLua.ToObject(L, 1);
		int obj2;
		if (obj != null)
		{
			LuaDLL.lua_pushstring(L, obj.ToString());
			obj2 = 1;
		}
		else
		{
			LuaDLL.lua_pushnil(L);
			obj2 = 1;
		}
		return obj2;
	}

	/// <summary>
	/// obj is declared outside the try block so the catch block can tell a missing instance from a
	/// wrong one. For example, calling the getter with nil as argument 1 makes the cast yield null,
	/// the property read throws NullReferenceException, obj is still null, and Lua sees "attempt to
	/// index Parasite on a nil value". A non-ZUIParasite argument instead throws
	/// InvalidCastException with obj set, so the exception's own message is reported.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Parasite(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIParasite zUIParasite = (ZUIParasite)obj;
			UnityEngine.GameObject gameObject = zUIParasite.Parasite;
			// The cast to UnityEngine.Object picks the Push overload that handles Unity objects.
			ToLua.Push(L, (UnityEngine.Object)gameObject);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Parasite on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_KillWhenDeActive(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIParasite zUIParasite = (ZUIParasite)obj;
			bool killWhenDeActive = zUIParasite.KillWhenDeActive;
			// The boolean getters push their value straight onto the stack and follow the same
			// nil/wrong-type error handling as get_Parasite.
			LuaDLL.lua_pushboolean(L, killWhenDeActive);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index KillWhenDeActive on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BackWhenDeActive(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIParasite zUIParasite = (ZUIParasite)obj;
			bool backWhenDeActive = zUIParasite.BackWhenDeActive;
			LuaDLL.lua_pushboolean(L, backWhenDeActive);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index BackWhenDeActive on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RelyActive(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIParasite zUIParasite = (ZUIParasite)obj;
			bool relyActive = zUIParasite.RelyActive;
			LuaDLL.lua_pushboolean(L, relyActive);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index RelyActive on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DetachFromParent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIParasite zUIParasite = (ZUIParasite)obj;
			bool detachFromParent = zUIParasite.DetachFromParent;
			LuaDLL.lua_pushboolean(L, detachFromParent);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index DetachFromParent on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Parasitifer(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIParasite zUIParasite = (ZUIParasite)obj;
			UnityEngine.GameObject parasitifer = zUIParasite.Parasitifer;
			ToLua.Push(L, (UnityEngine.Object)parasitifer);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Parasitifer on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setters receive the instance as argument 1 and the new value as argument 2, and they return
	/// 0 because nothing is pushed. CheckUnityObject raises an error when argument 2 is not a
	/// GameObject, so the property is left unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Parasite(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIParasite zUIParasite = (ZUIParasite)obj;
			UnityEngine.GameObject parasite = (UnityEngine.GameObject)((object)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject)));
			zUIParasite.Parasite = parasite;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Parasite on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_KillWhenDeActive(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIParasite zUIParasite = (ZUIParasite)obj;
			// luaL_checkboolean makes sure argument 2 is a Lua boolean before anything is
			// assigned.
			bool killWhenDeActive = LuaDLL.luaL_checkboolean(L, 2);
			zUIParasite.KillWhenDeActive = killWhenDeActive;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index KillWhenDeActive on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_BackWhenDeActive(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIParasite zUIParasite = (ZUIParasite)obj;
			bool backWhenDeActive = LuaDLL.luaL_checkboolean(L, 2);
			zUIParasite.BackWhenDeActive = backWhenDeActive;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index BackWhenDeActive on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_RelyActive(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIParasite zUIParasite = (ZUIParasite)obj;
			bool relyActive = LuaDLL.luaL_checkboolean(L, 2);
			zUIParasite.RelyActive = relyActive;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index RelyActive on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_DetachFromParent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIParasite zUIParasite = (ZUIParasite)obj;
			bool detachFromParent = LuaDLL.luaL_checkboolean(L, 2);
			zUIParasite.DetachFromParent = detachFromParent;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index DetachFromParent on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Parasitifer(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIParasite zUIParasite = (ZUIParasite)obj;
			// This setter works like set_Parasite. The target is checked as a GameObject before
			// assignment, and a nil instance produces the "attempt to index Parasitifer on a nil
			// value" message.
			UnityEngine.GameObject parasitifer = (UnityEngine.GameObject)((object)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject)));
			zUIParasite.Parasitifer = parasitifer;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Parasitifer on a nil value");
		}
		return result;
	}
}
