/*
 * Exposes ZUIHVDrag components to Lua through ToLua. Register declares the class and binds its
 * three drag handlers, equality, string conversion and three read-write members to static
 * callbacks. Each callback reads its arguments from the Lua stack at L and calls the matching C#
 * member. It pushes any result and returns how many values it pushed. Exceptions are caught and
 * passed to toluaL_exception so they do not unwind through the native Lua caller.
 */
using System;
using LuaInterface;

public class ZUIHVDragWrap
{
	public static void Register(LuaState L)
	{
		// Every RegFunction and RegVar call up to EndClass attaches to ZUIHVDrag, which is
		// declared with MonoBehaviour as its base type, so EndClass has to close the block.
		L.BeginClass(typeof(ZUIHVDrag), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("OnBeginDrag", new LuaCSFunction(ZUIHVDragWrap.OnBeginDrag));
		L.RegFunction("OnDrag", new LuaCSFunction(ZUIHVDragWrap.OnDrag));
		L.RegFunction("OnEndDrag", new LuaCSFunction(ZUIHVDragWrap.OnEndDrag));
		// The __eq metamethod routes Lua's == between two wrapped objects to op_Equality.
		L.RegFunction("__eq", new LuaCSFunction(ZUIHVDragWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ZUIHVDragWrap.Lua_ToString));
		// Each RegVar pairs a getter with a setter. The Lua names keep the C# spellings exactly,
		// so scripts must write OutterScroll as spelled here.
		L.RegVar("OutterScroll", new LuaCSFunction(ZUIHVDragWrap.get_OutterScroll), new LuaCSFunction(ZUIHVDragWrap.set_OutterScroll));
		L.RegVar("InnerScroll", new LuaCSFunction(ZUIHVDragWrap.get_InnerScroll), new LuaCSFunction(ZUIHVDragWrap.set_InnerScroll));
		L.RegVar("detectDeltaTime", new LuaCSFunction(ZUIHVDragWrap.get_detectDeltaTime), new LuaCSFunction(ZUIHVDragWrap.set_detectDeltaTime));
		L.EndClass();
	}

	/// <summary>
	/// Under AOT compilation, static methods handed to native code as callbacks need this
	/// attribute.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnBeginDrag(IntPtr L)
	{
		int result;
		try
		{
			// Method-call syntax from Lua places the component at index 1 and the PointerEventData
			// at index 2. Any other argument count throws before the handler runs, and a return of
			// 0 means nothing was pushed.
			ToLua.CheckArgsCount(L, 2);
			ZUIHVDrag zUIHVDrag = (ZUIHVDrag)ToLua.CheckObject(L, 1, typeof(ZUIHVDrag));
			UnityEngine.EventSystems.PointerEventData data = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			zUIHVDrag.OnBeginDrag(data);
			result = 0;
		}
		catch (Exception e)
		{
			// The exception is turned into a Lua error, and the value toluaL_exception returns
			// becomes the callback's result.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDrag(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIHVDrag zUIHVDrag = (ZUIHVDrag)ToLua.CheckObject(L, 1, typeof(ZUIHVDrag));
			UnityEngine.EventSystems.PointerEventData data = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			zUIHVDrag.OnDrag(data);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnEndDrag(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIHVDrag zUIHVDrag = (ZUIHVDrag)ToLua.CheckObject(L, 1, typeof(ZUIHVDrag));
			UnityEngine.EventSystems.PointerEventData data = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			zUIHVDrag.OnEndDrag(data);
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
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so a non-Unity argument makes the cast throw and takes
			// the exception path. UnityEngine.Object's == treats a destroyed object as null, so a
			// destroyed component compares equal to nil.
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool b = x == y;
			LuaDLL.lua_pushboolean(L, b);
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
		// There is no try block here. Exactly one value is always pushed: the object's string, or
		// nil when index 1 holds no object.
		object obj = ToLua.ToObject(L, 1);
		int result;
		if (obj != null)
		{
			LuaDLL.lua_pushstring(L, obj.ToString());
			result = 1;
		}
		else
		{
			LuaDLL.lua_pushnil(L);
			result = 1;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OutterScroll(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Getters and setters use ToObject rather than CheckObject. When self is nil, obj
			// stays null and the member access throws a NullReferenceException, which the catch
			// below reports.
			obj = ToLua.ToObject(L, 1);
			ZUIHVDrag zUIHVDrag = (ZUIHVDrag)obj;
			UnityEngine.UI.ScrollRect outterScroll = zUIHVDrag.OutterScroll;
			ToLua.Push(L, outterScroll);
			result = 1;
		}
		catch (Exception e)
		{
			// When obj is null, the generic message replaces the exception text. For example, a
			// nil self reading OutterScroll reports "attempt to index OutterScroll on a nil
			// value".
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index OutterScroll on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_InnerScroll(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIHVDrag zUIHVDrag = (ZUIHVDrag)obj;
			UnityEngine.UI.ScrollRect innerScroll = zUIHVDrag.InnerScroll;
			ToLua.Push(L, innerScroll);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index InnerScroll on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_detectDeltaTime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIHVDrag zUIHVDrag = (ZUIHVDrag)obj;
			float detectDeltaTime = zUIHVDrag.detectDeltaTime;
			// The float is widened to double, because Lua numbers are doubles.
			LuaDLL.lua_pushnumber(L, (double)detectDeltaTime);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index detectDeltaTime on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OutterScroll(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIHVDrag zUIHVDrag = (ZUIHVDrag)obj;
			// CheckUnityObject rejects any argument at index 2 that is not a ScrollRect before the
			// field is assigned.
			UnityEngine.UI.ScrollRect outterScroll = (UnityEngine.UI.ScrollRect)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.ScrollRect));
			zUIHVDrag.OutterScroll = outterScroll;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index OutterScroll on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_InnerScroll(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIHVDrag zUIHVDrag = (ZUIHVDrag)obj;
			UnityEngine.UI.ScrollRect innerScroll = (UnityEngine.UI.ScrollRect)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.ScrollRect));
			zUIHVDrag.InnerScroll = innerScroll;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index InnerScroll on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_detectDeltaTime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIHVDrag zUIHVDrag = (ZUIHVDrag)obj;
			// luaL_checknumber raises a Lua error on non-numeric input. The double is then
			// narrowed to float, so a value like 0.1 is stored only approximately.
			float detectDeltaTime = (float)LuaDLL.luaL_checknumber(L, 2);
			zUIHVDrag.detectDeltaTime = detectDeltaTime;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index detectDeltaTime on a nil value");
		}
		return result;
	}
}
