/*
 * Makes one class usable from Lua as a constructible type with a string conversion and two
 * read-write fields, one holding an object reference and one a boolean. Callbacks follow the same
 * stack convention: self in slot 1, the new value in slot 2, and exceptions turned into Lua
 * errors.
 */
using System;
using UnityEngine;
using LuaInterface;


public class Tower_CChatParamWrap
{
	/// <summary>
	/// The field names given to RegVar are the keys Lua code must use, and they are bound to the
	/// getter and setter pairs defined below.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Tower.CChatParam), typeof(object), null);
		L.RegFunction("New", _CreateTower_CChatParam);
		L.RegFunction("__tostring", Lua_ToString);
		L.RegVar("m_chatData", get_m_chatData, set_m_chatData);
		L.RegVar("m_isReading", get_m_isReading, set_m_isReading);
		L.EndClass();
	}

	/// <summary>
	/// Any argument passed to New is rejected with a Lua error rather than ignored.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateTower_CChatParam(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Tower.CChatParam obj = new Tower.CChatParam();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.CChatParam.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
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

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_chatData(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CChatParam obj = (Tower.CChatParam)o;
			Message.KChatData ret = obj.m_chatData;
			// The field is pushed as an object reference rather than copied into a Lua table, so
			// Lua code receives the same instance the field holds.
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_chatData on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_isReading(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CChatParam obj = (Tower.CChatParam)o;
			bool ret = obj.m_isReading;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_isReading on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_chatData(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CChatParam obj = (Tower.CChatParam)o;
			// CheckObject validates that slot 2 matches the expected type before the assignment,
			// so a value of the wrong type raises an error instead of being stored.
			Message.KChatData arg0 = (Message.KChatData)ToLua.CheckObject(L, 2, typeof(Message.KChatData));
			obj.m_chatData = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_chatData on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_isReading(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CChatParam obj = (Tower.CChatParam)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.m_isReading = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_isReading on a nil value" : e.Message);
		}
	}

}
