/*
 * Exposes the ZUIGoingAround component to Lua through tolua: Register declares the class with two
 * callable methods, two metamethods and twelve fields, and every other method is a callback Lua
 * invokes with the raw state pointer. Each callback reads its arguments off the Lua stack by
 * position, with the target component at index 1. It then calls or reads the matching member on
 * the C# object, pushes any result, and returns how many values it pushed. Each try block hands
 * exceptions to toluaL_exception, which raises them as Lua errors instead of letting them escape
 * into native code. Lua can only reach these names after Register has run on its LuaState.
 */
using System;
using LuaInterface;
using UnityEngine;

public class ZUIGoingAroundWrap
{
	/// <summary>
	/// Every RegFunction and RegVar call must sit between BeginClass and EndClass so that it is
	/// attached to the ZUIGoingAround class being declared.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Declaring MonoBehaviour as the base lets Lua lookups that miss here fall through to the
		// members registered for MonoBehaviour.
		L.BeginClass(typeof(ZUIGoingAround), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("Go", Go);
		L.RegFunction("Pause", Pause);
		// __eq and __tostring are Lua metamethods, so == between two of these objects and
		// tostring() in Lua are routed to op_Equality and Lua_ToString.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", Lua_ToString);
		// Each RegVar pairs a Lua field name with a getter and a setter: reading comp.Radius in
		// Lua runs get_Radius, and assigning it runs set_Radius.
		L.RegVar("FrameType", get_FrameType, set_FrameType);
		L.RegVar("ObjCenter", get_ObjCenter, set_ObjCenter);
		L.RegVar("ObjGoing", get_ObjGoing, set_ObjGoing);
		L.RegVar("ObjGoingSymmetry", get_ObjGoingSymmetry, set_ObjGoingSymmetry);
		L.RegVar("Radius", get_Radius, set_Radius);
		L.RegVar("width", get_width, set_width);
		L.RegVar("height", get_height, set_height);
		L.RegVar("RoundTime", get_RoundTime, set_RoundTime);
		L.RegVar("Clockwise", get_Clockwise, set_Clockwise);
		L.RegVar("GoWhenStart", get_GoWhenStart, set_GoWhenStart);
		L.RegVar("CurrentAngle", get_CurrentAngle, set_CurrentAngle);
		// Going has a null setter, so it is read-only from Lua: no callback exists to store an
		// assignment.
		L.RegVar("Going", get_Going, null);
		L.EndClass();
	}

