using System;
using LuaInterface;

/// <summary>
/// Lua binding for the UnityToLuaTools calls of the jobs: the role's request to raise its realm.
/// </summary>
public class UnityToLuaToolsWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(UnityToLuaTools), typeof(System.Object), null);
		L.RegFunction("ReqUpRealm", ReqUpRealm);
		L.RegFunction("__tostring", Lua_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ReqUpRealm(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 0);
			UnityToLuaTools.ReqUpRealm();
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
