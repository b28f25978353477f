/*
 * Exposes the ZUIPointerRotate component to Lua through ToLua. Register binds three pointer-event
 * methods, the equality and string metamethods, and four properties. Each callback reads the
 * instance from Lua stack slot 1, and the methods and setters read their argument from slot 2.
 * Each callback returns the number of values it pushed, and exceptions are turned into Lua errors
 * through toluaL_exception.
 */
using System;
using LuaInterface;

public class ZUIPointerRotateWrap
{
	public static void Register(LuaState L)
	{
		// Names MonoBehaviour as the base type. All registrations must come before EndClass.
		L.BeginClass(typeof(ZUIPointerRotate), typeof(UnityEngine.MonoBehaviour), null);
		// Registering the pointer handlers lets Lua code forward a PointerEventData to the
		// component by hand.
		L.RegFunction("OnPointerEnter", ZUIPointerRotateWrap.OnPointerEnter);
		L.RegFunction("OnPointerDown", ZUIPointerRotateWrap.OnPointerDown);
		L.RegFunction("OnPointerExit", ZUIPointerRotateWrap.OnPointerExit);
		L.RegFunction("__eq", ZUIPointerRotateWrap.op_Equality);
		L.RegFunction("__tostring", ZUIPointerRotateWrap.Lua_ToString);
		L.RegVar("RotateTarget", ZUIPointerRotateWrap.get_RotateTarget, ZUIPointerRotateWrap.set_RotateTarget);
		L.RegVar("Type", ZUIPointerRotateWrap.get_Type, ZUIPointerRotateWrap.set_Type);
		L.RegVar("OnlyWhenMouseOn", ZUIPointerRotateWrap.get_OnlyWhenMouseOn, ZUIPointerRotateWrap.set_OnlyWhenMouseOn);
		L.RegVar("Sensitivity", ZUIPointerRotateWrap.get_Sensitivity, ZUIPointerRotateWrap.set_Sensitivity);
		L.EndClass();
	}

	/// <summary>
	/// Exactly two arguments are required: the instance and a PointerEventData. CheckObject raises
	/// an error if either one has the wrong type, and 0 is returned because nothing is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerEnter(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIPointerRotate zUIPointerRotate = (ZUIPointerRotate)ToLua.CheckObject(L, 1, typeof(ZUIPointerRotate));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			zUIPointerRotate.OnPointerEnter(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerDown(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIPointerRotate zUIPointerRotate = (ZUIPointerRotate)ToLua.CheckObject(L, 1, typeof(ZUIPointerRotate));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			zUIPointerRotate.OnPointerDown(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerExit(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIPointerRotate zUIPointerRotate = (ZUIPointerRotate)ToLua.CheckObject(L, 1, typeof(ZUIPointerRotate));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			zUIPointerRotate.OnPointerExit(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Compares through UnityEngine.Object's == operator, so a destroyed component equals nil. A
	/// non-Unity argument makes the cast throw, and that is reported as a Lua error.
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
		// Has no try block. A nil argument yields nil, and one value is always returned.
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
	/// A nil argument 1 ends in NullReferenceException with obj null, which produces "attempt to
	/// index RotateTarget on a nil value". A wrong type throws InvalidCastException and reports
	/// that exception's own message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RotateTarget(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIPointerRotate zUIPointerRotate = (ZUIPointerRotate)obj;
			UnityEngine.GameObject rotateTarget = zUIPointerRotate.RotateTarget;
			ToLua.Push(L, (UnityEngine.Object)rotateTarget);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index RotateTarget on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Type(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIPointerRotate zUIPointerRotate = (ZUIPointerRotate)obj;
			ZUIPointerRotate.RotateType type = zUIPointerRotate.Type;
			// Boxing to Enum selects the enum overload of Push, so Lua receives the enum value
			// itself.
			ToLua.Push(L, (Enum)((object)type));
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Type on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnlyWhenMouseOn(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIPointerRotate zUIPointerRotate = (ZUIPointerRotate)obj;
			bool onlyWhenMouseOn = zUIPointerRotate.OnlyWhenMouseOn;
			LuaDLL.lua_pushboolean(L, onlyWhenMouseOn);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index OnlyWhenMouseOn on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Sensitivity(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIPointerRotate zUIPointerRotate = (ZUIPointerRotate)obj;
			float sensitivity = zUIPointerRotate.Sensitivity;
			// The float is widened to a Lua double. For example, 0.1f is pushed as about
			// 0.100000001490116, not as exactly 0.1.
			LuaDLL.lua_pushnumber(L, (double)sensitivity);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Sensitivity on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_RotateTarget(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIPointerRotate zUIPointerRotate = (ZUIPointerRotate)obj;
			UnityEngine.GameObject rotateTarget = (UnityEngine.GameObject)((object)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject)));
			zUIPointerRotate.RotateTarget = rotateTarget;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index RotateTarget on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Type(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIPointerRotate zUIPointerRotate = (ZUIPointerRotate)obj;
			// CheckObject validates argument 2 against the RotateType enum type and unboxes it, so
			// Lua has to pass a RotateType value.
			ZUIPointerRotate.RotateType type = (ZUIPointerRotate.RotateType)ToLua.CheckObject(L, 2, typeof(ZUIPointerRotate.RotateType));
			zUIPointerRotate.Type = type;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Type on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnlyWhenMouseOn(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIPointerRotate zUIPointerRotate = (ZUIPointerRotate)obj;
			bool onlyWhenMouseOn = LuaDLL.luaL_checkboolean(L, 2);
			zUIPointerRotate.OnlyWhenMouseOn = onlyWhenMouseOn;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index OnlyWhenMouseOn on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Sensitivity(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIPointerRotate zUIPointerRotate = (ZUIPointerRotate)obj;
			// The Lua number is narrowed to float. For example, 0.1 is stored as 0.1f, and a value
			// beyond float range becomes infinity.
			float sensitivity = (float)LuaDLL.luaL_checknumber(L, 2);
			zUIPointerRotate.Sensitivity = sensitivity;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Sensitivity on a nil value");
		}
		return result;
	}
}