	/// <summary>
	/// A Lua call comp:Go() arrives with comp at stack index 1, and CheckArgsCount insists on
	/// exactly one argument, so passing extra values raises an error instead of being ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Go(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// CheckObject rejects a value of another type; any exception from here on, including
			// one thrown inside Go, is caught below and raised as a Lua error.
			ZUIGoingAround zUIGoingAround = (ZUIGoingAround)ToLua.CheckObject(L, 1, typeof(ZUIGoingAround));
			zUIGoingAround.Go();
			// Returning 0 tells Lua the call produced no results.
			return 0;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Pause(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ZUIGoingAround zUIGoingAround = (ZUIGoingAround)ToLua.CheckObject(L, 1, typeof(ZUIGoingAround));
			zUIGoingAround.Pause();
			return 0;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex);
		}
	}

	/// <summary>
	/// Both operands are cast to UnityEngine.Object so Unity's overloaded == decides, under which a
	/// destroyed component compares equal to null; a non-Unity operand makes the cast throw and
	/// becomes a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool value = lhs == rhs;
			LuaDLL.lua_pushboolean(L, value);
			// One boolean was pushed, so one result is reported.
			return 1;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex);
		}
	}

	/// <summary>
	/// With no try block here, a nil argument yields nil instead of an error, and any other value
	/// is rendered with its own ToString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		object obj = ToLua.ToObject(L, 1);
		if (obj != null)
		{
			LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaDLL.lua_pushnil(L);
		}
		return 1;
	}

	/// <summary>
	/// All getters share one pattern: the receiver comes from ToObject with no type check and is
	/// cast directly. A nil receiver leaves obj null, the member access throws, and the catch
	/// reports "attempt to index FrameType on a nil value". A receiver of another type makes the
	/// cast throw, and its message is passed on instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FrameType(IntPtr L)
	{
		// obj is declared outside the try so the catch can tell a missing receiver apart from any
		// other failure.
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIGoingAround zUIGoingAround = (ZUIGoingAround)obj;
			ZUIGoingAround.EdgeFrame frameType = zUIGoingAround.FrameType;
			// The EdgeFrame value goes through the generic ToLua.Push, unlike the float and bool
			// fields below, which use the raw lua_push calls.
			ToLua.Push(L, frameType);
			return 1;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index FrameType on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ObjCenter(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIGoingAround zUIGoingAround = (ZUIGoingAround)obj;
			Transform objCenter = zUIGoingAround.ObjCenter;
			ToLua.Push(L, objCenter);
			return 1;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index ObjCenter on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ObjGoing(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIGoingAround zUIGoingAround = (ZUIGoingAround)obj;
			Transform objGoing = zUIGoingAround.ObjGoing;
			ToLua.Push(L, objGoing);
			return 1;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index ObjGoing on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ObjGoingSymmetry(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIGoingAround zUIGoingAround = (ZUIGoingAround)obj;
			Transform objGoingSymmetry = zUIGoingAround.ObjGoingSymmetry;
			ToLua.Push(L, objGoingSymmetry);
			return 1;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index ObjGoingSymmetry on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Radius(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIGoingAround zUIGoingAround = (ZUIGoingAround)obj;
			float radius = zUIGoingAround.Radius;
			// The float is widened to a Lua number on push; width, height, RoundTime and
			// CurrentAngle are read back the same way.
			LuaDLL.lua_pushnumber(L, radius);
			return 1;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index Radius on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_width(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIGoingAround zUIGoingAround = (ZUIGoingAround)obj;
			float width = zUIGoingAround.width;
			LuaDLL.lua_pushnumber(L, width);
			return 1;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index width on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_height(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIGoingAround zUIGoingAround = (ZUIGoingAround)obj;
			float height = zUIGoingAround.height;
			LuaDLL.lua_pushnumber(L, height);
			return 1;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index height on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RoundTime(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIGoingAround zUIGoingAround = (ZUIGoingAround)obj;
			float roundTime = zUIGoingAround.RoundTime;
			LuaDLL.lua_pushnumber(L, roundTime);
			return 1;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index RoundTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Clockwise(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIGoingAround zUIGoingAround = (ZUIGoingAround)obj;
			bool clockwise = zUIGoingAround.Clockwise;
			// lua_pushboolean gives Lua true or false rather than 0 or 1.
			LuaDLL.lua_pushboolean(L, clockwise);
			return 1;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index Clockwise on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_GoWhenStart(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIGoingAround zUIGoingAround = (ZUIGoingAround)obj;
			bool goWhenStart = zUIGoingAround.GoWhenStart;
			LuaDLL.lua_pushboolean(L, goWhenStart);
			return 1;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index GoWhenStart on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CurrentAngle(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIGoingAround zUIGoingAround = (ZUIGoingAround)obj;
			float currentAngle = zUIGoingAround.CurrentAngle;
			LuaDLL.lua_pushnumber(L, currentAngle);
			return 1;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index CurrentAngle on a nil value");
		}
	}

	/// <summary>
	/// Going is the only field registered without a setter, so this getter is Lua's only access to
	/// it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Going(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIGoingAround zUIGoingAround = (ZUIGoingAround)obj;
			bool going = zUIGoingAround.Going;
			LuaDLL.lua_pushboolean(L, going);
			return 1;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index Going on a nil value");
		}
	}

	/// <summary>
	/// Setters take the receiver at index 1 and the new value at index 2. The receiver is cast
	/// unchecked as in the getters, while the value goes through a Check call that raises an error
	/// on a type mismatch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_FrameType(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIGoingAround zUIGoingAround = (ZUIGoingAround)obj;
			// CheckObject is asked for the EdgeFrame type, so the value should be one of the
			// EdgeFrame values that ZUIGoingAround_EdgeFrameWrap exposes, for example from its
			// Rect field or from IntToEnum.
			ZUIGoingAround.EdgeFrame frameType = (ZUIGoingAround.EdgeFrame)ToLua.CheckObject(L, 2, typeof(ZUIGoingAround.EdgeFrame));
			zUIGoingAround.FrameType = frameType;
			return 0;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index FrameType on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ObjCenter(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIGoingAround zUIGoingAround = (ZUIGoingAround)obj;
			// CheckUnityObject validates the value as a Transform before it replaces the
			// component's current center.
			Transform objCenter = (Transform)ToLua.CheckUnityObject(L, 2, typeof(Transform));
			zUIGoingAround.ObjCenter = objCenter;
			return 0;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index ObjCenter on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ObjGoing(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIGoingAround zUIGoingAround = (ZUIGoingAround)obj;
			Transform objGoing = (Transform)ToLua.CheckUnityObject(L, 2, typeof(Transform));
			zUIGoingAround.ObjGoing = objGoing;
			return 0;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index ObjGoing on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ObjGoingSymmetry(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIGoingAround zUIGoingAround = (ZUIGoingAround)obj;
			Transform objGoingSymmetry = (Transform)ToLua.CheckUnityObject(L, 2, typeof(Transform));
			zUIGoingAround.ObjGoingSymmetry = objGoingSymmetry;
			return 0;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index ObjGoingSymmetry on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Radius(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIGoingAround zUIGoingAround = (ZUIGoingAround)obj;
			// luaL_checknumber returns a double that the cast narrows to float, so a Lua 0.1 is
			// stored as the nearest float, about 0.100000001.
			float radius = (float)LuaDLL.luaL_checknumber(L, 2);
			zUIGoingAround.Radius = radius;
			return 0;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index Radius on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_width(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIGoingAround zUIGoingAround = (ZUIGoingAround)obj;
			float width = (float)LuaDLL.luaL_checknumber(L, 2);
			zUIGoingAround.width = width;
			return 0;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index width on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_height(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIGoingAround zUIGoingAround = (ZUIGoingAround)obj;
			float height = (float)LuaDLL.luaL_checknumber(L, 2);
			zUIGoingAround.height = height;
			return 0;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index height on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_RoundTime(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIGoingAround zUIGoingAround = (ZUIGoingAround)obj;
			float roundTime = (float)LuaDLL.luaL_checknumber(L, 2);
			zUIGoingAround.RoundTime = roundTime;
			return 0;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index RoundTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Clockwise(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIGoingAround zUIGoingAround = (ZUIGoingAround)obj;
			// The flag is read with luaL_checkboolean, so the value at index 2 is expected to be a
			// boolean.
			bool clockwise = LuaDLL.luaL_checkboolean(L, 2);
			zUIGoingAround.Clockwise = clockwise;
			return 0;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index Clockwise on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_GoWhenStart(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIGoingAround zUIGoingAround = (ZUIGoingAround)obj;
			bool goWhenStart = LuaDLL.luaL_checkboolean(L, 2);
			zUIGoingAround.GoWhenStart = goWhenStart;
			return 0;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index GoWhenStart on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_CurrentAngle(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIGoingAround zUIGoingAround = (ZUIGoingAround)obj;
			// This wrapper applies no range wrapping, so values such as -30 or 390 reach the
			// component unchanged.
			float currentAngle = (float)LuaDLL.luaL_checknumber(L, 2);
			zUIGoingAround.CurrentAngle = currentAngle;
			return 0;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index CurrentAngle on a nil value");
		}
	}
}
