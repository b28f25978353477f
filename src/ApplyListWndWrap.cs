/*
 * Binds ApplyListWnd to Lua via ToLua, with every callback following one pattern: check the
 * argument count, fetch the window from stack slot 1, convert any further argument, call the C#
 * method, then push a result. Each callback returns how many values it left for Lua: 0 for Init
 * and RefreshList, and 1 for the string getters and the metamethods. Exceptions are caught and
 * turned into Lua errors by toluaL_exception.
 */
using System;
using LuaInterface;

public class ApplyListWndWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ApplyListWnd), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("Init", Init);
		L.RegFunction("RefreshList", RefreshList);
		L.RegFunction("GetProfessionalIcon", GetProfessionalIcon);
		L.RegFunction("GetAtlasName", GetAtlasName);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", Lua_ToString);
		L.EndClass();
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ApplyListWnd obj = (ApplyListWnd)ToLua.CheckObject(L, 1, typeof(ApplyListWnd));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.Init(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RefreshList(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ApplyListWnd obj = (ApplyListWnd)ToLua.CheckObject(L, 1, typeof(ApplyListWnd));
			obj.RefreshList();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetProfessionalIcon(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ApplyListWnd obj = (ApplyListWnd)ToLua.CheckObject(L, 1, typeof(ApplyListWnd));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			string o = obj.GetProfessionalIcon(arg0);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAtlasName(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ApplyListWnd obj = (ApplyListWnd)ToLua.CheckObject(L, 1, typeof(ApplyListWnd));
			string o = obj.GetAtlasName();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// UnityEngine.Object's overloaded == applies here, so a destroyed window compares
			// equal to nil as well as to another reference to the same object.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// Unlike the other callbacks, this one has no try block. A nil first argument pushes nil
		// rather than raising an error.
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
