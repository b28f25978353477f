/*
 * Exposes the ZUIDoubleProgressBar component to Lua by registering static callbacks that read
 * arguments from the Lua stack, call into the component, and push results back. Register must run
 * once against a LuaState to build the class table, with MonoBehaviour named as its base. After
 * that, Lua method calls reach the static callbacks below, and property reads and writes reach the
 * get_ and set_ pairs. Each callback returns how many values it left on the Lua stack, and each
 * one that uses try turns a .NET exception into a Lua error through toluaL_exception.
 */
using System;
using LuaInterface;

public class ZUIDoubleProgressBarWrap
{
	/// <summary>
	/// Builds the Lua class table; every RegFunction and RegVar must sit between BeginClass and
	/// EndClass, and each RegVar binds a getter and setter so a Lua read or assignment of that name
	/// runs the matching static method.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ZUIDoubleProgressBar), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("Reset", new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.Reset));
		L.RegFunction("TweenPreToValue", new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.TweenPreToValue));
		L.RegFunction("TweenToValue", new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.TweenToValue));
		// The __eq and __tostring entries are Lua metamethods, so Lua's == and tostring() on a bar
		// go through op_Equality and Lua_ToString.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.Lua_ToString));
		// Properties need no particular order; for example, Lua code running bar.Value = 0.5
		// reaches set_Value with the bar at stack index 1 and 0.5 at index 2.
		L.RegVar("MiddleValue", new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.get_MiddleValue), new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.set_MiddleValue));
		L.RegVar("FrontValue", new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.get_FrontValue), new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.set_FrontValue));
		L.RegVar("Offset", new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.get_Offset), new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.set_Offset));
		L.RegVar("Mode", new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.get_Mode), new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.set_Mode));
		L.RegVar("Type", new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.get_Type), new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.set_Type));
		L.RegVar("FrontGroundFillBackGround", new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.get_FrontGroundFillBackGround), new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.set_FrontGroundFillBackGround));
		L.RegVar("AutoSetPivot", new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.get_AutoSetPivot), new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.set_AutoSetPivot));
		L.RegVar("AutoSetAnchor", new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.get_AutoSetAnchor), new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.set_AutoSetAnchor));
		L.RegVar("Foreground", new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.get_Foreground), new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.set_Foreground));
		L.RegVar("Midground", new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.get_Midground), new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.set_Midground));
		L.RegVar("Background", new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.get_Background), new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.set_Background));
		L.RegVar("Value", new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.get_Value), new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.set_Value));
		L.RegVar("PreValue", new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.get_PreValue), new LuaInterface.LuaCSFunction(ZUIDoubleProgressBarWrap.set_PreValue));
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks the method for ahead-of-time compilation, so it can be passed to
	/// native Lua as a raw callback; the same applies to every callback in this class.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Reset(IntPtr L)
	{
		// Holds the count of values returned to Lua, or the result of toluaL_exception when
		// something throws.
		int result;
		try
		{
			// Rejects calls that do not pass exactly one argument, the bar itself as self, before
			// anything is read from the stack.
			ToLua.CheckArgsCount(L, 1);
			// CheckObject validates that slot 1 holds a ZUIDoubleProgressBar, so a wrong or nil
			// self fails here instead of as a NullReferenceException later.
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)ToLua.CheckObject(L, 1, typeof(ZUIDoubleProgressBar));
			zUIDoubleProgressBar.Reset();
			// Zero results: Lua gets nothing back from Reset.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TweenPreToValue(IntPtr L)
	{
		int result;
		try
		{
			// Expects self plus two numbers; a Lua call such as bar:TweenPreToValue(a, b) supplies
			// exactly three stack slots.
			ToLua.CheckArgsCount(L, 3);
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)ToLua.CheckObject(L, 1, typeof(ZUIDoubleProgressBar));
			// luaL_checknumber returns a double, so the cast to float narrows it; 0.1 from Lua
			// becomes roughly 0.100000001f.
			float value = (float)LuaDLL.luaL_checknumber(L, 2);
			float value2 = (float)LuaDLL.luaL_checknumber(L, 3);
			// Both floats are passed on in stack order, with slot 2 first and slot 3 second.
			zUIDoubleProgressBar.TweenPreToValue(value, value2);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TweenToValue(IntPtr L)
	{
		int result;
		try
		{
			// Same three-slot contract as TweenPreToValue: self, then two numbers.
			ToLua.CheckArgsCount(L, 3);
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)ToLua.CheckObject(L, 1, typeof(ZUIDoubleProgressBar));
			float value = (float)LuaDLL.luaL_checknumber(L, 2);
			float value2 = (float)LuaDLL.luaL_checknumber(L, 3);
			// The component does the work; this callback only validates and forwards, and returns
			// no values.
			zUIDoubleProgressBar.TweenToValue(value, value2);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			// Exactly two operands are expected, which is what Lua passes to an __eq metamethod.
			ToLua.CheckArgsCount(L, 2);
			// ToObject does not check the type; if either operand is not a UnityEngine.Object, the
			// cast throws and the catch turns it into a Lua error.
			UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Uses Unity's overloaded == on UnityEngine.Object rather than plain reference
			// equality, so a destroyed object compares equal to null.
			bool value = lhs == rhs;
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
		// Has no try block, so it relies on ToObject and ToString not throwing; a nil or unmapped
		// slot 1 yields null here.
		object obj = ToLua.ToObject(L, 1);
		int result;
		if (obj != null)
		{
			LuaDLL.lua_pushstring(L, obj.ToString());
			result = 1;
		}
		else
		{
			// A null object gives Lua nil rather than a string, and both branches report one
			// returned value.
			LuaDLL.lua_pushnil(L);
			result = 1;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MiddleValue(IntPtr L)
	{
		// Starts as null so the catch can tell a nil receiver apart from other failures; it stays
		// null when slot 1 is nil.
		object o = null;
		int result;
		try
		{
			// ToObject is used instead of CheckObject, so no type error is raised here; a nil
			// receiver surfaces as a NullReferenceException on the property read below.
			o = ToLua.ToObject(L, 1);
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)o;
			float middleValue = zUIDoubleProgressBar.MiddleValue;
			// The float widens to a Lua number, so the value reaches Lua without loss.
			LuaDLL.lua_pushnumber(L, middleValue);
			result = 1;
		}
		catch (Exception e)
		{
			// When o is null, the NullReferenceException is reported with a Lua-style index-on-nil
			// message; otherwise, for example after a failed cast, the exception's own message is
			// used.
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index MiddleValue on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FrontValue(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)o;
			float frontValue = zUIDoubleProgressBar.FrontValue;
			LuaDLL.lua_pushnumber(L, frontValue);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index FrontValue on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Offset(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)o;
			float offset = zUIDoubleProgressBar.Offset;
			LuaDLL.lua_pushnumber(L, offset);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index Offset on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Mode(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)o;
			// The enum is pushed with ToLua.Push rather than as a raw number, and set_Mode reads
			// it back with CheckObject against the same enum type.
			ZUIProgressBar.ProgressBarMode mode = zUIDoubleProgressBar.Mode;
			ToLua.Push(L, mode);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index Mode on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Type(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)o;
			// Handled like Mode: the enum is pushed as an object, and set_Type expects that kind
			// of value back.
			ZUIProgressBar.ProgressBarType type = zUIDoubleProgressBar.Type;
			ToLua.Push(L, type);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index Type on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FrontGroundFillBackGround(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)o;
			bool frontGroundFillBackGround = zUIDoubleProgressBar.FrontGroundFillBackGround;
			// Pushed as a Lua boolean; set_FrontGroundFillBackGround reads it back with
			// luaL_checkboolean.
			LuaDLL.lua_pushboolean(L, frontGroundFillBackGround);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index FrontGroundFillBackGround on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AutoSetPivot(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)o;
			bool autoSetPivot = zUIDoubleProgressBar.AutoSetPivot;
			LuaDLL.lua_pushboolean(L, autoSetPivot);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index AutoSetPivot on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AutoSetAnchor(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)o;
			bool autoSetAnchor = zUIDoubleProgressBar.AutoSetAnchor;
			LuaDLL.lua_pushboolean(L, autoSetAnchor);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index AutoSetAnchor on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Foreground(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)o;
			// The GameObject is pushed through ToLua.Push, so Lua gets the bound GameObject type
			// rather than a plain value.
			UnityEngine.GameObject foreground = zUIDoubleProgressBar.Foreground;
			ToLua.Push(L, foreground);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index Foreground on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Midground(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)o;
			UnityEngine.GameObject midground = zUIDoubleProgressBar.Midground;
			ToLua.Push(L, midground);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index Midground on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Background(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)o;
			UnityEngine.GameObject background = zUIDoubleProgressBar.Background;
			ToLua.Push(L, background);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index Background on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Value(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)o;
			// Value and PreValue follow the same float-to-number path as MiddleValue.
			float value = zUIDoubleProgressBar.Value;
			LuaDLL.lua_pushnumber(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index Value on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PreValue(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)o;
			float preValue = zUIDoubleProgressBar.PreValue;
			LuaDLL.lua_pushnumber(L, preValue);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index PreValue on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_MiddleValue(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			// Slot 1 is the receiver and slot 2 the new value, which is how an assignment through
			// a RegVar setter arrives.
			o = ToLua.ToObject(L, 1);
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)o;
			// The incoming number is narrowed to float before the property is assigned, so
			// precision beyond float is dropped.
			float middleValue = (float)LuaDLL.luaL_checknumber(L, 2);
			// A nil receiver throws here, at the assignment, and the catch below reports it with
			// the index-on-nil message.
			zUIDoubleProgressBar.MiddleValue = middleValue;
			// Setters return no values to Lua.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index MiddleValue on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_FrontValue(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)o;
			float frontValue = (float)LuaDLL.luaL_checknumber(L, 2);
			zUIDoubleProgressBar.FrontValue = frontValue;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index FrontValue on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Offset(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)o;
			float offset = (float)LuaDLL.luaL_checknumber(L, 2);
			zUIDoubleProgressBar.Offset = offset;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index Offset on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Mode(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)o;
			// CheckObject requires slot 2 to hold a ProgressBarMode value, the same form get_Mode
			// pushes; the result is then unboxed to the enum.
			ZUIProgressBar.ProgressBarMode mode = (ZUIProgressBar.ProgressBarMode)ToLua.CheckObject(L, 2, typeof(ZUIProgressBar.ProgressBarMode));
			zUIDoubleProgressBar.Mode = mode;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index Mode on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Type(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)o;
			// Slot 2 must hold a ProgressBarType value, matching what get_Type pushes.
			ZUIProgressBar.ProgressBarType type = (ZUIProgressBar.ProgressBarType)ToLua.CheckObject(L, 2, typeof(ZUIProgressBar.ProgressBarType));
			zUIDoubleProgressBar.Type = type;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index Type on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_FrontGroundFillBackGround(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)o;
			// luaL_checkboolean reads slot 2 as a boolean before the flag is stored on the
			// component.
			bool frontGroundFillBackGround = LuaDLL.luaL_checkboolean(L, 2);
			zUIDoubleProgressBar.FrontGroundFillBackGround = frontGroundFillBackGround;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index FrontGroundFillBackGround on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_AutoSetPivot(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)o;
			// Read the same way as FrontGroundFillBackGround; the receiver is dereferenced only at
			// the assignment.
			bool autoSetPivot = LuaDLL.luaL_checkboolean(L, 2);
			zUIDoubleProgressBar.AutoSetPivot = autoSetPivot;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index AutoSetPivot on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_AutoSetAnchor(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)o;
			// Slot 2 is taken as a boolean before it is stored; a nil receiver fails at the
			// assignment with the index-on-nil message.
			bool autoSetAnchor = LuaDLL.luaL_checkboolean(L, 2);
			zUIDoubleProgressBar.AutoSetAnchor = autoSetAnchor;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index AutoSetAnchor on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Foreground(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)o;
			// CheckUnityObject checks slot 2 against GameObject before the cast, so a component or
			// other Unity object is rejected here rather than at the cast.
			UnityEngine.GameObject foreground = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			zUIDoubleProgressBar.Foreground = foreground;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index Foreground on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Midground(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)o;
			// Uses the same GameObject check as set_Foreground before assigning the middle layer
			// object.
			UnityEngine.GameObject midground = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			zUIDoubleProgressBar.Midground = midground;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index Midground on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Background(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)o;
			// Uses the same GameObject check as set_Foreground and set_Midground before assigning
			// the back layer object.
			UnityEngine.GameObject background = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			zUIDoubleProgressBar.Background = background;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index Background on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Value(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)o;
			// The number is narrowed to float; for example, Lua assigning 0.25 stores exactly
			// 0.25f, because 0.25 fits in a float.
			float value = (float)LuaDLL.luaL_checknumber(L, 2);
			zUIDoubleProgressBar.Value = value;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index Value on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_PreValue(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIDoubleProgressBar zUIDoubleProgressBar = (ZUIDoubleProgressBar)o;
			// PreValue uses the same float path as Value, so Lua code setting either one is
			// subject to the same narrowing.
			float preValue = (float)LuaDLL.luaL_checknumber(L, 2);
			zUIDoubleProgressBar.PreValue = preValue;
			result = 0;
		}
		catch (Exception e)
		{
			// As in every accessor, a null o means slot 1 was nil or unreadable, and Lua sees the
			// index-on-nil message naming PreValue.
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index PreValue on a nil value" : e.Message);
		}
		return result;
	}
}
