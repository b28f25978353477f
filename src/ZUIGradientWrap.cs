/*
 * Exposes the ZUIGradient component to Lua, declaring it as a MonoBehaviour subclass with two
 * callable methods plus the same __eq and __tostring metamethods used for ZUIGoingAround. Each
 * callback checks its argument count, converts the stack values, calls the C# method and returns
 * how many results it pushed, with exceptions raised as Lua errors.
 */
using System;
using LuaInterface;
using UnityEngine.UI;

public class ZUIGradientWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ZUIGradient), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("ModifyMesh", ModifyMesh);
		L.RegFunction("SetBottomColor", SetBottomColor);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", Lua_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ModifyMesh(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIGradient zUIGradient = (ZUIGradient)ToLua.CheckObject(L, 1, typeof(ZUIGradient));
			// The VertexHelper has to come from Lua as an already wrapped object, since
			// CheckObject only accepts that type at index 2.
			VertexHelper vertexHelper = (VertexHelper)ToLua.CheckObject(L, 2, typeof(VertexHelper));
			zUIGradient.ModifyMesh(vertexHelper);
			return 0;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetBottomColor(IntPtr L)
	{
		try
		{
			// Four arguments are required: the component plus exactly three color channels.
			ToLua.CheckArgsCount(L, 4);
			ZUIGradient zUIGradient = (ZUIGradient)ToLua.CheckObject(L, 1, typeof(ZUIGradient));
			// Each channel arrives as a Lua number and the byte cast drops the fraction, so 127.9
			// becomes 127.
			byte r = (byte)LuaDLL.luaL_checknumber(L, 2);
			byte g = (byte)LuaDLL.luaL_checknumber(L, 3);
			byte b = (byte)LuaDLL.luaL_checknumber(L, 4);
			zUIGradient.SetBottomColor(r, g, b);
			return 0;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex);
		}
	}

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
			return 1;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex);
		}
	}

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
}
