/*
 * Exposes static EntityToLuaTools methods to Lua through tolua. Each callback checks the argument
 * count on the Lua stack, reads the arguments by position, calls the C# method, pushes any result
 * and returns the number of values pushed. A C# exception is caught and turned into a Lua error.
 * No instance is registered, so Lua calls these with a dot and passes no self.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for the EntityToLuaTools calls of the start and login path: the downloaded server
/// list, the chosen server id and the start of the in-game state; the role's battle skills; an
/// entity's current HP; the chat sends and the friends calls of the chat and friends screens.
/// </summary>
public class EntityToLuaToolsWrap
{
	/// <summary>
	/// Lua sees only the names registered here, and each must point at the matching callback below.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(EntityToLuaTools), typeof(System.Object), null);
		L.RegFunction("GetServiceJson", GetServiceJson);
		L.RegFunction("SetServerID", SetServerID);
		L.RegFunction("InitGameManagerInCS", InitGameManagerInCS);
		L.RegFunction("SetRoleSkills", SetRoleSkills);
		L.RegFunction("GetEntityCurrentHp", GetEntityCurrentHp);
		L.RegFunction("PropsShow", PropsShow);
		L.RegFunction("RolePosSend", RolePosSend);
		L.RegFunction("RolePosChatSend", RolePosChatSend);
		L.RegFunction("SendWorldChat", SendWorldChat);
		L.RegFunction("TeamSay", TeamSay);
		L.RegFunction("HasBlockWords", HasBlockWords);
		L.RegFunction("GetApplyListNum", GetApplyListNum);
		L.RegFunction("GetOnLineList", GetOnLineList);
		L.RegFunction("IsFriend", IsFriend);
		L.RegFunction("GetFriendListToLua", GetFriendListToLua);
		L.RegFunction("GetFriendData", GetFriendData);
		L.RegFunction("GetIntimacyByRoleId", GetIntimacyByRoleId);
		L.RegFunction("GetFlowerCount", GetFlowerCount);
		L.RegFunction("ReqFriendService", ReqFriendService);
		L.RegFunction("GiveFriendGift", GiveFriendGift);
		L.RegFunction("IsPrompt", IsPrompt);
		L.RegFunction("__tostring", Lua_ToString);
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback lets this static method be handed to native Lua as a function pointer in
	/// AOT builds; every callback here carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetServiceJson(IntPtr L)
	{
		int returnValue;

		try
		{
			// Takes no arguments; the returned json string is pushed as the single result.
			ToLua.CheckArgsCount(L, 0);
			string json = EntityToLuaTools.GetServiceJson();
			LuaDLL.lua_pushstring(L, json);
			return 1;
		}
		catch (Exception ex)
		{
			// toluaL_exception hands the caught exception to Lua, so a C# failure shows up as a
			// Lua error at the call site.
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
			// CheckArgsCount raises a Lua error unless exactly one value is on the stack.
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
			// The id is truncated the same way as in SetServerID, so 12.7 becomes 12.
			int entityId = (int)LuaDLL.luaL_checknumber(L, 1);
			// The HP value is pushed as a Lua number, converted to double whatever its C# numeric
			// type.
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
			// Returns 0 because nothing is pushed; only the side effect matters.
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
			// Both arguments are read as string[] in order, skills first and normalSkills second;
			// swapping them in Lua swaps the two lists.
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
	private static int PropsShow(IntPtr L)
	{
		int returnValue;

		try
		{
			// Exactly five arguments in the order type, id, name, data, color. The two numbers are
			// truncated to int and the three strings are read with CheckString.
			ToLua.CheckArgsCount(L, 5);
			int propsTpye = (int)LuaDLL.luaL_checknumber(L, 1);
			int propsId = (int)LuaDLL.luaL_checknumber(L, 2);
			string propsName = ToLua.CheckString(L, 3);
			string propsData = ToLua.CheckString(L, 4);
			string propsColor = ToLua.CheckString(L, 5);
			EntityToLuaTools.PropsShow(propsTpye, propsId, propsName, propsData, propsColor);
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RolePosSend(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 1);
			// The single argument is the color string, passed straight through.
			string showColor = ToLua.CheckString(L, 1);
			EntityToLuaTools.RolePosSend(showColor);
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RolePosChatSend(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 2);
			string showColor = ToLua.CheckString(L, 1);
			// The order is the color first, then the numeric type.
			int type = (int)LuaDLL.luaL_checknumber(L, 2);
			EntityToLuaTools.RolePosChatSend(showColor, type);
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SendWorldChat(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 1);
			// One string argument, the text to send; nothing is returned.
			string str = ToLua.CheckString(L, 1);
			EntityToLuaTools.SendWorldChat(str);
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TeamSay(IntPtr L)
	{
		int returnValue;

		try
		{
			// TeamSay has two C# overloads, so the number of values on the stack picks one: 1
			// calls TeamSay(type) and 2 calls TeamSay(type, str).
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				int type = (int)LuaDLL.luaL_checknumber(L, 1);
				EntityToLuaTools.TeamSay(type);
				return 0;
			}
			else if (count == 2)
			{
				int type = (int)LuaDLL.luaL_checknumber(L, 1);
				string str = ToLua.CheckString(L, 2);
				EntityToLuaTools.TeamSay(type, str);
				return 0;
			}
			else
			{
				// Any other count, zero included, raises a Lua error that names the method.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: EntityToLuaTools.TeamSay");
			}
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int HasBlockWords(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 1);
			string str = ToLua.CheckString(L, 1);
			// The check result goes back to Lua as a boolean.
			bool o = EntityToLuaTools.HasBlockWords(str);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetApplyListNum(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 0);
			int o = EntityToLuaTools.GetApplyListNum();
			// Counts are pushed as Lua integers, so Lua sees a whole number.
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetOnLineList(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 0);
			Tower.FriendBaseData[] o = EntityToLuaTools.GetOnLineList();
			// The FriendBaseData array goes back as one value, not spread over the stack.
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsFriend(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 1);
			// Role ids travel as strings in all the friend calls here.
			string roleId = ToLua.CheckString(L, 1);
			bool o = EntityToLuaTools.IsFriend(roleId);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFriendListToLua(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 0);
			Tower.FriendBaseData[] o = EntityToLuaTools.GetFriendListToLua();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFriendData(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 1);
			string roleId = ToLua.CheckString(L, 1);
			Tower.FriendBaseData o = EntityToLuaTools.GetFriendData(roleId);
			// A single FriendBaseData is pushed with PushObject, while the array calls use Push.
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetIntimacyByRoleId(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 1);
			string roleId = ToLua.CheckString(L, 1);
			int o = EntityToLuaTools.GetIntimacyByRoleId(roleId);
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFlowerCount(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 0);
			int o = EntityToLuaTools.GetFlowerCount();
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ReqFriendService(IntPtr L)
	{
		int returnValue;

		try
		{
			// Dispatches on the count as TeamSay does: 2 arguments call ReqFriendService(type,
			// roleId) and 3 add the isTips boolean. Other counts raise a Lua error.
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				// The request type is read with CheckObject as a FriendReqType object and unboxed,
				// not read as a plain number.
				Tower.FriendReqType type = (Tower.FriendReqType)ToLua.CheckObject(L, 1, typeof(Tower.FriendReqType));
				string roleId = ToLua.CheckString(L, 2);
				EntityToLuaTools.ReqFriendService(type, roleId);
				return 0;
			}
			else if (count == 3)
			{
				Tower.FriendReqType type = (Tower.FriendReqType)ToLua.CheckObject(L, 1, typeof(Tower.FriendReqType));
				string roleId = ToLua.CheckString(L, 2);
				// The third argument must be a Lua boolean, because luaL_checkboolean rejects
				// other types.
				bool isTips = LuaDLL.luaL_checkboolean(L, 3);
				EntityToLuaTools.ReqFriendService(type, roleId, isTips);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: EntityToLuaTools.ReqFriendService");
			}
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GiveFriendGift(IntPtr L)
	{
		int returnValue;

		try
		{
			// The order is roleId, itemId, itemNum. Both numbers are truncated, so 2.9 items
			// becomes 2.
			ToLua.CheckArgsCount(L, 3);
			string roleId = ToLua.CheckString(L, 1);
			int itemId = (int)LuaDLL.luaL_checknumber(L, 2);
			int itemNum = (int)LuaDLL.luaL_checknumber(L, 3);
			EntityToLuaTools.GiveFriendGift(roleId, itemId, itemNum);
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsPrompt(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 0);
			// Takes no arguments; the flag is pushed as a boolean.
			bool o = EntityToLuaTools.IsPrompt();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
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
		// Serves as __tostring, where index 1 holds the value being printed. A null object result
		// gives nil.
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
