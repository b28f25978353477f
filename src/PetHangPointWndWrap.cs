/*
 * Exposes PetHangPointWnd to Lua. Register declares it as a subclass of UnityEngine.MonoBehaviour
 * and binds an Init method, equality and string metamethods, and a canvasScaler field that Lua can
 * read and write, each to one of the static callbacks below. Each callback reads its arguments
 * from the Lua stack at L, calls the C# member, pushes any result and returns how many values it
 * pushed. A thrown exception goes to toluaL_exception, which raises it as a Lua error.
 */
using System;


public class PetHangPointWndWrap
{
	public PetHangPointWndWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		// Every RegFunction and RegVar call sits between BeginClass and EndClass, so each one is
		// added to the PetHangPointWnd class that BeginClass opens.
		L.BeginClass(typeof(PetHangPointWnd), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("Init", new LuaInterface.LuaCSFunction(PetHangPointWndWrap.Init));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(PetHangPointWndWrap.op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(PetHangPointWndWrap.Lua_ToString));
		L.RegVar("canvasScaler", new LuaInterface.LuaCSFunction(PetHangPointWndWrap.get_canvasScaler), new LuaInterface.LuaCSFunction(PetHangPointWndWrap.set_canvasScaler));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		int result;
		try
		{
			// Exactly two values are needed: the window as self and the parameter. A dot call such
			// as wnd.Init(p) passes one too few and raises a Lua error.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			PetHangPointWnd petHangPointWnd = (PetHangPointWnd)LuaInterface.ToLua.CheckObject(L, 1, typeof(PetHangPointWnd));
			Tower.IParam param = (Tower.IParam)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.IParam));
			petHangPointWnd.Init(param);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so a value that is not a Unity object makes this cast
			// throw, and the catch turns that into a Lua error. The == below is
			// UnityEngine.Object's overload, so a destroyed window compares equal to nil.
			UnityEngine.Object lhs = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool b = lhs == rhs;
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		// There is no try block here. A nil or missing self pushes nil instead of raising an
		// error, and one value is always returned.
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

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_canvasScaler(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PetHangPointWnd petHangPointWnd = (PetHangPointWnd)obj;
			UnityEngine.UI.CanvasScaler canvasScaler = petHangPointWnd.canvasScaler;
			LuaInterface.ToLua.Push(L, (UnityEngine.Object)canvasScaler);
			result = 1;
		}
		catch (Exception e)
		{
			// When self was nil, the cast gives null and reading canvasScaler throws. The message
			// then names the field instead of passing on the runtime's null-reference text.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index canvasScaler on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_canvasScaler(IntPtr L)
	{
		int result;
		object obj = null;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PetHangPointWnd petHangPointWnd = (PetHangPointWnd)obj;
			// Argument 2 must be a CanvasScaler. A value of the wrong type raises an error before
			// the assignment, so the window keeps its old scaler.
			UnityEngine.UI.CanvasScaler canvasScaler = (UnityEngine.UI.CanvasScaler)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.CanvasScaler));
			petHangPointWnd.canvasScaler = canvasScaler;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index canvasScaler on a nil value");
		}
		return result;
	}
}
