using System;
using LuaInterface;

/// <summary>
/// Lua binding for the EntityToLuaTools calls of the start and login path: the downloaded server
/// list, the chosen server id and the start of the in-game state; the role's battle skills; an
/// entity's current HP.
/// </summary>
public class EntityToLuaToolsWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(EntityToLuaTools), typeof(System.Object), null);
		L.RegFunction("GetServiceJson", GetServiceJson);
		L.RegFunction("SetServerID", SetServerID);
		L.RegFunction("InitGameManagerInCS", InitGameManagerInCS);
		L.RegFunction("SetRoleSkills", SetRoleSkills);
		L.RegFunction("GetEntityCurrentHp", GetEntityCurrentHp);
		L.RegFunction("__tostring", Lua_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetServiceJson(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 0);
			string json = EntityToLuaTools.GetServiceJson();
			LuaDLL.lua_pushstring(L, json);
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetServerID(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 1);
			// The number is truncated toward zero.
			int serverId = (int)LuaDLL.luaL_checknumber(L, 1);
			EntityToLuaTools.SetServerID(serverId);
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEntityCurrentHp(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 1);
			int entityId = (int)LuaDLL.luaL_checknumber(L, 1);
			LuaDLL.lua_pushnumber(L, EntityToLuaTools.GetEntityCurrentHp(entityId));
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitGameManagerInCS(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 0);
			EntityToLuaTools.InitGameManagerInCS();
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetRoleSkills(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 2);
			string[] skills = ToLua.CheckStringArray(L, 1);
			string[] normalSkills = ToLua.CheckStringArray(L, 2);
			EntityToLuaTools.SetRoleSkills(skills, normalSkills);
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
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
